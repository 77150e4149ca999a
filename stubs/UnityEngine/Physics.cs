// A stand-in for the Unity engine: simple physics. Bodies fall to the floor at y = 0 and lie flat there;
// colliders are balls, found by a ray.
namespace UnityEngine {

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public sealed class Rigidbody : Component {

        Vector3 velocity;
        Vector3 spin;   // radians a second
        bool sleeping;  // a new body is awake

        public void AddForce(Vector3 force, ForceMode mode) {
            velocity += Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode) {
            spin += Change(torque, mode);
        }

        public bool IsSleeping() {
            return sleeping;
        }

        // Impulse and VelocityChange at once, Force and Acceleration by one step's worth
        Vector3 Change(Vector3 amount, ForceMode mode) {

            sleeping = false;
            return mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? amount : amount * Engine.step;
        }

        // One physics step: fall, turn, and on the floor stop, lie flat on the nearest face and sleep
        internal void Step() {

            if (sleeping) {
                return;
            }
            velocity += Vector3.down * (9.81f * Engine.step);
            transform.position += velocity * Engine.step;

            float speed = spin.magnitude;
            if (speed > 0) {
                transform.rotation = Quaternion.AngleAxis(speed * Engine.step * 57.29578f, spin * (1 / speed)) * transform.rotation;
            }

            if (transform.position.y > 0) {
                return;
            }
            transform.position = new Vector3(transform.position.x, 0, transform.position.z);
            transform.rotation = Flat(transform.rotation);
            velocity = spin = new Vector3();
            sleeping = true;
        }

        // the nearest of the rotations whose axes lie on the world's axes
        static Quaternion Flat(Quaternion rotation) {

            Quaternion nearest = Quaternion.identity;
            for (int i = 0; i < 64; i++) {
                Quaternion flat = Quaternion.Euler(i % 4 * 90, i / 4 % 4 * 90, i / 16 * 90);
                if (System.Math.Abs(Quaternion.Dot(flat, rotation)) > System.Math.Abs(Quaternion.Dot(nearest, rotation))) {
                    nearest = flat;
                }
            }
            return nearest;
        }
    }

    // a ball of half its transform's largest scale around its position
    public sealed class Collider : Component {}

    public struct RaycastHit {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask {

        int mask;

        public static implicit operator int(LayerMask layerMask) => layerMask.mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
    }

    public static class Physics {

        // the nearest active collider ahead of the origin whose object's layer is in the mask
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {

            hitInfo = new RaycastHit();
            direction = direction * (1 / direction.magnitude);
            foreach (GameObject obj in Engine.objects) {
                Collider collider = obj.GetComponent<Collider>();
                if (collider == null || (layerMask & 1 << obj.layer) == 0 || !obj.activeInHierarchy) {
                    continue;
                }
                Vector3 scale = obj.transform.localScale;
                float radius = Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z)) / 2;
                Vector3 toCentre = obj.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction);
                float offAxis = Vector3.Dot(toCentre, toCentre) - along * along;
                if (offAxis > radius * radius) {
                    continue;
                }
                float distance = along - (float)System.Math.Sqrt(radius * radius - offAxis);
                if (distance >= 0 && distance <= maxDistance) {
                    maxDistance = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
