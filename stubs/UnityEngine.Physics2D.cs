// Stand-in for the game engine's 2D physics types (namespace UnityEngine): bodies and colliders
// hold their values, and nothing is simulated. Contacts are made and ended by the host through
// Engine.Touch and Engine.Part, which send the trigger or collision messages.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        // With a mass of 1, an impulse adds straight to the velocity.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public readonly Collider2D collider;

        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }
}
