using UnityEngine;
using Xunit;

// The stand-in and some scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a level as the example does and runs it with the stand-in's Engine.
/// </summary>
static class Play
{
    public static Scene Level(int level)
    {
        Engine.Clear();
        // Set by a time-up in an earlier test and cleared only by the timer's Start.
        CountdownTimer.timeRunsOut = false;
        return Scene.Build(level);
    }

    public static void Wait(float seconds)
    {
        for (int i = Mathf.RoundToInt(seconds / 0.02f); i > 0; i--)
            Engine.Frame(0.02f);
    }

    public static void Press(KeyCode key)
    {
        Engine.SetKey(key, true);
        Engine.Frame(0.02f);
        Engine.SetKey(key, false);
    }

    /// <summary>
    /// P until the stage is reached, letting each stage play out.
    /// </summary>
    public static void ToStage(Scene scene, int stage)
    {
        Wait(3.5f);
        while (scene.quest.questNum < stage)
        {
            Press(KeyCode.P);
            Wait(3.5f);
        }
    }
}
