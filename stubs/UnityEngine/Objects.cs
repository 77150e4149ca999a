// A stand-in for the Unity engine: objects, components, transforms, behaviours and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        public string name { get; set; }

        // Copies the whole object, children and components with their field values, into the current scene
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {

            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Copy(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;

            if (original is GameObject) {
                return copy as T;
            }
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }

        static GameObject Copy(GameObject source, Transform parent) {

            GameObject copy = new GameObject(source.name);
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;

            foreach (Component component in source.components) {
                if (!(component is Transform)) {
                    Component clone = (Component)component.MemberwiseClone();
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                }
            }
            foreach (Transform child in source.transform.children) {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        // Takes the object out at the end of the frame
        public static void Destroy(Object obj) {
            // Only a GameObject is accepted here, because a component passed in makes the cast
            // throw, whereas Unity's Destroy removes just that component.
            Engine.toDestroy.Add((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Object {

            foreach (GameObject obj in Engine.objects) {
                T found = obj.activeInHierarchy ? obj.GetComponent<T>() : null;
                if (found != null) {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object {

        public int layer;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {

            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() {

            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {

            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public static GameObject Find(string name) {
            return Engine.objects.Find(obj => obj.name == name && obj.activeInHierarchy);
        }
    }

    public class Component : Object {

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public sealed class Transform : Component {

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Quaternion localRotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        // a child's world position and rotation follow its parent's
        public Vector3 position {
            // A parent's scale is ignored here, unlike Unity, where a parent's scale also scales
            // the world positions of its children.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>
        /// localPosition is kept, so the world position shifts with the new parent, unlike Unity's
        /// SetParent, which keeps the world position by default.
        /// </summary>
        public void SetParent(Transform parent) {

            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        // in degrees, in its own space
        public void Rotate(Vector3 eulers) {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(float x, float y, float z) {
            Rotate(new Vector3(x, y, z));
        }
    }

    public class MonoBehaviour : Component {

        internal bool started;

        // Start and Update are found by name, whatever their access
        internal void Call(string method) {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        // runs the routine at once up to its first yield
        public void StartCoroutine(IEnumerator routine) {

            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Next()) {
                Engine.coroutines.Add(coroutine);
            }
        }
    }

    public sealed class Coroutine {

        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;

        // runs the routine up to its next yield; false once it has ended
        internal bool Next() {

            if (!routine.MoveNext()) {
                return false;
            }
            resumeAt = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public sealed class WaitForSeconds {

        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
