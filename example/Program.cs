using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It loads LoadingScene and runs one command a line from
/// standard input, printing what the game logs.
/// </summary>
public static class Program
{
    public const string PrefsFile = "playerprefs.txt";

    static TextWriter output = Console.Out;
    static string lastLog;
    static int repeats;

    public static int Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Host.UsePrefsFile(PrefsFile);
        Begin(Console.Out);
        string line;
        while (!Host.Quitting && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        FlushRepeats();
        return 0;
    }

    // Registers the scenes, loads LoadingScene and plays its first frame.
    public static void Begin(TextWriter writer)
    {
        output = writer;
        Host.Logged -= Print;
        Host.Logged += Print;
        Scenes.Register();
        Host.Start("LoadingScene");
        Host.Frame();
    }

    // Runs one command. Every command but show and wait is followed by one frame.
    public static void Run(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        bool done;
        switch (words[0])
        {
            case "click":
                done = Host.Click(words[1]);
                break;
            case "touch":
                done = Host.Touch(words[1]);
                break;
            case "drag":
                done = Host.Drag(words[1], Number(words[2]), Number(words[3]));
                break;
            case "release":
                done = Host.Release(words[1]);
                break;
            case "slide":
                done = Host.Slide(words[1], Number(words[2]));
                break;
            case "tilt":
                Host.Tilt(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
                done = true;
                break;
            case "wait":
                Host.Frames(int.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "show":
                Show();
                return;
            default:
                Say("unknown command: " + words[0]);
                return;
        }
        if (!done)
        {
            Say("nothing visible answers to " + line);
        }
        Host.Frame();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        Say("scene: " + Host.ActiveScene);
        foreach (Text text in Host.VisibleComponents<Text>())
        {
            if (text.text.Length > 0)
            {
                Say(text.text);
            }
        }
    }

    // Prints a log line; a run of the same line is printed once with its count.
    static void Print(string message)
    {
        if (message == lastLog)
        {
            repeats++;
            return;
        }
        FlushRepeats();
        output.WriteLine(message);
        lastLog = message;
    }

    static void Say(string message)
    {
        FlushRepeats();
        lastLog = null;
        output.WriteLine(message);
    }

    static void FlushRepeats()
    {
        if (repeats > 0)
        {
            output.WriteLine("  (" + (repeats + 1) + " times)");
        }
        repeats = 0;
    }
}
