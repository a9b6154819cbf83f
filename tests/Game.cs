using System;
using System.IO;
using UnityEngine;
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
}
