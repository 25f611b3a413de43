// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: objects,
// components, behaviours and transforms, with only the members the game's scripts and the console
// host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>False for null and for destroyed objects, as in the engine.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>An active copy of an (inactive) prefab, named as the engine names it.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unlike Unity, where the clone keeps the original's active state, the copy is always
            // activated.
            copy.SetActive(true);
            return copy;
        }

        /// <summary>
        /// Only a GameObject is removed; destroying a component does nothing here, unlike Unity,
        /// which removes that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.Later(t, () => (obj as GameObject)?.Remove());

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Broadcast(value ? "OnEnable" : "OnDisable");
        }

        // to this object and to those below it that are active themselves
        void Broadcast(string message)
        {
            foreach (var b in GetComponents<Behaviour>()) if (b.enabled) Engine.Send(b, message);
            foreach (var child in transform.children.ToArray()) if (child.gameObject.activeSelf) child.gameObject.Broadcast(message);
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            // No Awake is ever sent, unlike Unity, which calls Awake before OnEnable.
            if (activeInHierarchy && c is Behaviour b) Engine.Send(b, "OnEnable");
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // copies the components' fields and the children, inactive until Instantiate activates it
        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = parent != null && activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            // Shallow copies: unlike Unity, references to objects inside the copied hierarchy
            // still point at the originals rather than the clones.
            foreach (var c in components.Skip(1)) copy.Attach((Component)c.Clone());
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            if (activeInHierarchy) Broadcast("OnDisable");
            transform.SetParent(null);
            Drop();
        }

        void Drop()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (var c in components) c.destroyed = true;
            foreach (var child in transform.children) child.gameObject.Drop();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>On this object or the nearest one above it.</summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property.
        /// </summary>
        public bool enabled = true;
        internal bool started;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public void Invoke(string methodName, float time) => Engine.Later(time, () => { if (this) Engine.Send(this, methodName); });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Position and rotation; a child's position is its parent's plus its local offset, and angles
    /// are kept as Euler degrees from 0 to 360.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;
        public Vector3 localPosition;
        public Transform parent { get; private set; }

        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }
        static float Wrap(float a) => (a % 360f + 360f) % 360f;

        public Vector3 position
        {
            // Parent rotation is ignored, unlike Unity, which rotates the local offset by the
            // parent's rotation.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        Vector3 eulerAngles => parent == null ? angles : parent.eulerAngles + angles;
        public Quaternion localRotation { get => Quaternion.Euler(angles); set => localEulerAngles = value.eulerAngles; }
        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles);
            set => localEulerAngles = parent == null ? value.eulerAngles : value.eulerAngles - parent.eulerAngles;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the local offset, so the host sets it after.</summary>
        public void SetParent(Transform p)
        {
            // Unlike Unity's SetParent, which by default keeps the world position, this keeps the
            // local offset.
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => localEulerAngles = angles + eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            float flat = (float)System.Math.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
        }
    }
}
