// The host's part of starting the client, which the Unity player does on a device: it loads the client's
// assembly, opens the first scene ("Boot", whose root carries the Boot component, see Resources/Views.txt)
// and runs the player loop. Commands come on standard input, one a line:
//     screen              print the visible texts, input fields and buttons by hierarchy path
//     click PATH          click the button (or toggle) at PATH (the rest of the line, spaces and all)
//     type PATH TEXT      type TEXT into the input field at PATH
//     hold PATH SECONDS   press at PATH, run the player loop for SECONDS of game time, release
//     wait SECONDS        run the player loop for SECONDS of game time
//     quit                end
// Game time runs only in "wait" and "hold", so what a command started shows after the next wait.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

internal static class Start
{
    private static int Main()
    {
        Assembly.Load("Program");
        SceneManager.LoadScene("Boot");
        PlayerLoop.RunFrames(1);

        string line;
        while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            try
            {
                switch (words[0])
                {
                    case "screen":
                        Console.Write(ScreenText.Dump());
                        break;
                    case "click":
                        ScreenText.Click(line.Trim().Substring(words[0].Length).Trim());
                        break;
                    case "hold":
                        string held = line.Trim().Substring(words[0].Length).Trim();
                        float seconds = float.Parse(held.Substring(held.LastIndexOf(' ') + 1), System.Globalization.CultureInfo.InvariantCulture);
                        ScreenText.Hold(held.Substring(0, held.LastIndexOf(' ') + 1), () => PlayerLoop.RunFor(seconds));
                        break;
                    case "type":
                        ScreenText.Type(words[1], words.Length > 2 ? words[2] : "");
                        break;
                    case "wait":
                        PlayerLoop.RunFor(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("unknown command: " + words[0]);
                        break;
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
        }
        return 0;
    }
}
