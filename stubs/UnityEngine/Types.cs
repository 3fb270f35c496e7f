// Stand-in for the Unity engine: math, time, input, camera and the static services that the game
// calls. No rendering, physics or input device: the host sets the pointer and delivers touches.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        // Equal within 1e-5, as in Unity.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float distance = gap.magnitude;
            if (distance <= maxDistanceDelta || distance == 0f) return target;
            return current + gap / distance * maxDistanceDelta;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get { return PlayerLoop.FrameTime * timeScale; } }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The upper bound is exclusive for ints.
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { PlayerLoop.Log(message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        /// <summary>
        /// Setting this has no effect here. In Unity it controls when the device screen dims.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        // The load happens at the end of the frame.
        public static void LoadLevel(string name) { PlayerLoop.Load(name); }
    }

    public static class Input
    {
        // Screen pixels; the host sets it for a drag.
        public static Vector3 mousePosition;
    }

    public class Camera : Component
    {
        const float ScreenWidth = 1280f, ScreenHeight = 720f;
        public float orthographicSize = 5f;

        public static Camera main { get { return PlayerLoop.MainCamera(); } }

        // An orthographic camera: the screen's height spans twice orthographicSize world units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize / (ScreenHeight / 2f);
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - ScreenWidth / 2f) * unit, eye.y + (position.y - ScreenHeight / 2f) * unit, eye.z + position.z);
        }
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }
}
