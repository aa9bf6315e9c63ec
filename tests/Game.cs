using System;
using System.IO;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run of the host and types its commands as a user would.
/// </summary>
public abstract class Game
{
    protected Game() => Program.Start();

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected static string Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var command in commands)
        {
            Program.Command(command);
        }
        return output.ToString();
    }
}
