// Stand-in for Unity's BoxCollider: holds its centre; there is no physics here (touches are sent by the host).
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 center;
    }
}
