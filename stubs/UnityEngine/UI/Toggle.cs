// Stand-in for Unity UI's Toggle: holds whether it is on.
namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public bool isOn = true;
    }
}
