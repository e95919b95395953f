using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example as the typed commands do: each test starts from a quit host with cleared
/// PlayerPrefs and a fixed Random seed, and reads back what the commands printed.
/// </summary>
public abstract class Harness
{
    protected Harness()
    {
        Game.Boot(1);
    }

    /// <summary>Loads a scene, then runs the commands and returns what they printed; fails on any error printed.</summary>
    protected static string Play(string scene, params string[] commands)
    {
        var writer = new StringWriter();
        var old = Console.Out;
        Console.SetOut(writer);
        try
        {
            if (scene != null)
                Game.Start(scene);
            foreach (var command in commands)
                Game.Execute(command);
        }
        finally
        {
            Console.SetOut(old);
        }
        var output = writer.ToString();
        Assert.False(output.Contains("error:") || output.Contains("ERROR:"), output);
        return output;
    }

    protected static string Run(params string[] commands)
    {
        return Play(null, commands);
    }

    protected static T Get<T>(string name) where T : Component
    {
        var go = GameObject.Find(name);
        Assert.True(go != null, name + " is not active");
        return go.GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
