// Stand-in for the Unity engine, not Unity's code: the part of Unity's player that runs the frames,
// feeds the mouse, reports contacts and builds the scenes. example/ and tests/ call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // Makes the objects of the named scene, as Unity's player reads a scene file.
        public static Action<string> BuildScene;

        internal static readonly List<GameObject> _objects = new List<GameObject>(), _doomed = new List<GameObject>();
        internal static readonly List<MonoBehaviour> _unawakened = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> _unstarted = new List<MonoBehaviour>();
        internal static string _scene, _nextScene;
        private static bool _building;
        private static GameObject _held;

        // Clears every object, those kept across loads too, and loads the scene at once.
        public static void Start(string scene)
        {
            _objects.ForEach(g => g._kept = false);
            _doomed.Clear();
            Load(scene);
        }

        // Bodies move, the held object gets OnMouseDrag, new scripts Start, all Update; then the
        // destroyed objects go and a scene asked for loads.
        public static void Frame(float deltaTime = 1 / 60f)
        {
            Time.deltaTime = deltaTime;
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.Step(deltaTime);
            }
            if (_held != null)
            {
                _held.Send("OnMouseDrag");
            }
            List<MonoBehaviour> starting = _unstarted.Where(b => b != null).ToList();
            _unstarted.Clear();
            starting.ForEach(b => b.Send("Start"));
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                behaviour.Send("Update");
            }
            _doomed.ForEach(Kill);
            _doomed.Clear();
            if (_nextScene != null)
            {
                Load(_nextScene);
            }
        }

        public static void MouseDown(GameObject target)
        {
            _held = target;
            target.Send("OnMouseDown");
        }

        public static void MoveMouse(Vector3 screenPoint) => Input.mousePosition = screenPoint;

        public static void MouseUp()
        {
            _held?.Send("OnMouseUp");
            _held = null;
        }

        // OnCollisionEnter2D to both, each with the other's collider, normal pointing from b toward a;
        // nothing when either collider is missing or off.
        public static void Contact(GameObject a, GameObject b, Vector2 normal)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA != null && colliderB != null && colliderA.enabled && colliderB.enabled)
            {
                a.Send("OnCollisionEnter2D", new Collision2D { collider = colliderB, contacts = new[] { new ContactPoint2D { normal = normal } } });
                b.Send("OnCollisionEnter2D", new Collision2D { collider = colliderA, contacts = new[] { new ContactPoint2D { normal = normal * -1 } } });
            }
        }

        // Sets a serialized field, as a scene file does.
        public static void SetField(Object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        // Awake and OnEnable for the new scripts; in a scene being built, once all its objects exist.
        internal static void Awaken()
        {
            if (!_building)
            {
                List<MonoBehaviour> waking = _unawakened.ToList();
                _unawakened.Clear();
                waking.ForEach(b => { b.Send("Awake"); b.Send("OnEnable"); });
                _unstarted.AddRange(waking);
            }
        }

        private static void Load(string scene)
        {
            _objects.Where(g => !g._kept).ToList().ForEach(Kill);
            _scene = scene;
            _nextScene = null;
            _held = null;
            Console.WriteLine("Scene " + scene + " loaded");
            _building = true;
            BuildScene(scene);
            _building = false;
            Awaken();
        }

        private static void Kill(GameObject gameObject)
        {
            _objects.Remove(gameObject);
            gameObject._destroyed = true;
            gameObject._components.ForEach(component => component._destroyed = true);
        }
    }
}
