// Stand-in for the Unity engine (UnityEngine): 2D bodies and box colliders, with only the members
// that the game's scripts call. Motor moves the bodies and reports the overlaps; there is no
// collision response, rotation or bounce. Written from those calls; not Unity's code.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, angularVelocity, mass = 1;
        public bool isKinematic;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);

        public void MovePosition(Vector2 posicion) => position = posicion;
        public void SetRotation(float angle) => transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    // Every collider is a box of size × offset around its object.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1), offset;
        public bool isTrigger;

        public Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);

        internal bool Contiene(Vector2 p) =>
            p.x >= bounds.min.x && p.x <= bounds.max.x && p.y >= bounds.min.y && p.y <= bounds.max.y;

        internal bool Solapa(Collider2D otro) =>
            bounds.min.x < otro.bounds.max.x && otro.bounds.min.x < bounds.max.x &&
            bounds.min.y < otro.bounds.max.y && otro.bounds.min.y < bounds.max.y;
    }

    public class BoxCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The scripts cast with a zero direction: a test of the point itself.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Motor.Buscar<Collider2D>().FirstOrDefault(c => c.enabled && c.Contiene(origin)) };
    }
}
