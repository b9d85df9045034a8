// Stand-in for Unity's RectOffset: the padding of a layout group.
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left;
    }
}
