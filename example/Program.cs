// The scene host: does the engine's part. It loads the scene, runs its first frame, then reads
// typed commands from standard input until quit, the game's own quit, or the end of input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        GameScene.Load();
        Engine.Step();
        string line;
        // The loop ends once Application.Quit has set HasQuit, from the quit command or the game's
        // own exit, or when ReadLine returns null at the end of input; HasQuit is tested first, so
        // no line is read after a quit.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            // Splits once at the first space, so "gui Log In" gives the command gui and the
            // argument "Log In".
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "":
                        break;
                    case "tap":
                        if (!Engine.Tap(argument))
                            Console.WriteLine("No active object named " + argument);
                        break;
                    case "key":
                        // An unknown key name throws ArgumentException, which the catch below
                        // turns into a printed message.
                        Engine.PressKey(Enum.Parse<KeyCode>(argument));
                        break;
                    case "gui":
                        Engine.ClickGui(argument);
                        break;
                    case "wait":
                        // Parsed with the invariant culture, so "0.5" reads as half a second
                        // whatever the machine's locale; text that is not a number throws
                        // FormatException.
                        Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                        break;
                    case "show":
                        foreach (GameObject root in Engine.Roots)
                            Show(root, 0);
                        break;
                    case "quit":
                        Application.Quit();
                        break;
                    default:
                        Console.WriteLine("Commands: tap NAME, key Escape, gui LABEL, wait SECONDS, show, quit");
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine(e.Message);
            }
        }
        // The end of input closes the game as a player would: a normal quit, which writes the prefs.
        if (!Engine.HasQuit)
            Application.Quit();
    }

    private static void Show(GameObject gameObject, int depth)
    {
        // An inactive object is skipped with its whole subtree, so hidden canvases do not show.
        if (!gameObject.activeInHierarchy)
            return;
        // Two spaces of indent per level of depth.
        string line = new string(' ', 2 * depth) + gameObject.name;
        Text text = gameObject.GetComponent<Text>();
        if (text != null)
            line += " \"" + text.text + "\"";
        AudioSource audio = gameObject.GetComponent<AudioSource>();
        if (audio != null && audio.isPlaying)
            line += " [playing, volume " + audio.volume.ToString(CultureInfo.InvariantCulture) + "]";
        RawImage image = gameObject.GetComponent<RawImage>();
        if (image != null && image.texture != null)
            line += $" [picture {image.texture.width}x{image.texture.height}]";
        Console.WriteLine(line);
        for (int i = 0; i < gameObject.transform.childCount; i++)
            Show(gameObject.transform.GetChild(i).gameObject, depth + 1);
    }
}
