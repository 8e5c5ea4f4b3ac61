// The start: does the host's part, building each level's objects in code, and runs the engine from "Intro".
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Levels();
        Application.Run("Intro");
    }

    public static void Levels()
    {
        foreach (var name in new[] { "Intro", "SceneX", "Game" })
            Application.levels[name] = () =>
            {
                var o = new GameObject();
                var text = o.AddComponent<GUIText>();
                o.AddComponent<baKno>().thetext = text;
                o.AddComponent<Appstore>().IntelObject = text;
                if (name == "Intro") o.AddComponent<Intro>().IntelObject = text;
            };
    }
}
