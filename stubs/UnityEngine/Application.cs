// Stand-in for Unity's Application: the data folder (JUEGO_DATOS, or "Juego" under the local application data
// folder), Quit (ends the host's loop) and OpenURL (printed).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("JUEGO_DATOS");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Juego");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        public static void Quit() { Anfitrion.Terminado = true; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }
}
