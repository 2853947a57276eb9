using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean scene, with no saved values and the game's static flags cleared.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        PauseMenuScript.isGamePaused = false;
        RotationScript.SpeedUp = false;
        RotationScript.SpeedLow = false;
        UnitySampleAssets.Effects.scriptcrash.slowTimeMode = false;
    }

    protected static bool[] Shown(params GameObject[] objects)
    {
        return objects.Select(o => o.activeSelf).ToArray();
    }

    /// <summary>Which of the first count objects are shown: the indices given.</summary>
    protected static bool[] Only(int count, params int[] shown)
    {
        return Enumerable.Range(0, count).Select(shown.Contains).ToArray();
    }

    /// <summary>What the action writes to the console.</summary>
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
