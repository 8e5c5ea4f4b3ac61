// A plain stand-in for the Unity engine: only the members that the scripts call, and the engine's
// own part that runs them: objects, levels, Start/Update, coroutines on a frame clock, SendMessage, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public List<Component> components = new();

        public GameObject() { Application.objects.Add(this); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method on each component; one that returns IEnumerator runs as a coroutine.
        public void SendMessage(string name)
        {
            // Unlike Unity, whose SendMessage by default logs an error when no component has the
            // method, a missing method is silently skipped here.
            foreach (var component in components.ToArray())
                if (component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null) is IEnumerator routine)
                    Application.Resume(routine);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public void SendMessage(string name) { gameObject.SendMessage(name); }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { Application.Resume(routine); }
    }

    public class GUIText : Component
    {
        public string text = "";
        internal string shown = "";
    }

    public class WaitForSeconds(float seconds)
    {
        internal float seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static Dictionary<string, Action> levels = new();
        public static List<GameObject> objects = new();
        static List<(IEnumerator routine, float wake)> coroutines = new();
        static string next;
        static float time;
        static bool quit;

        public static void LoadLevel(string name) { next = name; }

        public static void Quit()
        {
            quit = true;
            objects.ForEach(o => o.SendMessage("OnApplicationQuit"));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // Runs frames of 0.1 s from the level until Quit is called, or frames run out; tells whether it quit.
        public static bool Run(string level, int frames = int.MaxValue)
        {
            quit = false;
            LoadLevel(level);
            // Time advances by a fixed 0.1 s per frame rather than by elapsed real time as in
            // Unity, so a WaitForSeconds of 2 wakes after about 20 frames.
            for (; !quit && frames-- > 0; time += 0.1f)
            {
                if (next != null)
                {
                    loadedLevelName = next;
                    next = null;
                    objects.Clear();
                    coroutines.Clear();
                    levels[loadedLevelName]();
                    objects.ForEach(o => o.SendMessage("Start"));
                }
                objects.ForEach(o => o.SendMessage("Update"));
                foreach (var c in coroutines.ToArray())
                    if (c.wake < time && coroutines.Remove(c)) Resume(c.routine);
                foreach (var t in objects.SelectMany(o => o.components).OfType<GUIText>())
                    if (t.text != t.shown) Console.WriteLine(t.shown = t.text);
            }
            return quit;
        }
    }
}
