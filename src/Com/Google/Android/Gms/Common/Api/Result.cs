namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Result of an API call, carrying its status.
    /// </summary>
    public interface Result
    {
        Status getStatus();
    }

    /// <summary>
    /// Callback that receives the result of an API call.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Because R is constrained to Result, the callback can always read getStatus.
        /// </summary>
        void onResult(R arg_Result_1);
    }
}
