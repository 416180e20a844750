// The typed commands: each does what the player's input would, in the open scene.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Splitting with RemoveEmptyEntries lets repeated spaces through, and a blank line does
    /// nothing. A missing argument makes an index past the end throw IndexOutOfRangeException, and
    /// a bad number or bool throws FormatException; either one prints the whole line after "cannot
    /// read" and skips the command. Any other exception is not caught here.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            Do(words);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>
    /// Dispatches on the first word. Each case reads its arguments by fixed position, so "move
    /// Truck 1 2" fails on words[4] and is reported by Run.
    /// </summary>
    static void Do(string[] words)
    {
        switch (words[0])
        {
            case "click":
                // The part before the dot names both the object and the script type, since Scenes
                // puts each script on an object named after its class. "click StageComplete.Next"
                // finds object StageComplete and its StageComplete script, then checks for a
                // public method Next. "click StageComplete" or "a.b.c" fails the two-part check
                // and prints unknown.
                var name = words[1].Split('.');
                var holder = Find(name[0]);
                if (holder == null) return;
                var script = holder.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == name[0]);
                if (script == null || name.Length != 2 || script.GetType().GetMethod(name[1]) == null)
                {
                    Console.WriteLine("unknown: " + words[1]);
                    return;
                }
                // Any words after the method name are joined back with single spaces into one
                // string argument; with none, the argument is null.
                Player.Call(script, name[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                Player.EndFrame();
                return;
            case "key":
                // Enum.TryParse is case-sensitive here, so "escape" fails where "Escape" succeeds.
                // A numeric word also parses to the KeyCode with that value.
                if (Enum.TryParse<KeyCode>(words[1], out var key)) Player.Key(key);
                else Console.WriteLine("unknown key: " + words[1]);
                return;
            case "wait":
                // Seconds become whole frames: with a FrameLength of 0.02, "wait 1" runs 50 frames
                // and "wait 0.005" rounds to 0 and runs none. A negative wait also runs none. The
                // loop stops early once Player.Quit is set.
                for (int i = (int)Math.Round(Number(words[1]) / Player.FrameLength); i > 0 && !Player.Quit; i--)
                    Player.Frame();
                return;
            case "enter":
                var target = Find(words[1]);
                if (target == null) return;
                // The entering object is named and tagged with the third word, which is what
                // StageComplete.OnTriggerEnter compares. For example, "enter StageComplete
                // Completer1" triggers its Completer1 branch. It is removed from Player.Objects,
                // so Find and show do not list it, and a Collider is added to it to pass as the
                // argument.
                var other = new GameObject(words[2]) { tag = words[2] };
                Player.Objects.Remove(other);
                Player.Send(target, "OnTriggerEnter", other.AddComponent<Collider>());
                Player.EndFrame();
                return;
            case "press":
                target = Find(words[1]);
                // bool.Parse takes "true" or "false" in any letter case. Any other word throws
                // FormatException, which Run reports.
                if (target != null) Player.Send(target, "OnPress", bool.Parse(words[2]));
                return;
            case "move":
                target = Find(words[1]);
                if (target == null) return;
                // Coordinates are world units read with the invariant culture. The optional sixth
                // word sets only the yaw in degrees and zeroes pitch and roll.
                target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                if (words.Length > 5) target.transform.eulerAngles = new Vector3(0, Number(words[5]), 0);
                return;
            case "show":
                // With no name, the whole scene is printed. With a name that Find cannot match,
                // only Find's "unknown object" line is printed.
                if (words.Length == 1) ShowScene();
                else if (Find(words[1]) is GameObject shown) ShowObject(shown);
                return;
            case "load":
                // A non-integer word throws FormatException, caught by Run. A number with no
                // registered scene prints a message and leaves the current scene loaded.
                int scene = int.Parse(words[1]);
                if (Player.Scenes.ContainsKey(scene)) Player.Load(scene);
                else Console.WriteLine("unknown scene: " + words[1]);
                return;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                return;
        }
    }

    /// <summary>
    /// Matches the exact name and returns the first object in Player.Objects order, so of two
    /// objects with the same name only the earlier one is reachable. It prints the miss itself, so
    /// callers only need to return on null.
    /// </summary>
    static GameObject Find(string name)
    {
        var found = Player.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) Console.WriteLine("unknown object: " + name);
        return found;
    }

    /// <summary>
    /// The invariant culture makes "1.5" read as one and a half whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void ShowScene()
    {
        Console.WriteLine("scene " + Player.Scene + ", time scale " + Time.timeScale);
        Console.WriteLine("active: " + string.Join(", ", Player.Objects.Where(o => o.activeSelf).Select(o => o.name)));
        // Lists Player.Drawn in order, separated by bars.
        Console.WriteLine("drawn: " + string.Join(" | ", Player.Drawn));
    }

    /// <summary>
    /// Prints every component except the Transform, whose values are already on the first line. It
    /// lists public instance and static fields, so shared static state such as
    /// StageComplete.CheckStage shows up too. Behaviours also show whether they are enabled.
    /// </summary>
    static void ShowObject(GameObject o)
    {
        Console.WriteLine(o.name + ": " + (o.activeSelf ? "active" : "inactive") + ", position " + o.transform.position + ", rotation " + o.transform.eulerAngles);
        foreach (var c in o.GetComponents<Component>().Where(c => c is not Transform))
        {
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b ? (b.enabled ? " (enabled)" : " (disabled)") : "")
                + ": " + string.Join(", ", fields.Select(f => f.Name + " " + Text(f.GetValue(c)))));
        }
    }

    /// <summary>
    /// Objects and components print as their object's name, so references stay short. Collections
    /// print element by element through this same method. Strings are excluded from that case
    /// because a string is itself an IEnumerable of chars.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        GameObject g => g.name,
        Component c => c.gameObject.name,
        IEnumerable items and not string => "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]",
        _ => value.ToString(),
    };
}
