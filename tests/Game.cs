/*
 * Test helpers that rebuild a scene from scratch, fetch its objects and capture console output:
 * Open resets the host, runs an optional setup, registers the scene builders, loads the scene and
 * runs one frame.
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens a scene as the start does: fresh engine, the example's builders, one frame.</summary>
static class Game
{
    public static void Open(string scene, Action before = null)
    {
        Host.Reset();
        // Runs after Reset but before the load, so values it sets are in place for the scene's
        // first frame.
        before?.Invoke();
        Scenes.Register();
        Host.LoadScene(scene);
        Host.Step();
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static string Log(Action action)
    {
        var before = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return log.ToString();
    }
}
