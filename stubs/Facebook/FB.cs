// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a local user logs in and out; photo uploads and app invites are written to files under Application.persistentDataPath/Facebook; only a test may make the next upload answer cancelled or failed.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Facebook.Unity
{
    public enum HttpMethod { POST }

    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IAppLinkResult : IResult { string Url { get; } }
    public interface IGraphResult : IResult { Texture2D Texture { get; } }
    public interface IAppInviteResult : IResult { }

    class Resultado : ILoginResult, IAppLinkResult, IGraphResult, IAppInviteResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public string Url { get; set; }
        public Texture2D Texture { get; set; }
    }

    public static class FB
    {
        public static bool IsLoggedIn { get; private set; }

        static string Carpeta()
        {
            string c = Path.Combine(Application.persistentDataPath, "Facebook");
            Directory.CreateDirectory(c);
            return c;
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            onInitComplete?.Invoke();
        }

        static void LogIn(FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            string nombre = Environment.GetEnvironmentVariable("JUEGO_JUGADOR");
            callback?.Invoke(new Resultado { RawResult = "{\"name\":\"" + (string.IsNullOrEmpty(nombre) ? "Jugador" : nombre) + "\"}" });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { LogIn(callback); }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { LogIn(callback); }

        public static void LogOut() { IsLoggedIn = false; }

        static Resultado siguiente;

        /// <summary>Only a test's own call: the next photo upload answers cancelled by the user, or else failed with an error.</summary>
        public static void FallarSiguienteEnPrueba(bool cancelado)
        {
            siguiente = cancelado ? new Resultado { Cancelled = true } : new Resultado { Error = "error en prueba" };
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback(new Resultado { Url = "https://fb.me/juego", RawResult = "{\"url\":\"https://fb.me/juego\"}" });
        }

        // Only a photo upload is served: the posted image goes to foto_<id>.jpg and its message to foto_<id>.txt.
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            if (!IsLoggedIn) { callback?.Invoke(new Resultado { Error = "not logged in" }); return; }
            if (siguiente != null) { Resultado r = siguiente; siguiente = null; callback?.Invoke(r); return; }
            if (query != "me/photos" || formData == null || formData.Archivos.Count == 0)
                throw new NotImplementedException("the Facebook stand-in only serves photo uploads");
            string id = DateTime.Now.Ticks.ToString();
            foreach (KeyValuePair<string, byte[]> archivo in formData.Archivos.Values)
                File.WriteAllBytes(Path.Combine(Carpeta(), "foto_" + id + ".jpg"), archivo.Value);
            string mensaje;
            formData.Campos.TryGetValue("message", out mensaje);
            File.WriteAllText(Path.Combine(Carpeta(), "foto_" + id + ".txt"), mensaje ?? "");
            callback?.Invoke(new Resultado { RawResult = "{\"id\":\"" + id + "\"}" });
        }

        public static class Mobile
        {
            // Each invite is a line of Invitaciones.txt: time, app link, preview image.
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
            {
                File.AppendAllText(Path.Combine(Carpeta(), "Invitaciones.txt"), DateTime.Now.ToString("s") + "\t" + appLinkUrl + "\t" + previewImageUrl + "\n");
                callback?.Invoke(new Resultado { RawResult = "{\"didComplete\":true}" });
            }
        }
    }
}
