// The host: what Unity's player does around the scripts. It boots the game, loads scenes and
// turns typed commands (touch, physics contacts, UI clicks, animation events) into messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from a command line. Main parses its arguments, calls Boot, loads prefs and starts
/// the scene, then passes each input line to Execute, which hands it to Run to act on the engine.
/// When input ends, Main saves prefs.
/// </summary>
public static class Game
{
    const string Help =
@"frames N            run N frames of 1/60 s
seconds S           run S seconds
tap [X Y]           press, one frame, release, one frame (screen centre by default)
press [X Y]         touch goes down
release [X Y]       touch goes up
click NAME          the Button on the active object NAME
set NAME VALUE      a Slider's value, or a Toggle on/off
touch A B           OnTriggerEnter2D to A with B's collider and to B with A's
leave A B           OnTriggerExit2D likewise
collide A B         OnCollisionEnter2D likewise
gone NAME           OnBecameInvisible to NAME
seen NAME           OnBecameVisible to NAME
event NAME METHOD [INT]  an animation event
app pause|resume    OnApplicationPause to every object
show                scene, buttons, texts, touchable objects, score
prefs               every PlayerPrefs value
help                these commands";

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// Clearing Pointer.Targets before Register drops the receivers of any earlier boot; Main loads
    /// the prefs file only after Boot because DeleteAll here would wipe it.
    /// </summary>
    public static void Boot(int seed)
    {
        Host.Quit();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(seed);
        Pointer.Targets.Clear();
        Scenes.Register();
    }

    public static void Start(string scene)
    {
        Host.LoadScene(scene);
    }

    public static void Execute(string line)
    {
        // A null separator splits on whitespace, and empty entries are dropped, so a blank line
        // does nothing.
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return;
        // Both catches print and return, so one bad command never ends the input loop; a
        // CommandError prints only its message, any other exception the line, its type and its
        // message.
        try
        {
            Run(w[0].ToLowerInvariant(), w);
        }
        catch (CommandError e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + line + ": " + e.GetType().Name + ": " + e.Message);
        }
    }

    class CommandError : Exception
    {
        public CommandError(string message) : base(message) { }
    }

    static void Run(string cmd, string[] w)
    {
        switch (cmd)
        {
            case "frames": Host.Step(Int(w, 1)); break;
            // Seconds become 60 frames each, rounded: 0.5 gives 30 frames and 0.01 gives 1.
            case "seconds": Host.Step((int)Math.Round(Float(w, 1) * 60)); break;
            case "tap":
                Press(w);
                Host.Step();
                Release(w);
                Host.Step();
                break;
            case "press": Press(w); break;
            case "release": Release(w); break;
            case "click":
                var button = Get<Button>(w, 1);
                // Disabled buttons are refused; an inactive object fails earlier, in Find.
                if (!button.enabled)
                    throw new CommandError(w[1] + "'s Button is disabled");
                button.onClick.Invoke();
                break;
            case "set": Set(w); break;
            case "touch": Both(w, "OnTriggerEnter2D", false); break;
            case "leave": Both(w, "OnTriggerExit2D", false); break;
            case "collide": Both(w, "OnCollisionEnter2D", true); break;
            case "gone": Find(w, 1).SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver); break;
            case "seen": Find(w, 1).SendMessage("OnBecameVisible", SendMessageOptions.DontRequireReceiver); break;
            case "event":
                var target = Find(w, 1);
                if (w.Length < 3)
                    throw new CommandError("usage: event NAME METHOD [INT]");
                // An int argument turns into a SendMessage parameter: "event X Y 3" calls Y on X
                // with 3.
                if (w.Length > 3)
                    target.SendMessage(w[2], Int(w, 3));
                else
                    target.SendMessage(w[2]);
                break;
            case "app":
                if (w.Length < 2 || (w[1] != "pause" && w[1] != "resume"))
                    throw new CommandError("usage: app pause|resume");
                // Objects lists every GameObject that holds a MonoBehaviour; only the active ones
                // are told, with true for pause and false for resume.
                foreach (var go in Objects())
                    if (go != null && go.activeInHierarchy)
                        go.SendMessage("OnApplicationPause", w[1] == "pause", SendMessageOptions.DontRequireReceiver);
                break;
            case "show": Show(); break;
            case "prefs": Console.WriteLine(PlayerPrefs.Dump().TrimEnd('\n')); break;
            case "help": Console.WriteLine(Help); break;
            default: throw new CommandError("unknown command '" + w[0] + "' (try help)");
        }
    }

    static void Press(string[] w)
    {
        Host.Press(Point(w));
        Pointer.Send("OnPointerDown");
    }

    static void Release(string[] w)
    {
        // With coordinates given and the button still held, the touch moves to those coordinates
        // before it lifts.
        if (w.Length > 2 && Input.GetMouseButton(0))
            Host.Press(Point(w)); // a drag: the held touch moves to where it is lifted
        Host.Release();
        Pointer.Send("OnPointerUp");
    }

    static Vector2 Point(string[] w)
    {
        // Without both coordinates, the touch lands at the centre of the screen.
        return w.Length > 2 ? new Vector2(Float(w, 1), Float(w, 2)) : new Vector2(Screen.width / 2f, Screen.height / 2f);
    }

    static void Set(string[] w)
    {
        var go = Find(w, 1);
        if (w.Length < 3)
            throw new CommandError("usage: set NAME VALUE");
        var slider = go.GetComponent<Slider>();
        var toggle = go.GetComponent<Toggle>();
        // When an object has both, the Slider is used and the Toggle is ignored.
        if (slider != null)
            slider.value = Float(w, 2);
        else if (toggle != null)
        {
            var v = w[2].ToLowerInvariant();
            if (v != "on" && v != "off" && v != "true" && v != "false")
                throw new CommandError("a Toggle takes on/off/true/false, not '" + w[2] + "'");
            toggle.isOn = v == "on" || v == "true";
        }
        else
            throw new CommandError(w[1] + " has no Slider or Toggle");
    }

    static void Both(string[] w, string message, bool collision)
    {
        var a = Get<Collider2D>(w, 1);
        var b = Get<Collider2D>(w, 2);
        if (collision)
        {
            // A collision has no partner collider to pass, so each side gets a new empty
            // Collision2D; a trigger passes each side the other's collider.
            a.gameObject.SendMessage(message, new Collision2D(), SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, new Collision2D(), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }
    }

    static GameObject Find(string[] w, int i)
    {
        if (w.Length <= i)
            throw new CommandError(w[0] + ": a NAME is missing (try help)");
        // GameObject.Find returns only active objects, so hidden panels and their children cannot
        // be named here.
        var go = GameObject.Find(w[i]);
        if (go == null)
            throw new CommandError("no active object named '" + w[i] + "'");
        return go;
    }

    static T Get<T>(string[] w, int i) where T : Component
    {
        var c = Find(w, i).GetComponent<T>();
        if (c == null)
            throw new CommandError(w[i] + " has no " + typeof(T).Name);
        return c;
    }

    static int Int(string[] w, int i)
    {
        int v;
        // Invariant culture makes "0.5" parse the same way in every locale.
        if (w.Length <= i || !int.TryParse(w[i], NumberStyles.Integer, Inv, out v))
            throw new CommandError(w[0] + ": a whole number is expected (try help)");
        return v;
    }

    static float Float(string[] w, int i)
    {
        float v;
        if (w.Length <= i || !float.TryParse(w[i], NumberStyles.Float, Inv, out v))
            throw new CommandError(w[0] + ": a number is expected (try help)");
        return v;
    }

    static IEnumerable<GameObject> Objects()
    {
        // ToList takes a snapshot, so objects created or destroyed by the messages sent do not
        // change the sequence being walked.
        return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Select(m => m.gameObject).Distinct().ToList();
    }

    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Button>()
            .Where(b => b.enabled).Select(b => b.gameObject.name)));
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>())
            if (t.enabled)
                Console.WriteLine("text " + t.gameObject.name + ": " + (t.text ?? "").TrimEnd('\n').Replace("\n", " | "));
        Console.WriteLine("controls: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Slider>().Select(c => c.gameObject.name + "=" + c.value.ToString("0.##", Inv))
            .Concat(UnityEngine.Object.FindObjectsOfType<Toggle>().Select(c => c.gameObject.name + "=" + (c.isOn ? "on" : "off")))));
        // Lists dynamic bodies, plus kinematic ones only while they move vertically.
        Console.WriteLine("bodies: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Rigidbody2D>()
            .Where(r => !r.isKinematic || r.velocity.y != 0).Select(r => string.Format(Inv,
            "{0}(vy {1:0.#}{2})", r.gameObject.name, r.velocity.y, r.isKinematic ? " kinematic" : ""))));
        Console.WriteLine("touchable: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Collider2D>()
            .Where(c => c.enabled).Select(c => c.gameObject.name).Distinct()));
        Console.WriteLine(string.Format(Inv, "score {0} coins {1} totalCoins {2} bestScore {3} paused {4}",
            GameManager.score, GameManager.coins, GameSettings.totalCoins, GameSettings.bestScore, GameManager.paused));
    }

    public static int Main(string[] args)
    {
        string scene = "GameCenter", prefs = "prefs.txt";
        int seed = 1;
        for (int i = 0; i < args.Length; i++)
        {
            // --seed takes the next argument only if it parses; otherwise TryParse leaves seed at
            // 0, "--seed" falls to the final branch, and the run exits with 2.
            if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], out seed))
                i++;
            else if (args[i] == "--prefs" && i + 1 < args.Length)
                prefs = args[++i];
            else if (!args[i].StartsWith("--"))
                scene = args[i];
            else
            {
                Console.Error.WriteLine("usage: dotnet run --project example [-- SCENE] [--seed N] [--prefs FILE]");
                return 2;
            }
        }
        Boot(seed);
        PlayerPrefs.LoadFrom(prefs);
        Start(scene);
        // If Start did not reach the named scene, Main stops with 2.
        if (SceneManager.GetActiveScene().name != scene)
            return 2; // the engine said why
        // Echo only when input is redirected, so a transcript shows each command before its
        // output.
        bool echo = Console.IsInputRedirected;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (echo && line.Trim().Length > 0)
                Console.WriteLine("> " + line.Trim());
            Execute(line);
        }
        // Prefs are saved only once input ends and Main reaches its normal exit.
        PlayerPrefs.SaveTo(prefs);
        return 0;
    }
}
