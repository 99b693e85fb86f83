// A plain stand-in for the Unity engine's UI text and scene loading, not the engine.
using System;

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    public static class SceneManager {
        // The build list: each scene's name at its build index, and what builds it.
        public static (string name, Action build)[] buildList;

        public static void LoadScene(string sceneName) => Engine.next = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.next = buildList[sceneBuildIndex].name;
        public static Scene GetActiveScene() => new() { name = Engine.scene };
    }
}
