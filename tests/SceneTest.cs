using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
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

    // Drags as the event system would: begins at from, moves to to and ends there.
    protected static void drag<T>(T handler, Vector2 from, Vector2 to) where T : IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        handler.OnBeginDrag(new PointerEventData { position = from });
        handler.OnDrag(new PointerEventData { position = to });
        handler.OnEndDrag(new PointerEventData { position = to });
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
