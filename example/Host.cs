// The host's part of the game, in place of Unity and its scene: it builds the scene GameManager.cs
// is wired to, presses its controls for the player's commands, runs the frames and tells what
// came of them.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene of named objects, gives them to GameManager, and maps the command words to its
/// buttons. Command sends one line to Type or Press, then Settle runs frames until no delayed call
/// is left, and Report drains what was gathered. Two buffers are shared across calls and emptied
/// only by Report: output holds text lines and changes holds state changes. Visibility is compared
/// every frame against shownBefore. Colours, animator flags and volumes are compared only at report
/// time against reported, and clips are counted against clipsTold.
/// </summary>
public class Host
{
    /// <summary>
    /// Appended when the first word is neither "type" nor a key of controls.
    /// </summary>
    const string commands = "Commands: 1, 2, 3, ok, credits, type TEXT";

    public readonly GameManager game;
    /// <summary>
    /// Every object Add makes; Shown and State walk only these, so nothing else reaches a report.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    readonly Dictionary<string, GameObject> controls = new Dictionary<string, GameObject>();
    readonly StringBuilder output = new StringBuilder();
    readonly List<string> changes = new List<string>();
    /// <summary>
    /// Visibility as of the last frame; each Frame diffs against it.
    /// </summary>
    Dictionary<string, string> shownBefore;
    /// <summary>
    /// State as of the last report; Report diffs against it.
    /// </summary>
    Dictionary<string, string> reported;
    /// <summary>
    /// How many entries of the game's played list are already reported; Report skips that many.
    /// </summary>
    int clipsTold;
    string credits = string.Empty;
    /// <summary>
    /// Dialog text as of the last frame, and whether it has already been appended to output.
    /// </summary>
    string seen = string.Empty;
    bool told;

    public Host()
    {
        // Clears scripts, pending calls, clock and quit flag first, so a second Host starts a
        // scene of its own.
        PlayerLoop.Reset();
        GameObject manager = Add("GameManager", true);
        manager.AddComponent<AudioSource>();
        game = manager.AddComponent<GameManager>();
        game.textSpeed = 0.05f;
        game.curVoice = "neutral";
        game.id = 0;

        game.womb = Add("womb", true);
        game.homeImage = Add("homeImage", true).AddComponent<Image>();
        game.credits1 = Add("credits1", true).AddComponent<Text>();
        game.DialogTextObject = Add("DialogTextObject", false);
        game.DialogText = game.DialogTextObject.AddComponent<Text>();
        game.inputfield = Add("inputfield", false);
        game.inputText = game.inputfield.AddComponent<Text>();
        InputField field = game.inputfield.AddComponent<InputField>();
        field.textComponent = game.inputText;
        // The field's value changes go to game.Active1.
        field.onValueChanged = text => game.Active1();
        game.PlaceHolder = Add("PlaceHolder", true);
        game.PlaceHolder.AddComponent<Text>();
        game.background = Add("background", true);
        game.background.AddComponent<Animator>();
        game.okText = Add("okText", true);
        game.okText.AddComponent<Animator>();
        game.flash = Add("flash", false);
        game.lastFlash = Add("lastFlash", false);
        game.corazon = Add("corazon", false);
        game.audiomanager = Add("audiomanager", false);
        game.audiomanager.AddComponent<AudioSource>();

        // Clips carry only a name, which Report groups played clips by.
        game.audioNeutral1 = new AudioClip { name = "audioNeutral1" };
        game.audioNeutral2 = new AudioClip { name = "audioNeutral2" };
        game.audioNeutral3 = new AudioClip { name = "audioNeutral3" };
        game.audioHombre1 = new AudioClip { name = "audioHombre1" };
        game.audioMujer1 = new AudioClip { name = "audioMujer1" };
        game.birds = new AudioClip { name = "birds" };
        game.lastFlashSound = new AudioClip { name = "lastFlashSound" };

        game.button1 = Control("1", "button1", "Español", true, game.Button1);
        game.button2 = Control("2", "button2", "English", true, game.Button2);
        game.button3 = Control("3", "button3", "Kick", false, game.Button3);
        game.button3.AddComponent<Animator>();
        game.okButton = Control("ok", "okButton", "OK", true, game.OK);
        // Locked from the start, so pressing ok answers "okButton is locked." until the game makes
        // it interactable.
        game.okButton.GetComponent<Button>().interactable = false;
        game.creditsButton = Control("credits", "creditsButton", "Credits", true, game.Credits);

        // Snapshots are taken before the first Settle, so changes made by the opening frames show
        // in the first report.
        shownBefore = Shown();
        reported = State();
        Settle();
    }

    InputField field => game.inputfield.GetComponent<InputField>();

    // Plays one command, runs the frames it sets going and tells what came of it.
    public string Command(string line)
    {
        // Splitting into at most two parts keeps the typed text whole: "type hi there" gives
        // "type" and "hi there", while a bare "type" gives one word and types an empty string.
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "type")
        {
            Type(words.Length > 1 ? words[1] : string.Empty);
        }
        else if (controls.ContainsKey(words[0]))
        {
            Press(words[0]);
        }
        else
        {
            output.AppendLine(commands);
        }
        // Runs even after help text or a refused press, so timers due meanwhile still advance.
        Settle();
        return Report();
    }

    // A hidden or locked control takes no press.
    public void Press(string command)
    {
        // Throws for an unknown command; Command checks ContainsKey first.
        GameObject control = controls[command];
        Button button = control.GetComponent<Button>();
        // Hidden is checked before locked, so a control that is both reports hidden.
        if (!control.activeSelf)
        {
            output.AppendLine(control.name + " is hidden.");
        }
        else if (!button.interactable)
        {
            output.AppendLine(control.name + " is locked.");
        }
        else
        {
            // Runs the game's handler at once; anything it schedules is played out later by
            // Settle.
            button.onClick();
        }
    }

    void Type(string text)
    {
        if (game.inputfield.activeSelf)
        {
            field.text = text;
        }
        else
        {
            output.AppendLine("The input field is hidden.");
        }
    }

    // Frames until nothing is pending, then one more so that Update has the last word.
    public void Settle()
    {
        // The quit check matters: after Application.Quit, PlayerLoop.Frame removes no due calls,
        // so pending would stay true forever.
        while (PlayerLoop.pending && !PlayerLoop.quit)
        {
            Frame();
        }
        if (!PlayerLoop.quit)
        {
            Frame();
        }
        Tell();
    }

    public void Frame()
    {
        PlayerLoop.Frame();
        Dictionary<string, string> now = Shown();
        // Gathered per frame, so an object that shows and hides again between reports is told both
        // ways, in order.
        changes.AddRange(Changes(shownBefore, now));
        shownBefore = now;
        string text = game.DialogText.text;
        if (text != seen)
        {
            // Typed text grows, so each new text starts with the old. Otherwise a new line
            // replaced the old one, which is told first: "Hel" to "Hello" tells nothing, "Hello"
            // to "Bye" tells "Hello".
            if (!text.StartsWith(seen, System.StringComparison.Ordinal))
            {
                Tell();
            }
            seen = text;
            // The new text has not been appended yet.
            told = false;
        }
    }

    // The dialog lines completed, the credits as typed, the controls that can be used now and what
    // else changed since the last report, in the order it changed.
    public string Report()
    {
        // Appended only when it differs from the credits last reported.
        if (game.credits1.text != credits)
        {
            credits = game.credits1.text;
            output.AppendLine(credits);
        }
        List<string> usable = controls
            .Where(control => control.Value.activeSelf && control.Value.GetComponent<Button>().interactable)
            .Select(control => control.Key + " (" + control.Value.GetComponent<Text>().text + ")")
            .ToList();
        if (game.inputfield.activeSelf)
        {
            // Shows what is typed, or the placeholder's text while the field is empty.
            usable.Add("type TEXT (" + (field.text.Length > 0 ? field.text : game.PlaceHolder.GetComponent<Text>().text) + ")");
        }
        output.AppendLine("can use: " + (usable.Count > 0 ? string.Join(", ", usable) : "nothing"));

        Dictionary<string, string> state = State();
        // Compared only now, so a colour that changes and changes back between reports is not
        // told.
        changes.AddRange(Changes(reported, state));
        reported = state;
        // New clips are grouped by name in order of first appearance: birds, birds, audioNeutral1
        // gives "played birds x2, played audioNeutral1 x1".
        changes.AddRange(game.audiosource.played.Skip(clipsTold)
            .GroupBy(clip => clip.name)
            .Select(clips => "played " + clips.Key + " x" + clips.Count()));
        clipsTold = game.audiosource.played.Count;
        output.AppendLine("changed: " + (changes.Count > 0 ? string.Join(", ", changes) : "nothing"));
        changes.Clear();
        if (PlayerLoop.quit)
        {
            output.AppendLine("The game has quit.");
        }
        // Taking and clearing the buffer makes each report hold only what happened since the
        // previous one.
        string report = output.ToString();
        output.Clear();
        return report;
    }

    GameObject Add(string name, bool shown)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(shown);
        objects.Add(gameObject);
        return gameObject;
    }

    GameObject Control(string command, string name, string label, bool shown, System.Action onClick)
    {
        GameObject control = Add(name, shown);
        control.AddComponent<Button>().onClick = onClick;
        control.AddComponent<Image>();
        control.AddComponent<Text>().text = label;
        // A repeated command word would replace the earlier control.
        controls[command] = control;
        return control;
    }

    void Tell()
    {
        // An empty dialog is never told, and told keeps Frame and Settle from appending the same
        // text twice.
        if (seen.Length > 0 && !told)
        {
            output.AppendLine(seen);
        }
        told = true;
    }

    static IEnumerable<string> Changes(Dictionary<string, string> before, Dictionary<string, string> now)
    {
        // Tells keys that are new or whose value differs: flash hidden before and shown now gives
        // "flash shown". A key gone from now is not told.
        return now.Where(item => !before.TryGetValue(item.Key, out string value) || value != item.Value)
            .Select(item => item.Key + " " + item.Value);
    }

    // Whether each object shows, told each frame it changes: an object, or its image or text turned off, is hidden.
    Dictionary<string, string> Shown()
    {
        Dictionary<string, string> shown = new Dictionary<string, string>();
        foreach (GameObject gameObject in objects)
        {
            // Image wins over Text. With neither, graphic is null and null != false holds, so
            // activeSelf alone decides.
            Behaviour graphic = (Behaviour)gameObject.GetComponent<Image>() ?? gameObject.GetComponent<Text>();
            shown[gameObject.name] = gameObject.activeSelf && graphic?.enabled != false ? "shown" : "hidden";
        }
        return shown;
    }

    // The rest of what the report tells of each object, as it stands at the report.
    Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        foreach (GameObject gameObject in objects)
        {
            Image image = gameObject.GetComponent<Image>();
            Text text = gameObject.GetComponent<Text>();
            if (image != null || text != null)
            {
                // An Image's colour is used if present, otherwise the Text's, formatted by
                // Color.ToString, as "(1, 0.5, 0, 1)".
                state[gameObject.name + " colour"] = (image != null ? image.color : text.color).ToString();
            }
            // Each animator flag becomes its own entry, as "okText flagname on"; objects without
            // an Animator add none.
            foreach (KeyValuePair<string, bool> parameter in gameObject.GetComponent<Animator>()?.parameters ?? new Dictionary<string, bool>())
            {
                state[gameObject.name + " " + parameter.Key] = parameter.Value ? "on" : "off";
            }
            // GameManager's own source is left out; its playback is told through the played list
            // instead. The invariant culture keeps "0.5" from becoming "0,5".
            if (gameObject.GetComponent<AudioSource>() is AudioSource source && gameObject != game.gameObject)
            {
                state[gameObject.name + " volume"] = source.volume.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        return state;
    }
}
