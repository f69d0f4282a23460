// A plain stand-in of the Unity engine, not the engine: the objects and components that src/ uses,
// with only the members it calls. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Like Unity's serializer, gives each public or [SerializeField] string, List and array
        /// field that is still null an empty one.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField))) || field.GetValue(component) != null)
                    continue;
                Type type = field.FieldType;
                if (type == typeof(string))
                    field.SetValue(component, "");
                else if (type.IsArray)
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(component, Activator.CreateInstance(type));
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the routine to its first yield now; Engine.Frame resumes it when it is due.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(new Engine.Routine { owner = this, body = routine });
        }
    }

    public class Transform : Component
    {
        const float Radians = MathF.PI / 180f;
        public Vector3 position;
        Vector3 angles;

        /// <summary>
        /// Degrees, each kept between 0 and 360 as Unity reports them.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Repeat(value.x), Repeat(value.y), Repeat(value.z)); }
        }

        // Unity turns by z, then x, then y: forward and up are the matching columns of Ry * Rx * Rz.
        public Vector3 forward
        {
            get
            {
                float x = angles.x * Radians, y = angles.y * Radians;
                return new Vector3(MathF.Cos(x) * MathF.Sin(y), -MathF.Sin(x), MathF.Cos(x) * MathF.Cos(y));
            }
        }

        public Vector3 up
        {
            get
            {
                float x = angles.x * Radians, y = angles.y * Radians, z = angles.z * Radians;
                return new Vector3(-MathF.Sin(z) * MathF.Cos(y) + MathF.Cos(z) * MathF.Sin(x) * MathF.Sin(y),
                    MathF.Cos(z) * MathF.Cos(x),
                    MathF.Sin(z) * MathF.Sin(y) + MathF.Cos(z) * MathF.Sin(x) * MathF.Cos(y));
            }
        }

        /// <summary>
        /// Adds the angles: Unity's result when the object turns about one axis alone.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles = angles + eulers;
        }

        static float Repeat(float degrees)
        {
            return degrees - MathF.Floor(degrees / 360f) * 360f;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// Holds the values that a vehicle script sets; there are no wheel physics.
    /// </summary>
    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public class Animator : Component
    {
        /// <summary>
        /// The stand-in's own: the name of the state last played.
        /// </summary>
        public string lastPlayed { get; private set; }

        public void Play(string stateName)
        {
            lastPlayed = stateName;
        }
    }

    public class Material
    {
        public string name;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
