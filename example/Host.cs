using System;
using System.Globalization;
/// <summary>
/// Does Unity's part for ImitationExperiment over the stand-ins in stubs/: builds the scene, calls
/// Start once, then runs frames (Update, then OnGUI) for each line typed on standard input, and
/// shows what was drawn and played.
/// </summary>
public class Host
{
    /// <summary>
    /// Each frame advances time by this much, so seconds become frames at 30 per second: "wait 5"
    /// is 5 / (1/30) = 150 frames.
    /// </summary>
    public const float frameTime = 1f / 30f;
    public readonly ImitationExperiment experiment = new ImitationExperiment();
    /// <summary>
    /// Passed in as volumeTransform and kept here so Main and the tests can read the position the
    /// experiment moves.
    /// </summary>
    public readonly UnityEngine.Transform slider = new UnityEngine.Transform();

    public Host()
    {
        // Set before Start and before any OnGUI, so label and button positions are computed from a
        // 1024 by 768 screen.
        UnityEngine.Screen.width = 1024;
        UnityEngine.Screen.height = 768;
        // The played list is static and outlives earlier Hosts, so each new Host starts with no
        // recorded plays.
        UnityEngine.AudioSource.played.Clear();
        this.experiment.titleStyle = new UnityEngine.GUIStyle();
        this.experiment.messageStyle = new UnityEngine.GUIStyle();
        this.experiment.hintStyle = new UnityEngine.GUIStyle();
        this.experiment.btnTexture = new UnityEngine.Texture();
        this.experiment.titleRelativeX = 1.25f;
        this.experiment.titleRelativeY = 12;
        this.experiment.title2RelativeX = 2.56f;
        this.experiment.title2RelativeY = 3.84f;
        this.experiment.title3RelativeX = 8;
        this.experiment.title3RelativeY = 8;
        this.experiment.title4RelativeX = 8;
        this.experiment.title4RelativeY = 1.6f;
        this.experiment.volumeTransform = this.slider;
        // Six clips, in order; the tests expect level 2 to play the last three, indices 3 to 5.
        string[] names = { "gato 1", "gato 2", "gato 3", "perro 1", "perro 2", "perro 3" };
        this.experiment.sounds = new UnityEngine.GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            UnityEngine.AudioSource source = new UnityEngine.AudioSource();
            source.clip = new UnityEngine.AudioClip();
            source.clip.name = names[i];
            this.experiment.sounds[i] = new UnityEngine.GameObject();
            this.experiment.sounds[i].audio = source;
        }
        // Called last, once every field above is filled.
        this.experiment.Start();
    }

    public void Frame(UnityEngine.KeyCode? keyDown, string keyHeld, (float x, float y)? click)
    {
        UnityEngine.Input.keyDown = keyDown;
        UnityEngine.Input.keyHeld = keyHeld;
        // The click lasts one frame, because the next Frame call overwrites it, usually with null.
        UnityEngine.GUI.click = click;
        UnityEngine.Time.deltaTime = Host.frameTime;
        // Only the draw lists are cleared, so they hold just the last frame's OnGUI output, while
        // AudioSource.played keeps growing until someone clears it.
        UnityEngine.GUI.labels.Clear();
        UnityEngine.GUI.buttons.Clear();
        this.experiment.Update();
        this.experiment.OnGUI();
    }

    /// <summary>
    /// c, r, g: that key down for one frame; up S, down S: that arrow held for S seconds; wait S:
    /// S seconds with nothing pressed; click X Y: a click at that point for one frame; any other
    /// line: one frame with nothing pressed.
    /// </summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = (words.Length > 0) ? words[0] : "";
        float first = 0;
        float second = 0;
        // Short-circuit keeps the parse of a third word optional: with two words, second stays 0.
        // Anything unparsable makes numbers false.
        bool numbers = (words.Length > 1)
            && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out first)
            && ((words.Length == 2) || float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out second));
        // Computed for every command but used only by the hold and wait branch. A zero or negative
        // S gives no frames at all, so nothing runs.
        int frames = (int)Math.Round(first / Host.frameTime);
        if ((command == "c") || (command == "r") || (command == "g"))
        {
            // Only lowercase c, r and g reach this branch, and uppercasing them matches the
            // KeyCode member names.
            this.Frame(Enum.Parse<UnityEngine.KeyCode>(command.ToUpperInvariant()), null, null);
        }
        else if (((command == "up") || (command == "down") || (command == "wait")) && numbers && (words.Length == 2))
        {
            for (int i = 0; i < frames; i++)
            {
                // The command word itself becomes the held key name that Input.GetKey compares
                // against. Wait holds nothing.
                this.Frame(null, (command == "wait") ? null : command, null);
            }
        }
        else if ((command == "click") && numbers && (words.Length == 3))
        {
            this.Frame(null, null, (first, second));
        }
        else
        {
            // Unknown or malformed commands, including an empty line, still advance exactly one
            // idle frame.
            this.Frame(null, null, null);
        }
    }

    public static void Main()
    {
        Console.WriteLine("Commands: c, r, g (press that key), up S, down S (hold that arrow S seconds), wait S, click X Y");
        Host host = new Host();
        string line;
        // ReadLine returns null at end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            host.Run(line);
            foreach ((string clip, float volume) in UnityEngine.AudioSource.played)
            {
                Console.WriteLine("plays {0} at volume {1:0.00}", clip, volume);
            }
            // Cleared after printing, so each command reports only the sounds it caused.
            UnityEngine.AudioSource.played.Clear();
            foreach ((UnityEngine.Rect position, string text) in UnityEngine.GUI.labels)
            {
                Console.WriteLine("({0:0.#}, {1:0.#}) {2}", position.x, position.y, text);
            }
            foreach (UnityEngine.Rect position in UnityEngine.GUI.buttons)
            {
                Console.WriteLine("play button: ({0:0.#}, {1:0.#}) {2}x{3}", position.x, position.y, position.width, position.height);
            }
            Console.WriteLine("slider y: {0:0.00}\n", host.slider.position.y);
        }
    }
}
