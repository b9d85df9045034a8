// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready and always watched to the end, unless JUEGO_ANUNCIO says NoListo, Skipped or Failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static string Ajuste() { return Environment.GetEnvironmentVariable("JUEGO_ANUNCIO") ?? ""; }

        public static bool IsReady(string placementId) { return Ajuste() != "NoListo"; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult resultado;
            if (!Enum.TryParse(Ajuste(), out resultado)) resultado = ShowResult.Finished;
            Debug.Log("Anuncio " + placementId + ": " + resultado);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(resultado);
        }
    }
}
