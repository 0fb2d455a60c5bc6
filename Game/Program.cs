using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: loads the scene named on the command line (the splash by default) and runs the
/// commands read from stdin, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Start(args.Length > 0 ? args[0] : "Mirerel");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>A key name (one frame with it down), click NAME (one frame) or wait S (S seconds).</summary>
    public static void Run(string command)
    {
        command = command.Trim();
        if (command.Length == 0) return;
        if (command.StartsWith("click "))
        {
            Engine.Step(null, command.Substring(6).Trim());
        }
        else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !Engine.QuitRequested; i--)
                Engine.Step();
        }
        else if (Input.Keys.ContainsKey(command))
        {
            Engine.Step(new[] { command });
        }
        else
        {
            Engine.Screen.WriteLine("unknown command: " + command);
        }
    }
}
