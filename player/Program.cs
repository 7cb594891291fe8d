// The player: does the engine's part (loads the scenes, runs the frames) and takes a user's taps
// and typing on standard input, a command a line, each followed by one frame.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds per frame: each acting command is followed by one frame of this length, and wait
    /// runs whole steps of it.
    /// </summary>
    public const float Step = 0.1f;

    public static void Main(string[] args)
    {
        // UTF-8 with no byte-order mark, so the Chinese names print as text and output starts
        // without BOM bytes.
        Console.OutputEncoding = new UTF8Encoding(false);
        Start(args.Length > 0 ? args[0] : "PlayerData");
        string line;
        // Ends at end of input or once HasQuit is set; Guard logs whatever a command throws, such
        // as a bad number, and reading goes on.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Engine.Guard(() => Run(line));
        }
    }

    /// <summary>Starts the game with that folder as its data folder, at the splash scene.</summary>
    public static void Start(string dataFolder)
    {
        Application.persistentDataPath = Directory.CreateDirectory(dataFolder).FullName;
        Engine.RegisterScene(0, Scenes.Splash);
        Engine.RegisterScene(1, Scenes.RiLi);
        Engine.LoadScene(0);
        // One frame at once, so the splash scripts run Start before the first command.
        Engine.Frame(Step);
    }

    public static void Run(string line)
    {
        // At most three words, with the rest kept whole: type LabelName a b sets the field to "a
        // b".
        string[] word = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = word.Length > 0 ? word[0] : "";
        GameObject target = null;
        if (new[] { "tap", "type", "pick", "check" }.Contains(verb))
        {
            // tap NAME N takes the N-th active match counting from 0, parents before children;
            // past the last match ElementAtOrDefault gives null, which is reported like an unknown
            // name.
            target = word.Length < 2 ? null : Engine.Scene().Where(go => go.name == word[1]).ElementAtOrDefault(verb == "tap" && word.Length > 2 ? int.Parse(word[2]) : 0);
            if (target == null)
            {
                Console.WriteLine("no such active object: " + line);
                return;
            }
        }
        switch (verb)
        {
            case "tap":
                Engine.Guard(target.GetComponent<Button>().onClick.Invoke);
                break;
            case "type":
                target.GetComponent<InputField>().text = word.Length > 2 ? word[2] : "";
                break;
            case "pick":
                target.GetComponent<Dropdown>().value = int.Parse(word[2]);
                break;
            case "check":
                target.GetComponent<Toggle>().isOn = word[2] == "on";
                break;
            case "key":
                // The key counts as down for the next frame only, which clears it after Update.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
                break;
            case "wait":
                // Frames run while more than half a step remains, rounding to the nearest step:
                // wait 1 gives 10 frames, wait 0.04 none, and the usual frame follows.
                for (double t = double.Parse(word[1]); t > Step / 2 && !Engine.HasQuit; t -= Step)
                {
                    Engine.Frame(Step);
                }
                break;
            case "show":
                Show();
                break;
            case "":
                return;
            default:
                Console.WriteLine("commands: tap NAME [N], type NAME TEXT, pick NAME N, check NAME on|off, key Escape, wait SECONDS, show");
                return;
        }
        if (!Engine.HasQuit)
        {
            Engine.Frame(Step);
        }
    }

    /// <summary>Prints each active object by depth, with its text, colours and value.</summary>
    public static void Show()
    {
        foreach (GameObject go in Engine.Scene())
        {
            var line = new StringBuilder();
            for (Transform p = go.transform.parent; p != null; p = p.parent)
            {
                line.Append("  ");
            }
            line.Append(go.name);
            // A missing component is null and fails every type test below, so a line lists only
            // what the object has, in this order.
            foreach (Component c in new Component[] { go.GetComponent<Image>(), go.GetComponent<Text>(), go.GetComponent<InputField>(), go.GetComponent<Dropdown>(), go.GetComponent<Toggle>() })
            {
                if (c is Image)
                    line.Append(" [" + Colour(((Image)c).color) + "]");
                if (c is Text)
                    line.Append(" \"" + ((Text)c).text.Replace("\r\n", " ") + "\" " + Colour(((Text)c).color));
                if (c is InputField)
                    line.Append(" [input \"" + ((InputField)c).text + "\"]");
                if (c is Dropdown)
                    line.Append(" [dropdown " + ((Dropdown)c).value + "]");
                if (c is Toggle)
                    line.Append(((Toggle)c).isOn ? " [on]" : " [off]");
            }
            Console.WriteLine(line);
        }
    }

    static string Colour(Color c)
    {
        string[] names = { "black", "red", "yellow", "blue", "green" };
        Color[] colours = { Color.black, Color.red, Color.yellow, Color.blue, Color.green };
        // Only exact field-by-field matches with the five named colours get a name; any other
        // colour prints as RGBA values.
        int i = Array.IndexOf(colours, c);
        return i >= 0 ? names[i] : c.ToString();
    }
}
