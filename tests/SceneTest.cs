using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with nothing saved, and reads what the game logs.
/// </summary>
public abstract class SceneTest : IDisposable
{
    TextWriter console = Console.Out;
    protected StringWriter log = new StringWriter();

    protected SceneTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.instance = new GameManager();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
