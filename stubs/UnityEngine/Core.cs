// Stand-in for the Unity engine (not the engine itself): the value types, maths, random numbers,
// log, application, screen, immediate-mode GUI, keyboard and attributes that the scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    /// <summary>The engine's one random number generator, shared by every caller.</summary>
    public class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            FrameDriver.WriteLog(message + string.Empty);
        }
    }

    public static class Application
    {
        /// <summary>Ends the frame loop of the program that runs the engine.</summary>
        public static void Quit()
        {
            FrameDriver.QuitRequested = true;
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public sealed class GUILayoutOption
    {
    }

    /// <summary>Draws nothing: there is no screen to draw on.</summary>
    public static class GUILayout
    {
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }

    public enum KeyCode
    {
        Return
    }

    public static class Input
    {
        /// <summary>True while the key is held, which the frame driver sets for one frame.</summary>
        public static bool GetKey(KeyCode key)
        {
            return FrameDriver.IsKeyHeld(key);
        }
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
