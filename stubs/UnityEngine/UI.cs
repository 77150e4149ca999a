// A stand-in for the Unity engine: UI buttons, texts and images, and scene loading.

namespace UnityEngine.UI {

    public sealed class Button : Component {

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public sealed class ButtonClickedEvent {

            System.Action listeners;

            public void AddListener(System.Action call) {
                listeners += call;
            }

            public void Invoke() {
                listeners?.Invoke();
            }
        }
    }

    public sealed class Text : Component {
        public string text;
    }

    public sealed class Image : Component {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        // replaces the current scene's objects with the named scene's at the end of the frame
        public static void LoadScene(string sceneName) {
            Engine.sceneToLoad = sceneName;
        }
    }
}
