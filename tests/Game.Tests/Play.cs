using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does: a scene, then commands; the screen is kept to read.</summary>
static class Play
{
    static StringWriter screen;

    public static void Start(string scene)
    {
        Scenes.Register();
        screen = new StringWriter();
        Engine.Screen = screen;
        Engine.Log = TextWriter.Null;
        Engine.Start(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    public static string Screen { get { return screen.ToString(); } }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static GameObject Find(string name) { return GameObject.Find(name); }
}
