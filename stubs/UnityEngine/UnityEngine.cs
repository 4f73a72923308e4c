// Stand-in for the Unity engine, not Unity itself: only what the scripts and the example's host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object {
        /// <summary>
        /// This stub only checks for null; Unity's bool conversion is also false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }
    }

    public class GameObject : Object {
        // The live objects; the host empties it to load a level.
        public static readonly List<GameObject> all = new List<GameObject>();

        public string name;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Adds the component without calling Awake or OnEnable, which Unity calls at once on an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

        /// <summary>
        /// A method found on no component is silently skipped here, while Unity by default logs an
        /// error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    public class Transform : Component {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Adds only the parent's position; Unity also applies the parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // About z only: the scripts turn nothing else.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * new Quaternion(0, 0, MathF.Sin(zAngle * MathF.PI / 360), MathF.Cos(zAngle * MathF.PI / 360));
        }
    }

    public class Renderer : Component {
        public bool enabled = true;
    }

    public class TextMesh : Component {
        public string text;
    }

    public class Collider2D : Component {
    }

    public class Rigidbody2D : Component {
        /// <summary>
        /// A plain field in this stub: nothing applies gravity or moves the transform by it, unlike
        /// Unity's physics.
        /// </summary>
        public Vector2 velocity;
    }

    public class Animator : Behaviour {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.ContainsKey(name) ? (int)parameters[name] : 0; }
        public bool GetBool(string name) { return parameters.ContainsKey(name) && (bool)parameters[name]; }
    }

    public class Camera : Behaviour {
        // The one screen of the stand-in, in pixels.
        private const int screenWidth = 800, screenHeight = 600;

        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public int pixelWidth { get { return (int)(screenWidth * rect.width); } }
        public int pixelHeight { get { return (int)(screenHeight * rect.height); } }

        public static Camera main
        {
            get
            {
                GameObject found = GameObject.all.Find(o => o.activeSelf && o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        // For an orthographic camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = (position - transform.position) * (pixelHeight / (2 * orthographicSize));
            return new Vector3(rect.x * screenWidth + pixelWidth / 2f + offset.x, rect.y * screenHeight + pixelHeight / 2f + offset.y, position.z - transform.position.z);
        }
    }

    public class Input {
        // The axes held this frame, set by the host.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An unknown axis gives 0 in this stub; Unity throws an ArgumentException for an axis that
        /// is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.ContainsKey(axisName) ? axes[axisName] : 0; }
    }

    public struct LayerMask {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Physics2D {
        // A collider's box is its transform's position and scale.
        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            foreach (GameObject o in GameObject.all)
            {
                Collider2D collider = o.GetComponent<Collider2D>();
                Vector3 centre = o.transform.position;
                Vector3 half = o.transform.localScale / 2;
                if (collider != null && o.activeSelf && (layerMask & 1 << o.layer) != 0
                    && Mathf.Min(pointA.x, pointB.x) < centre.x + half.x && Mathf.Max(pointA.x, pointB.x) > centre.x - half.x
                    && Mathf.Min(pointA.y, pointB.y) < centre.y + half.y && Mathf.Max(pointA.y, pointB.y) > centre.y - half.y)
                {
                    return collider;
                }
            }
            return null;
        }
    }

    public static class Mathf {
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        /// <summary>
        /// Math.Clamp throws when min is greater than max; Unity's Mathf.Clamp does not.
        /// </summary>
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        // Equal within a tiny tolerance, as in the engine.
        public static bool operator ==(Vector2 a, Vector2 b) { return Math.Abs(a.x - b.x) < 1e-5f && Math.Abs(a.y - b.y) < 1e-5f; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public struct Rect {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
