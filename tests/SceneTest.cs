using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene on the engine stand-in.
/// </summary>
public abstract class SceneTest
{
    protected int calls;

    protected SceneTest()
    {
        Host.Reset();
    }

    /// <summary>
    /// Places a tutorial step as the tutorial does and lets it start.
    /// </summary>
    protected T Place<T>() where T : TutorialTaskBase, new()
    {
        T task = Host.Create<T>("TutorialStep", t => t.callBack = () => calls++);
        Host.Step();
        return task;
    }

    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
