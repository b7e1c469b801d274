// Stand-in for the Unity engine: its object model (Object, GameObject, Component, Transform,
// MonoBehaviour), written from what the game's scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies original and its children with new components of the same types, their fields
        /// copied and references inside the copied tree pointing at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            bool building = PlayerLoop.building;
            PlayerLoop.building = true;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.CopyTree(copies);
            copy.name = original.name + "(Clone)";
            foreach (var pair in copies)
            {
                for (Type t = pair.Key.GetType(); t.IsSubclassOf(typeof(MonoBehaviour)); t = t.BaseType)
                {
                    // This copies every instance field, private and unserialized ones included,
                    // while Unity's Instantiate copies only serialized fields.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), copies));
                    }
                }
            }
            copy.transform.parent = parent;
            PlayerLoop.building = building;
            PlayerLoop.Wake(copy);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object[] array)
            {
                var remapped = (Object[])array.Clone();
                for (int i = 0; i < remapped.Length; i++)
                {
                    remapped[i] = (Object)Remap(remapped[i], copies);
                }
                return remapped;
            }
            return value is Object o && copies.TryGetValue(o, out Object copy) ? copy : value;
        }

        /// <summary>
        /// Takes the object out of its parent; it and its children stop at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Here destruction takes effect at once and only a GameObject is accepted; a Component
            // fails the cast. Unity's Destroy waits until the end of the frame and also removes
            // components.
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            gameObject.destroyed = true;
            PlayerLoop.Prune();
        }

        public override string ToString()
        {
            // Gives the bare name, while Unity's Object.ToString also adds the type in
            // parentheses.
            return name;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Becoming active in the hierarchy wakes the behaviours below (OnEnable again each time);
        /// becoming inactive stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                PlayerLoop.Wake(this);
            }
            if (was && !activeInHierarchy)
            {
                PlayerLoop.Prune();
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.behaviours.Add(behaviour);
                PlayerLoop.Wake(this);
            }
            return component;
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
            {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CopyTree(copies).transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 eulerAngles { get; private set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Goes over a copy of the children, so destroying them on the way works.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Vector3 e = eulerAngles;
            // Adds angle times each axis component to the Euler angles. Unity rotates by a
            // quaternion about the axis, so the results differ once more than one axis turns.
            eulerAngles = new Vector3(Wrap(e.x + axis.x * angle), Wrap(e.y + axis.y * angle), Wrap(e.z + axis.z * angle));
        }

        static float Wrap(float degrees)
        {
            return degrees - 360f * (float)Math.Floor(degrees / 360f);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started, enabledNow;

        /// <summary>
        /// Runs routine to its first yield at once; the player loop steps it on from there.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            if (!coroutine.stopped)
            {
                PlayerLoop.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in PlayerLoop.coroutines)
            {
                coroutine.stopped |= coroutine.owner == this;
            }
        }
    }
}
