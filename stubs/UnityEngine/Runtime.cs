// A stand-in for the Unity engine: camera, touch input, screen, application, log, JSON and sprites. Nothing is drawn.
using System.IO;
using System.Text.Json;

namespace UnityEngine {

    public sealed class Camera : Component {

        public bool orthographic;
        public float orthographicSize = 5;
        public float fieldOfView = 60;
    }

    public struct Touch {

        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    // the touches the host set for this frame
    public static class Input {

        public static int touchCount => Engine.touches.Length;

        public static Touch GetTouch(int index) {
            return Engine.touches[index];
        }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen {
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Application {

        // a folder of the game's under the user's local application data
        public static string persistentDataPath {
            get {
                string data = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create);
                return Directory.CreateDirectory(Path.Combine(data, "DiceSimulator")).FullName;
            }
        }

        // ends the running game
        public static void Quit() {
            Engine.quit = true;
        }
    }

    public static class Debug {

        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }

    // public fields, through System.Text.Json
    public static class JsonUtility {

        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json) {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    // a blank placeholder with a name
    public sealed class Sprite : Object {}

    public sealed class SpriteRenderer : Component {
        public Sprite sprite;
    }
}
