// Stand-in for Unity's ParticleSystem: holds the start colour; nothing is emitted here.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }
}
