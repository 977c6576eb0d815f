// The game's start: does the host's part that the Unity editor and player would do. It builds the
// scenes (Scenes.cs), wires the buttons and plays the player's keys and mouse from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// The usage text, printed for an unknown word or wrong arguments, and by drop when it finds no
    /// box with a collider or no GameController.
    /// </summary>
    const string Commands = "commands: key K | move X Y N | wait S | click NAME | drag NAME | drop TAG | show";

    public static void Main(string[] args)
    {
        // The first argument is the scene's build index and the second is an optional rounds file.
        // int.Parse throws on a first argument that is not a whole number.
        Start(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? args[1] : null);
        string line;
        // The loop ends at the end of input, or after a frame in which Application.Quit sets
        // Host.quit.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            // Commands that print nothing, such as move, add no blank line.
            if (output.Length > 0)
                Console.WriteLine(output);
        }
    }

    // Loads the question data (example/rounds.json unless a file is given) and starts the engine.
    public static void Start(int scene = 0, string roundsFile = null)
    {
        string json = File.ReadAllText(roundsFile ?? Path.Combine(AppContext.BaseDirectory, "rounds.json"));
        // IncludeFields is needed because Rounds stores its data in public fields, which
        // System.Text.Json skips by default.
        Scenes.rounds = JsonSerializer.Deserialize<Rounds>(json, new JsonSerializerOptions { IncludeFields = true });
        Host.Start(Scenes.Build, scene);
    }

    // Runs one command and the frames it takes; returns what it prints.
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        // Each word after the first becomes a float, or NaN if it is not a number, so the guards
        // below can reject bad input. Invariant culture makes "0.5" parse the same in every
        // locale.
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        switch (words.FirstOrDefault())
        {
            // Host clears keys at the end of each frame, so the key counts as pressed for exactly
            // the one frame run here.
            case "key" when words.Length == 2:
                Host.Press(words[1]);
                return Frames(1);
            // For example, "move 1 0 30" holds Horizontal at 1 for 30 frames, then zeroes both
            // axes so movement stops. A fractional count is truncated by the cast.
            case "move" when numbers.Length == 3 && !numbers.Any(float.IsNaN):
                Host.Hold("Horizontal", numbers[0]);
                Host.Hold("Vertical", numbers[1]);
                Frames((int)numbers[2]);
                Host.Hold("Horizontal", 0);
                Host.Hold("Vertical", 0);
                return "";
            case "wait" when numbers.Length == 1 && !float.IsNaN(numbers[0]):
                // Seconds become frames at 60 per second, which matches the stub's Time.deltaTime;
                // "wait 0.5" runs 30 frames.
                return Frames((int)Math.Round(numbers[0] * 60));
            // rest is all the words after the first, so names with spaces such as "Red Box" match
            // the names the buttons are keyed by.
            case "click" when Scenes.buttons.TryGetValue(rest, out var button):
                // A button is refused when it or a parent is inactive, or when its wired condition
                // (such as its panel being open) is false.
                if (!button.target.activeInHierarchy || !button.shown())
                    return rest + " is not shown";
                button.onClick();
                return Frames(1);
            // The steps follow a pointer's order: the mouse is placed over the player's box panel,
            // then drag, drop and end-drag go to the slot in that order.
            case "drag" when Scenes.slots.TryGetValue(rest, out var slot):
                if (!slot.gameObject.activeInHierarchy || !Scenes.slotsShown())
                    return rest + " is not shown";
                var pointer = new PointerEventData(EventSystemChecker.menuEventSystem) { position = Scenes.playerBoxPanel.position };
                Host.mousePosition = pointer.position;
                slot.OnDrag(pointer);
                slot.OnDrop(pointer);
                slot.OnEndDrag(pointer);
                return Frames(1);
            case "drop" when words.Length == 2:
                GameObject box = GameObject.FindGameObjectWithTag(words[1]);
                GameController area = Object.FindObjectOfType<GameController>();
                // Quiz tags its boxes "box0" to "box3", so those are the tags to pass.
                if (box?.GetComponent<Collider>() == null || area == null)
                    return Commands;
                // The box sits on the drop area for one frame, so the trigger pass sees the
                // overlap. It is then put back, and the next frame reports the exit.
                Vector3 home = box.transform.position;
                box.transform.position = area.transform.position;
                Frames(1);
                box.transform.position = home;
                return Frames(1);
            case "show":
                Frames(1);
                return Show();
            default:
                return Commands;
        }
    }

    static string Frames(int count)
    {
        // At least one frame runs even for a count of zero or less, and no further frames run once
        // quit is set.
        for (int i = 0; i < Math.Max(1, count) && !Host.quit; i++)
            Host.Frame();
        return "";
    }

    static string Show()
    {
        // The first line is the active scene's build index.
        var screen = new StringBuilder("scene " + SceneManager.GetActiveScene().buildIndex);
        Show(screen, null, "");
        return screen.ToString();
    }

    // The screen: each active object, under its parent, with its text, images, animator bools
    // and, for a thing in the world, its position.
    static void Show(StringBuilder screen, Transform parent, string indent)
    {
        // Roots come first (parent null), then each object's children, depth first, each level
        // indented two more spaces.
        foreach (GameObject g in Host.Active().Where(g => g.transform.parent == parent))
        {
            var parts = new List<string>();
            foreach (Component c in g.components)
                switch (c)
                {
                    case Text t:
                        parts.Add("\"" + t.text + "\"" + (t.font == null ? "" : " font " + t.font.name + " " + t.color));
                        break;
                    case Image i:
                        parts.Add("image " + (i.sprite?.name ?? "none") + " " + i.color + (i.enabled ? " shown" : " hidden"));
                        break;
                    case Animator a:
                        parts.AddRange(a.bools.Select(b => b.Key + "=" + b.Value));
                        break;
                    case Selectable s:
                        parts.Add("colors " + s.colors.normalColor);
                        break;
                    case EventSystem e:
                        parts.Add("selected " + (e.currentSelectedGameObject?.name ?? "none"));
                        break;
                    // Only cameras and colliders show a position, since they are the objects
                    // placed in the world.
                    case Camera or Collider or Collider2D:
                        parts.Add("at " + g.transform.position);
                        break;
                }
            screen.Append('\n').Append(indent).Append(g.name).Append(parts.Count > 0 ? ": " + string.Join("; ", parts) : "");
            Show(screen, g.transform, indent + "  ");
        }
    }
}

public class Rounds
{
    public RoundData[] town;
    public RoundData[] quiz;
}
