// Stand-in for the Google Play services Java bindings (Com.Google.Android.Gms): bare declarations of the types the kept plugin fragments in src/Com only name; nothing here runs.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class GoogleApiClient { }
    public class PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
