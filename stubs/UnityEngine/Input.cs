// A plain stand-in of the Unity engine, not the engine: input, time, logging and physics queries as
// src/ calls them. Engine.cs sets the input and the time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        P,
        LeftArrow
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        // Each key held down, with the frame in which it went down.
        internal static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.ContainsKey(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.TryGetValue(key, out int frame) && frame == Engine.frameCount;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        // There is no renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public struct LayerMask
    {
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // The stand-in holds no collision shapes, so a ray hits nothing.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask)
        {
            hitInfo = default;
            return false;
        }
    }
}
