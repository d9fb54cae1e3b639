using System;
using System.Reflection;
using UnityEngine;

// Starts the game in the engine stand-in as the host does, for the tests that run a job from its start.
static class TestGame
{
    // A new run of the program: the scene is emptied and the singletons read their state from PlayerPrefs again.
    public static void NewRun()
    {
        FrameDriver.Reset();
        Time.timeScale = 1;
        foreach (Type t in typeof(GameStart).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.FieldType == t && !f.IsLiteral && !f.IsInitOnly)
                    f.SetValue(null, null);
            }
        }
    }

    // A first start on a fresh install: PlayerPrefs emptied, the start object put in the first scene and two frames run.
    public static void FirstStart()
    {
        PlayerPrefs.DeleteAll();
        Start();
    }

    public static void Start()
    {
        NewRun();
        new GameObject("GameStart").AddComponent<GameStart>();
        FrameDriver.RunFrames(2);
    }

    // A touch, as the host's tap does it.
    public static void Tap(string path)
    {
        GameObject target = GameObject.Find(path);
        if (target == null)
            throw new InvalidOperationException("no active object at " + path);
        Program.Touch(target);
        FrameDriver.RunFrames(1);
    }
}
