// Stand-in for the Unity engine (not the real engine, which is not here): objects, components,
// transforms, colliders, cameras and the frame loop that the game's scripts run in. Only the
// members the scripts call (../shared/unity-api-used.txt) and what the start program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.go != null ? c.go.name : objectName; }
            set { if (this is Component c && c.go != null) c.go.name = value; else objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            GameObject source = original is Component c ? c.go : (GameObject)original;
            GameObject copy = source.CloneTree(null, true);
            copy.name = source.name + "(Clone)";
            Engine.AwakeTree(copy);
            if (original is Component oc) return copy.components[source.components.IndexOf(oc)];
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object result = Instantiate(original);
            Transform t = result is Component c ? c.transform : ((GameObject)result).transform;
            t.position = position;
            t.SetRotation(rotation);
            return result;
        }

        public static void Destroy(Object obj)
        {
            // Destruction here takes effect at once: the object drops out of searches and compares
            // equal to null straight away. Unity instead delays the actual destruction until after
            // the current frame's update.
            if (obj == null) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !(c is Transform)) { c.go.components.Remove(c); c.destroyed = true; }
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.go : obj as GameObject;
            // This stub always keeps the root of the given object. Unity applies DontDestroyOnLoad
            // only to root objects and only warns for a child.
            if (go != null) go.transform.Root.go.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool keepOnLoad;
        internal bool inScene;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { go = this });
            inScene = true;
            Engine.objects.Add(this);
        }

        // As Unity: a tagged object joins the end of its tag's list when it gets the tag, and
        // FindGameObjectsWithTag returns that list in order (the waste and stock scripts rely on it).
        static long tagCount;
        long tagOrder;
        public string tag { get { return objectTag; } set { if (value != objectTag) { objectTag = value; tagOrder = ++tagCount; } } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parentT == null || transform.parentT.go.activeInHierarchy); }
        }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { go = this };
            components.Add(c);
            if (c is MonoBehaviour mb && inScene && activeInHierarchy && !Engine.building) Engine.AwakeOne(mb);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).OrderBy(g => g.tagOrder).ToArray(); }

        internal GameObject CloneTree(Transform parent, bool scene)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            if (!scene) Engine.MakeAsset(copy);
            copy.transform.position = transform.position;
            copy.transform.SetRotation(transform.rotation);
            foreach (Component c in components.Skip(1))
            {
                Component cc = c.Copy();
                cc.go = copy;
                copy.components.Add(cc);
            }
            if (parent != null) copy.transform.parent = parent;
            foreach (Transform child in transform.children.ToList()) child.go.CloneTree(copy.transform, scene);
            return copy;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToList()) child.go.DestroyTree();
            if (transform.parentT != null) transform.parentT.children.Remove(transform);
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public Collider collider { get { return go.collider; } }
        public Camera camera { get { return go.GetComponent<Camera>(); } }
        public AudioSource audio { get { return go.audio; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>()
        {
            T own = go.GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                if (!child.go.activeInHierarchy) continue;
                T found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal virtual Component Copy()
        {
            // MemberwiseClone copies fields shallowly, so an array or list field of a copied
            // script is shared by the original and the copy. Unity's Instantiate gives the copy
            // its own serialized arrays.
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            Coroutine co = new Coroutine { owner = this, routine = (IEnumerator)m.Invoke(this, null) };
            Engine.coroutines.Add(co);
            Engine.Step(co);
            return co;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Quaternion worldRotation = Quaternion.identity;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position = child.position + delta;
            }
        }

        public Quaternion rotation { get { return worldRotation; } }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                // As Unity: a transform cannot become a child of itself or of one of its children.
                for (Transform t = value; t != null; t = t.parentT) if (t == this) return;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
            }
        }

        internal Transform Root { get { return parentT == null ? this : parentT.Root; } }
        internal IEnumerable<Transform> Children { get { return children; } }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.parent = null;
        }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

        public void Rotate(float x, float y, float z)
        {
            Quaternion turned = worldRotation * Quaternion.Euler(x, y, z);
            Turn(turned * Quaternion.Inverse(worldRotation), worldPosition);
        }

        internal void SetRotation(Quaternion q) { Turn(q * Quaternion.Inverse(worldRotation), worldPosition); }

        void Turn(Quaternion delta, Vector3 pivot)
        {
            worldRotation = Quaternion.Normalize(delta * worldRotation);
            worldPosition = pivot + delta * (worldPosition - pivot);
            foreach (Transform child in children) child.Turn(delta, pivot);
        }

        internal override Component Copy() { throw new InvalidOperationException("a transform is copied with its object"); }
    }

    /// <summary>A box collider: size is set by the scene, placed by the transform.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Hit(Ray ray, out float distance)
        {
            distance = 0;
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 o = inv * (ray.origin - transform.position);
            Vector3 d = inv * ray.direction;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < -hs[i] || os[i] > hs[i]) return false;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside the box counts as a hit at distance 0 here. Unity's
            // raycasts do not detect a collider that contains the ray's origin.
            if (near > far || far < 0) return false;
            distance = Math.Max(near, 0);
            return true;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (GameObject g in Engine.Active().ToList())
            {
                foreach (Collider c in g.components.OfType<Collider>())
                {
                    if (c.enabled && c.Hit(ray, out float d) && d <= best)
                    {
                        best = d;
                        hitInfo = new RaycastHit { collider = c, distance = d };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>An orthographic camera looking straight down (-y): screen x is world x, screen y is world z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                return Engine.Active().Where(g => g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / HalfWidth * Screen.width / 2f + Screen.width / 2f,
                (p.z - c.z) / orthographicSize * Screen.height / 2f + Screen.height / 2f, c.y - p.y);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x - Screen.width / 2f) / (Screen.width / 2f) * HalfWidth, c.y - s.z,
                c.z + (s.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), new Vector3(0, -1, 0));
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal object waitFor;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
