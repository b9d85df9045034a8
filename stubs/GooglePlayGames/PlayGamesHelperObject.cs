// Stand-in for the Google Play Games plugin's PlayGamesHelperObject: a hidden object kept across scenes whose Update runs
// the plugin's work on the game's thread; here, the real-time client's socket reads and callbacks (SalaTiempoReal) and the
// leaderboard callbacks (RunOnGameThread).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesHelperObject : MonoBehaviour
    {
        static PlayGamesHelperObject instancia;
        static readonly List<Action> pendientes = new List<Action>();

        /// <summary>Runs the callback at the next Update, as the plugin answers on the game's thread.</summary>
        public static void RunOnGameThread(Action accion)
        {
            Asegurar();
            pendientes.Add(accion);
        }

        /// <summary>Creates the object when there is none (at start, or after the engine dropped every object).</summary>
        internal static void Asegurar()
        {
            if (instancia != null) return;
            pendientes.Clear();
            GameObject g = new GameObject("PlayGamesHelperObject");
            DontDestroyOnLoad(g);
            instancia = g.AddComponent<PlayGamesHelperObject>();
        }

        void Update()
        {
            PlayGamesPlatform.Instance.RealTime.Sondear();
            List<Action> ahora = new List<Action>(pendientes);
            pendientes.Clear();
            foreach (Action a in ahora) a();
        }
    }
}
