// The stand-in's scene manager and UI text; see UnityEngine.cs.
namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        internal static System.Collections.Generic.Dictionary<string, System.Action> scenes = new ();
        internal static string next;
        public static void LoadScene (string sceneName) => next = sceneName;
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour { public string text; }
}
