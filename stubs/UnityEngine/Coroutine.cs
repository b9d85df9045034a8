// Stand-in for Unity's coroutine types (engine host): Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour dueno;
        internal IEnumerator rutina;
        internal object espera;   // what the last step yielded
        internal double hasta;    // for WaitForSeconds: scaled time to resume at
        internal int frame;       // frame of the last step
        internal bool terminada;
    }

    // Scaled seconds.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
