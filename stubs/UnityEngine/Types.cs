// Stand-in for the Unity engine: value types, static services, attributes and the plain
// components and assets that the game's scripts name. Nothing here renders, plays or simulates.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble is below 1, so max is in practice never returned; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool isEditor { get; internal set; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        /// <summary>Derived from the machine and the prefs file, so two players on one machine differ.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + PlayerPrefs.Path))); }
        }
    }

    public struct LayerMask
    {
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop is called, because clip length is not tracked; in Unity
        /// it turns false when a clip that does not loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
