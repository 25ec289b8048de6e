// Stand-in for the UnityEngine types and members that the scripts call; not Unity. Engine.cs plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes the object at once, whereas Unity's Destroy waits until after the current
        /// frame's Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);

        // Copies the object and its components; references to the original or its components point at the copy's.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var from = original as GameObject ?? ((Component)(Object)original).gameObject;
            // The copy keeps the original's name unchanged, whereas Unity's Instantiate adds
            // (Clone) to it.
            var copy = (GameObject)from.MemberwiseClone();
            copy.components = from.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            object Remap(object value) => value == from ? copy : value is Component c && c.gameObject == from ? copy.components[from.components.IndexOf(c)] : value;
            foreach (var c in copy.components)
                foreach (var field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    field.SetValue(c, Remap(field.GetValue(c)));
            copy.transform = (Transform)Remap(from.transform);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.scene.Add(copy);
            return (T)Remap(original);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            // A message that no behaviour answers is dropped silently, whereas Unity's SendMessage
            // logs an error by default.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Call(methodName);
        }

        public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool live => enabled && gameObject.activeSelf && Engine.scene.Contains(gameObject);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.StartRoutine(this, Repeat(methodName, Engine.time + time, repeatRate));
        }

        IEnumerator Repeat(string methodName, double next, float repeatRate)
        {
            while (true)
            {
                yield return null;
                for (; next <= Engine.time; next += repeatRate) if (live) Call(methodName);
            }
        }

        // Calls the script's method of that name, if it has one; one that returns IEnumerator runs as a coroutine.
        internal void Call(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method?.Invoke(this, null) is IEnumerator routine) Engine.StartRoutine(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// This is a raw field, so turns add up past 360 and below 0: four turns of -3 read -12.
        /// Unity's eulerAngles reads back within 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;

        public Vector3 localPosition { get => position; set => position = value; }

        public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index] => index == 0 ? x : index == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    // Held as Euler angles, applied in Unity's order: z, then x, then y.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var e = rotation.eulerAngles * (MathF.PI / 180);
            var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z));
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    // A box centred on its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main => Engine.scene.Where(g => g.activeSelf && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // From the camera's position moved x along its right and y along its up, along its forward; a screen unit is a world unit.
        public Ray ScreenPointToRay(Vector2 position) => new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.forward);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public bool isPaused { get; private set; }

        public void Pause(bool withChildren) => isPaused = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Once set, isPlaying never returns to false, whereas Unity's goes false when the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
