// A plain stand-in of the Unity engine, not the engine, and not Unity's API: this class is the
// stand-in's own. It plays the engine's part: frames over the active objects in Unity's order,
// trigger and collision messages, and the input that Input reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
            public int frame;
        }

        class Overlap
        {
            public Collider a, b;
            public bool entered, parted;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Overlap> overlaps = new List<Overlap>();
        static readonly List<(Collider a, Collider b, Vector3 velocity)> collisions = new List<(Collider, Collider, Vector3)>();
        internal static int frameCount;
        static double time;

        /// <summary>
        /// One frame: Awake, then Start, once for each behaviour before its first update;
        /// FixedUpdate; trigger and collision messages; Update; coroutines that are due; LateUpdate.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Update("FixedUpdate");
            foreach (Overlap overlap in overlaps.ToList())
            {
                if (overlap.parted)
                    overlaps.Remove(overlap);
                if (overlap.parted && !overlap.entered)
                    continue;
                string message = overlap.parted ? "OnTriggerExit" : overlap.entered ? "OnTriggerStay" : "OnTriggerEnter";
                overlap.entered = true;
                SendTo(overlap.a.gameObject, message, overlap.b);
                SendTo(overlap.b.gameObject, message, overlap.a);
            }
            foreach ((Collider a, Collider b, Vector3 velocity) in collisions.ToList())
            {
                SendTo(a.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = velocity });
                SendTo(b.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = velocity });
            }
            collisions.Clear();
            Update("Update");
            // Frame times summed in floating point fall a hair short of whole seconds.
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame < frameCount && time + 1e-5 >= routine.due && routine.owner.gameObject.activeSelf)
                    Step(routine);
            }
            Update("LateUpdate");
        }

        public static void Touch(Collider a, Collider b)
        {
            overlaps.Add(new Overlap { a = a, b = b });
        }

        public static void Part(Collider a, Collider b)
        {
            foreach (Overlap overlap in overlaps.Where(o => (o.a == a && o.b == b) || (o.a == b && o.b == a)))
                overlap.parted = true;
        }

        public static void Collide(Collider a, Collider b, Vector3 relativeVelocity)
        {
            collisions.Add((a, b, relativeVelocity));
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static void SetButton(string name, bool down)
        {
            if (down)
                Input.buttons.Add(name);
            else
                Input.buttons.Remove(name);
        }

        /// <summary>
        /// A key that goes down now counts as pressed in the next frame.
        /// </summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down)
                Input.keys.Remove(key);
            else if (!Input.keys.ContainsKey(key))
                Input.keys[key] = frameCount + 1;
        }

        /// <summary>
        /// Forgets every object, overlap, input and the time: a new scene.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            overlaps.Clear();
            collisions.Clear();
            Input.axes.Clear();
            Input.buttons.Clear();
            Input.keys.Clear();
            frameCount = 0;
            time = 0;
            Time.deltaTime = 0;
        }

        internal static void Run(Routine routine)
        {
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.frame = frameCount;
            try
            {
                if (routine.body.MoveNext())
                {
                    routine.due = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e, routine.owner, "coroutine");
            }
            routines.Remove(routine);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Update(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, message);
        }

        static void SendTo(GameObject target, string message, object argument)
        {
            if (!target.activeSelf)
                return;
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, argument);
        }

        // Messages are found by name, public or private, as Unity finds them. An exception is
        // printed, as Unity's console would, and the frame goes on.
        static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, behaviour, message);
            }
        }

        static void Report(Exception e, MonoBehaviour behaviour, string where)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + behaviour.GetType().Name + "." + where + ")");
        }
    }
}
