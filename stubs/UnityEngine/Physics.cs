// Stand-in for the Unity engine (not Unity itself): camera rays, raycasts against box colliders and
// rigidbodies that keep the velocity forces give them. No physics simulation: bodies do not move,
// and the host hands contacts over with SendMessage.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is not null);

        /// <summary>A pinhole at the camera's position looking along +z; rotation is ignored.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float unit = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360) / (pixelHeight / 2f);
            var direction = new Vector3((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, 1);
            return new Ray(transform.position, direction / direction.magnitude);
        }
    }

    public static class Physics
    {
        /// <summary>The nearest entry into an enabled collider, each an axis-aligned box centred on its
        /// position with the size of its scale.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (var collider in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()))
            {
                float enter = Entry(ray, collider.transform);
                if (collider.enabled && enter >= 0 && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.point = ray.origin + ray.direction * enter;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider is not null;
        }

        // Slab test: the distance at which the ray enters the box, negative when it does not enter it
        // ahead of its origin.
        static float Entry(Ray ray, Transform box)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] centre = { box.position.x, box.position.y, box.position.z }, size = { box.localScale.x, box.localScale.y, box.localScale.z };
            for (int i = 0; i < 3; i++)
            {
                float low = centre[i] - size[i] / 2 - origin[i], high = centre[i] + size[i] / 2 - origin[i];
                if (direction[i] == 0)
                {
                    if (low > 0 || high < 0) return -1;
                    continue;
                }
                near = System.Math.Max(near, System.Math.Min(low / direction[i], high / direction[i]));
                far = System.Math.Min(far, System.Math.Max(low / direction[i], high / direction[i]));
            }
            return near <= far ? near : -1;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public Vector3 velocity;
        public float mass = 1;

        /// <summary>Force and Acceleration act for one fixed step of 0.02 s.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Force ? force * (0.02f / mass)
                : mode == ForceMode.Acceleration ? force * 0.02f
                : mode == ForceMode.Impulse ? force / mass
                : force;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > 0 && distance < explosionRadius)
            {
                AddForce(away / distance * (explosionForce * (1 - distance / explosionRadius)));
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class HingeJoint : Component { }

    public class Collision
    {
        public Collider collider;

        public Collision(Collider collider) => this.collider = collider;
    }
}
