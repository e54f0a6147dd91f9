// Stand-ins for three Unity packages that no registry serves: TextMesh Pro's text (TMPro), the
// EaseUI tween component (EaseTools) and Cinemachine's impulse source. Nothing is drawn: each keeps
// the state that a player would see.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

namespace EaseTools
{
    // An element that slides or scales in and out; it keeps whether it is shown.
    public class EaseUI : UnityEngine.Behaviour
    {
        public bool shown;
        public void MoveIn() => shown = true;
        public void MoveOut() => shown = false;
        public void ScaleIn() => shown = true;
        public void ScaleOut() => shown = false;
    }
}

namespace Cinemachine
{
    public class CinemachineImpulseSource : UnityEngine.Behaviour
    {
        internal int impulses;
        public void GenerateImpulse() => impulses++;
    }
}
