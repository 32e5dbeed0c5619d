using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program afresh through the example's host and drives it with its commands.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Host.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands)
            Host.Run(command);
        return output.ToString().Substring(from);
    }

    protected static string Scene => Application.loadedLevelName;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static Vector3 At(string name) => Host.Find(name).transform.position;
    protected static bool Exists(string name) => Engine.objects.Exists(o => o.name == name);

    /// <summary>Level n with gun 1, as the weapon screen's Play leaves it.</summary>
    protected void Level(int n)
    {
        PlayerPrefs.SetInt(MyEnums.LEVEL_SELECTED, n);
        PlayerPrefs.SetInt(MyEnums.GUN_ID, 1);
        Run("load Level" + n, "wait 0.02");
    }

    /// <summary>Shoots the target straight ahead once and waits for its body to go.</summary>
    protected void KillAhead() => Run("touch shootBTN", "wait 5.5");
}
