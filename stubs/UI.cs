// Stand-in for Unity's UI slider and scene manager (part of the engine, not rebuilt). A scene is
// built by the builder that the host registered under its name.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress;
        public bool allowSceneActivation = true;
        internal string scene;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Progress rises over a few frames to 0.9 and holds there until activation is allowed.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
