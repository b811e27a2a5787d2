using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh for each test, with no saved prefs, and plays its commands. A test
/// fails if any callback threw.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Host.Reset();
        UnityEngine.Random.InitState(7);
        Program.Begin(output);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public void Dispose()
    {
        Assert.Empty(Host.Exceptions);
    }
}
