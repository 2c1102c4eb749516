// Stands in for the Unity engine (not Unity itself): objects, components, the hierarchy and the
// messages Unity sends to scripts. Only what the game's scripts call; no renderer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool mDestroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.mDestroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Host.Instantiate(original, position, rotation);

        /// <summary>Takes effect at the end of the frame; null is allowed.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj) Host.sToDestroy.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> mComponents = new List<Component>();
        [NonSerialized] internal bool mActive = true, mAsset;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { mGameObject = this };
            Host.sObjects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => mActive;
        internal bool activeInHierarchy => mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => !mDestroyed && !Root.mAsset;
        GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

        public void SetActive(bool value)
        {
            if (mActive == value) return;
            // Turning an object off only clears the flag in this stub and sends no OnDisable,
            // unlike Unity, which sends OnDisable to its enabled scripts.
            mActive = value;
            if (value && InScene) Host.Wake(this);
        }

        public T GetComponent<T>() where T : class => mComponents.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { mGameObject = this };
            mComponents.Add(component);
            if (!Host.sBuilding && InScene && activeInHierarchy) Host.Wake(component);
            return component;
        }

        /// <summary>Calls the named method on every script of this object, as UnitySendMessage does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in mComponents.OfType<MonoBehaviour>().ToList())
                Host.Call(script, methodName, value == null ? new object[0] : new[] { value });
        }

        /// <summary>An active object by name, or by a path of names such as "LEVELMANAGER/SurfaceManager".</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Host.Objects.FirstOrDefault(o =>
            {
                Transform t = o.transform;
                for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                    if (t == null || t.name != path[i]) return false;
                return true;
            });
        }

        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws UnityException for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Objects.FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject mGameObject;

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject.transform;
        public override string name { get => mGameObject.name; set => mGameObject.name = value; }
        public string tag => mGameObject.tag;
        public T GetComponent<T>() where T : class => mGameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            var found = new List<T>();
            void Collect(GameObject o)
            {
                if (!includeInactive && !o.activeInHierarchy) return;
                found.AddRange(o.mComponents.OfType<T>());
                foreach (Transform child in o.transform.mChildren) Collect(child.gameObject);
            }
            Collect(mGameObject);
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;

        public bool enabled
        {
            get => mEnabled;
            set
            {
                // Setting enabled to false sends no OnDisable in this stub, unlike Unity, which
                // sends it to a script whose object is active.
                bool wasEnabled = mEnabled;
                mEnabled = value;
                if (value && !wasEnabled && this is MonoBehaviour script && script.mAwoken && gameObject.activeInHierarchy)
                    Host.Call(script, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool mAwoken, mStarted;

        internal bool Running => !mDestroyed && enabled && gameObject.InScene && gameObject.activeInHierarchy;

        public void Invoke(string methodName, float time) => Host.sInvokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke() => Host.sInvokes.RemoveAll(i => i.Target == this);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Vector3 mPosition;
        Transform mParent;
        [NonSerialized] internal readonly List<Transform> mChildren = new List<Transform>();
        /// <summary>
        /// Rotation is held as a world value, and the children keep theirs when it changes, unlike
        /// Unity, where rotating a transform turns its children with it.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>World position; the children move with it.</summary>
        public Vector3 position
        {
            get => mPosition;
            set => Move(value - mPosition);
        }

        void Move(Vector3 delta)
        {
            mPosition += delta;
            foreach (Transform child in mChildren) child.Move(delta);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => mParent;
            set
            {
                mParent?.mChildren.Remove(this);
                mParent = value;
                value?.mChildren.Add(this);
            }
        }

        public int childCount => mChildren.Count;
        public Transform GetChild(int index) => mChildren[index];
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);
    }
}
