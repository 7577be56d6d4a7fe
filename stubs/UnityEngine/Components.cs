// Stand-in for the Unity engine, not Unity's code: the components the scripts use. Bodies move
// under gravity, but there is no collision detection: the host reports contacts. Nothing is drawn,
// and with no audio device an AudioSource names on the console each clip that it plays.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1;

        // Unity's default force mode: the force acts over one physics step.
        public void AddForce(Vector2 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);

        internal void Step(float deltaTime)
        {
            velocity.y -= 9.81f * gravityScale * deltaTime;
            Vector3 position = transform.position;
            transform.position = new Vector3(position.x + velocity.x * deltaTime, position.y + velocity.y * deltaTime, position.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        // The other object's collider, and the contact, its normal pointing from the other object.
        public Collider2D collider;
        public ContactPoint2D[] contacts;
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Behaviour
    {
        private readonly Vector3[] _positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => _positions[index] = position;

        public Vector3 GetPosition(int index) => _positions[index];
    }

    public class Camera : Component
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.gameObject.tag == "MainCamera");

        // Orthographic: an 800 x 600 pixel screen, 50 pixels a world unit, its centre on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - 400) / 50, eye.y + (position.y - 300) / 50, eye.z + position.z);
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void PlayOneShot(AudioClip clip) => Write("plays ", clip);

        public void Play() => Write(loop ? "loops " : "plays ", clip);

        private static void Write(string verb, AudioClip clip)
        {
            if (clip != null)
            {
                Console.WriteLine("AudioSource " + verb + clip.name);
            }
        }
    }
}
