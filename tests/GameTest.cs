using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh (engine state, saved values) and drives it with the
/// host's typed lines; what the program prints is kept in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        Host.Boot();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Execute(line);
        }
    }

    /// <summary>
    /// From the home screen through the level map into the given level.
    /// </summary>
    protected static void StartLevel(int level)
    {
        Run("tap Play", "tap Level" + level);
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static float X(string name)
    {
        return Find(name).transform.position.x;
    }

    protected static float Y(string name)
    {
        return Find(name).transform.position.y;
    }

    protected static T Get<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }
}
