using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the host does: through the start and the engine's frame entry.
static class Game
{
    public const float Step = 1 / 60f;
    public static StringWriter Log;

    // A fresh engine, an empty data folder, the start run and the scene loaded.
    public static void Start(string scene)
    {
        Engine.Reset();
        string data = Path.Combine(Path.GetTempPath(), "ixnora-tests");
        if (Directory.Exists(data))
            Directory.Delete(data, true);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
        Log = new StringWriter();
        Console.SetError(Log);
        Engine.Boot(typeof(Globals).Assembly);
        SceneManager.LoadScene(scene);
        Engine.Frame(Step);
        Engine.Frame(Step);
    }

    public static Globals G { get { return Globals.instanace; } }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Step); frames > 0; frames--)
            Engine.Frame(Step);
    }

    // Runs frames until the condition holds; false if it did not within the time.
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Step); frames > 0; frames--)
        {
            if (condition())
                return true;
            Engine.Frame(Step);
        }
        return condition();
    }

    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Engine.Frame(Step);
    }

    public static void Touch(float x, float y, TouchPhase phase)
    {
        Engine.Touch(new Vector2(x, y), phase);
        Engine.Frame(Step);
    }

    // What a button does: the method on the active component of the script, then a frame.
    public static void Click<T>(Action<T> press) where T : Component
    {
        press(Find<T>());
        Engine.Frame(Step);
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectsOfType(typeof(T)).Cast<T>().FirstOrDefault();
    }

    public static GameObject Named(string name) { return GameObject.Find(name); }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static bool Exceptions { get { return Log.ToString().Contains("Exception"); } }
}
