// Stand-in for the engine, not the engine: scene management, pointer events, cross-platform input
// and the UI namespace.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(Settings.scenes[sceneBuildIndex]);

        /// <summary>Loads at the end of the frame; only a level in the build list can be loaded.</summary>
        public static void LoadScene(string sceneName)
        {
            if (System.Array.IndexOf(Settings.scenes, sceneName) < 0)
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
            else Engine.sceneToLoad = sceneName;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    // The scripts name this namespace and use none of its types.
    static class Namespace { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) => Input.GetButtonDown(name);
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}
