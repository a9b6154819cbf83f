using System;

/// <summary>Starts the game at scene 0 and reads one command a line until quit or the end of input.</summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Host.Run(line);
    }
}
