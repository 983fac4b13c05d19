// Plain stand-in for the Unity engine's objects and components: no renderer and no physics engine,
// only what the game's scripts and the start call. Host.cs runs them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A running copy of the original and its children, placed at this pose; its scripts get Awake
        /// at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Awaken(Host.Tree(copy).SelectMany(g => g.components.OfType<MonoBehaviour>()));
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame, or after t seconds of game time.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Host.doomed.Add((obj, Host.clock + t));
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components.Where(c => c is not Transform))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object joins the running scene; Host.Prefab takes it out again.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Keeps the world pose, as the engine does.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set
            {
                // new Quaternion() is all zeros; the engine takes it as no rotation.
                if (value.x == 0 && value.y == 0 && value.z == 0 && value.w == 0)
                {
                    value = Quaternion.identity;
                }
                localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 0)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// Every collider is a sphere around its object's position.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Animator : Component
    {
    }

    /// <summary>
    /// A plain top-down view of an 800 x 600 screen, 30 pixels a unit, centred under the camera; screen z is
    /// the depth below the camera.
    /// </summary>
    public class Camera : Component
    {
        const float pixelsPerUnit = 30;

        public static Camera main => Host.objects.FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();

        public int pixelWidth => 800;

        public int pixelHeight => 600;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * pixelsPerUnit + pixelWidth / 2, (p.z - c.z) * pixelsPerUnit + pixelHeight / 2, c.y - p.y);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x - pixelWidth / 2) / pixelsPerUnit, c.y - s.z, c.z + (s.y - pixelHeight / 2) / pixelsPerUnit);
        }
    }
}
