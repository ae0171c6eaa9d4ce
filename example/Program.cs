/*
 * Builds the game scene, advances it by 0.1 seconds, then runs one command per line of standard
 * input until input ends, echoing each line with "> " first. The tap, press, drag and look
 * commands name an object as their second word. An exception from a command prints its inner
 * message when there is one, and the loop goes on.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The example host: builds the game's scene, runs its first frames, then plays the commands read
/// from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.build();
        Host.run(0.1f);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so runs of spaces give no empty words and an all-space
            // line is skipped without an echo.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }
        Host.quit();
    }

    static void run(string[] words)
    {
        if (words[0] == "wait" && words.Length == 2)
        {
            // Seconds use the invariant culture, so "0.5" parses the same in every locale.
            Host.run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        GameObject go = words.Length > 1 ? Player.find(words[1]) : null;
        // A second word that matches no object stops any command here, even one with an unknown
        // verb or the wrong word count.
        if (words.Length > 1 && !go)
        {
            Console.WriteLine("no object named " + words[1]);
            return;
        }
        if (words[0] == "tap" && words.Length == 2)
        {
            Player.tap(go);
        }
        else if (words[0] == "press" && words.Length >= 3)
        {
            // "" is the empty text.
            object result = Player.press(go, words[2], Array.ConvertAll(words[3..], w => w == "\"\"" ? "" : w));
            if (result != null) Console.WriteLine("= " + result);
        }
        else if (words[0] == "drag" && words.Length == 4)
        {
            Player.drag(go, float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "look" && words.Length == 2)
        {
            foreach (string l in Player.look(go)) Console.WriteLine(l);
        }
        else
        {
            Console.WriteLine("unknown command: " + string.Join(" ", words));
        }
    }
}
