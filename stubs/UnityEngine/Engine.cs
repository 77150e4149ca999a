// A stand-in for the Unity engine: the host's side, which Unity keeps inside the engine.
// It holds the current scene, the scene builders, the touches and the quit signal, and runs the frames on game time.
using System.Collections.Generic;

namespace UnityEngine {

    public static class Engine {

        public const float step = 0.02f;        // one frame of game time, in seconds
        public static double time;              // game time, in seconds
        public static bool quit;                // set by Application.Quit
        public static string sceneName;
        public static Touch[] touches = new Touch[0];   // the touches of the next frame only

        // the scene builders, by the names SceneManager.LoadScene uses
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

        // the current scene's objects, children included, in the order they were made
        public static List<GameObject> objects = new List<GameObject>();

        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static string sceneToLoad;

        // Replaces the current scene's objects with the named scene's, and starts them
        public static void Load(string name) {

            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();

            sceneName = name;
            scenes[name]();
            StartAll();
        }

        // Runs the game for that much game time, or until it quits
        public static void Run(float seconds) {

            for (int i = (int)System.Math.Round(seconds / step); i > 0 && !quit; i--) {
                Frame();
            }
        }

        // One frame; input, such as a click, is handled after Start, as Unity's event system does in its Update
        public static void Frame(System.Action input = null) {

            StartAll();
            input?.Invoke();

            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
                    behaviour.Call("Update");
                }
            }

            time += step;
            foreach (Coroutine routine in coroutines.ToArray()) {
                GameObject owner = routine.owner.gameObject;
                if (owner.destroyed || !owner.activeInHierarchy || (routine.resumeAt <= time + 1e-4 && !routine.Next())) {
                    coroutines.Remove(routine);
                }
            }

            foreach (GameObject obj in objects.ToArray()) {
                if (obj.activeInHierarchy) {
                    obj.GetComponent<Rigidbody>()?.Step();
                }
            }

            foreach (GameObject obj in toDestroy) {
                Remove(obj.transform);
            }
            toDestroy.Clear();
            touches = new Touch[0];

            if (sceneToLoad != null) {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        // Start, once, for each active behaviour not started yet
        static void StartAll() {

            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours() {

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects) {
                foreach (Component component in obj.components) {
                    if (component is MonoBehaviour behaviour) {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        static void Remove(Transform transform) {

            transform.gameObject.destroyed = true;
            objects.Remove(transform.gameObject);
            foreach (Transform child in transform.children) {
                Remove(child);
            }
        }
    }
}
