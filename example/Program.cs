/*
 * Reads commands from standard input, one per line, and turns each into input and fixed 1/30 s
 * frames on the engine, so the game's scripts run as they would on a device. Main registers the
 * scenes before it loads one, then runs a frame so the first scene's Start methods have run before
 * any command. Touches and keys are queued and take effect in the frame that follows. Click calls
 * a component's method by reflection, and show prints the active objects. Each command finishes
 * its frames before the next line is read.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: loads the scene named by the first argument (the Menu when none is given) and plays the game's scenes from commands read one a
/// line from standard input, printing what the game prints and what `show` asks for.
/// </summary>
public static class Program
{
    public const float FrameTime = 1 / 30f;

    public static void Main(string[] args)
    {
        // Makes "wait 1.5" parse and Show print decimals with a point, whatever the machine's
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(args.FirstOrDefault() ?? "Menu");
        Engine.Frame(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>One command line.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line gives no words and is skipped; a command whose arguments fail its guard,
        // such as "wait x", falls to the default message.
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            // Only the first two dot-separated parts count: in a.b.c the c is ignored.
            case "click" when words.Length == 2 && words[1].Contains('.'):
                Click(words[1].Split('.')[0], words[1].Split('.')[1]);
                break;
            case "tap" when words.Length == 2 && Side(words[1]) is Vector2 tap:
                Touch(TouchPhase.Began, tap);
                Touch(TouchPhase.Ended, tap);
                break;
            // "hold left 1" runs 32 frames: one Began, Frames(1) = 30 Moved, then one Ended.
            case "hold" when words.Length == 3 && Side(words[1]) is Vector2 hold && float.TryParse(words[2], out float held):
                Touch(TouchPhase.Began, hold);
                for (int i = 0; i < Frames(held); i++)
                    Touch(TouchPhase.Moved, hold);
                Touch(TouchPhase.Ended, hold);
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                Engine.KeyDown(KeyCode.Escape);
                Engine.Frame(FrameTime);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                for (int i = 0; i < Frames(seconds); i++)
                    Engine.Frame(FrameTime);
                break;
            case "video" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                vunglead.VungleAndroid.videoAvailable = words[1] == "on";
                break;
            case "seed" when words.Length == 2 && int.TryParse(words[1], out int seed):
                UnityEngine.Random.InitState(seed);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(' ', words) + " (click, tap, hold, key, wait, video, seed, show)");
                break;
        }
    }

    /// <summary>
    /// Rounds to the nearest frame: 1.5 s gives 45 frames and 0.01 s gives none, while a negative
    /// time gives a count below zero, so the loops run no frame.
    /// </summary>
    static int Frames(float seconds) => (int)Math.Round(seconds / FrameTime);

    /// <summary>A point on that half of the screen, below its top quarter.</summary>
    static Vector2? Side(string side) => side == "left" ? new Vector2(Screen.width / 4, Screen.height / 2)
        : side == "right" ? new Vector2(Screen.width * 3 / 4, Screen.height / 2) : null;

    static void Touch(TouchPhase phase, Vector2 position)
    {
        Engine.Touch(phase, position);
        Engine.Frame(FrameTime);
    }

    /// <summary>Calls a public method on the scene's component, as a UI button's On Click would, in a frame.</summary>
    static void Click(string className, string methodName)
    {
        // The class is looked up by its full name in the game's assembly, so a class inside a
        // namespace needs that namespace in the name.
        Type type = typeof(MenuManager).Assembly.GetType(className);
        // Only a public instance overload with no parameters matches.
        MethodInfo method = type?.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        object target = type == null ? null : typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
        // Reports the first thing missing, in the order class, method, object; nothing is invoked
        // unless all three are found.
        if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
            Console.WriteLine($"no class {className} in the game");
        else if (method == null)
            Console.WriteLine($"no public method {methodName}() in {className}");
        else if (target == null)
            Console.WriteLine($"no {className} in scene {Engine.SceneName}");
        else
        {
            // The click's frame, and the new scene's first frame (its Start) when it loads one.
            method.Invoke(target, null);
            Engine.Frame(FrameTime);
            // An object destroyed during that frame also leaves the list, so it gets the extra
            // frame too.
            if (!Engine.Objects.Contains(((Component)target).gameObject))
                Engine.Frame(FrameTime);
        }
    }

    static void Show()
    {
        Console.WriteLine($"scene {Engine.SceneName}, time scale {Time.timeScale:0.##}");
        var active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        foreach (GameObject obj in active.Where(o => !o.name.EndsWith("(Clone)")))
        {
            string line = obj.name;
            // A disabled Text adds nothing; newlines are escaped so each object stays on one
            // output line.
            if (obj.GetComponent<Text>() is Text text && text.enabled)
                line += " \"" + text.text.Replace("\n", "\\n") + "\"";
            if (obj.GetComponent<Image>() is Image image)
                line += $" fill {image.fillAmount:0.###}";
            if (obj.tag == "Car")
                line += " at " + obj.transform.position;
            Console.WriteLine(line);
        }
        // Spawned copies print after the rest, sorted by z, so one behind the car at z -5 comes
        // before one ahead at z 300.
        foreach (GameObject clone in active.Where(o => o.name.EndsWith("(Clone)")).OrderBy(o => o.transform.position.z))
            Console.WriteLine(clone.name + " at " + clone.transform.position);
    }
}
