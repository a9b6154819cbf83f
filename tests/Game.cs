using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the example, driven by its typed commands, with what it prints kept.</summary>
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        Host.Start();
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Runs the commands and gives back what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
            Host.Run(command);
        return output.ToString().Substring(start);
    }

    protected string Show() => Run("show");

    /// <summary>Opens the main menu again, as the next launch finds it with the preferences set since.</summary>
    protected string Relaunch()
    {
        SceneManager.LoadScene(0);
        return Run("wait 0.02");
    }

    /// <summary>Opens World from the menu as a player who has played before, or rapid death with "Rapid".</summary>
    protected void ToWorld(string mode = "Play")
    {
        PlayerPrefs.SetInt("FIRST TIME", 1);
        Relaunch();
        Run("press " + mode, "wait 3.1");
    }

    /// <summary>Waits until the player faces right with no planet ahead, then taps: a leap that meets nothing.</summary>
    protected void Miss()
    {
        for (int i = 0; i < 500 && !Clear(); i++)
            Run("wait 0.02");
        Run("tap");
    }

    static bool Clear()
    {
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        if (!player.parent)
            return false;
        Vector3 d = (player.position - player.parent.position).normalized;
        return d.x > 0.97f && GameObject.FindGameObjectsWithTag("PLANET").All(p =>
        {
            Vector3 to = p.transform.position - player.position;
            return to.x * d.x + to.y * d.y < 0 || Math.Abs(to.x * d.y - to.y * d.x) > 3;
        });
    }
}
