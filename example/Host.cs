// The host's command interpreter: does the editor's and the player's part for the engine stand-in.
// It starts the game as a fresh app, runs the frames the commands ask for and prints what the
// player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Turns text commands into game input for Engine. Execute reads one line, then either sets input
/// and runs frames, calls game code through reflection, or prints a report of the scene.
/// </summary>
public class Host
{
    /// <summary>
    /// Receives each command's printed result, error messages, and the notice for every URL the
    /// game opens.
    /// </summary>
    readonly TextWriter output;
    /// <summary>
    /// Holds the last pointer position for each path string exactly as typed. A touch sets it to
    /// the object's position, and each drag adds its offset, so drags build on one another.
    /// </summary>
    readonly Dictionary<string, Vector2> pointers = new Dictionary<string, Vector2>();

    public Host(bool touch, TextWriter output)
    {
        this.output = output;
        // Prints the URL instead of opening it, so a link the game opens shows up as "opened URL"
        // in the output.
        Application.urlOpened = url => output.WriteLine("opened " + url);
        // Start puts back the recorded static state, so every Host begins at launch state even if
        // an earlier Host changed the game's statics.
        Start(touch);
    }

    /// <summary>The game's static fields as the runtime first sets them, taken before any game code runs.</summary>
    static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

    /// <summary>
    /// Runs once, before the first Host exists. It walks every non-generic type in the game's
    /// assembly and records each static field that is neither const nor readonly. Open generic
    /// types are skipped because they have no static storage that can be read.
    /// </summary>
    static Host()
    {
        foreach (Type type in typeof(MenuGlav).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
        {
            // Forcing the class constructor first means the recorded values are the values after
            // initialisation, not the defaults from before the initialisers ran.
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
        }
    }

    /// <summary>A fresh start of the app: the game's static state as at launch, scene 0 loaded.</summary>
    public static void Start(bool touch)
    {
        // The engine is reset before the statics are restored and the scenes are registered, so
        // that Load(0) below uses the fresh registry.
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> f in initial)
            f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
        Scenes.Register(touch);
        Engine.Load(0);
        // One frame runs after the load, so the first scene's objects have started before the
        // first command arrives.
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the game should end.</summary>
    public bool Execute(string line)
    {
        // Runs of spaces produce no empty words, and rest joins words 1.. with single spaces. For
        // example, "look  Door   2" gives rest "Door 2".
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = string.Join(" ", words.Skip(1));
        // Only HostError is caught and printed. Any other exception goes to the caller, for
        // example the one raised when "wait" has no number after it.
        try
        {
            switch (words[0].ToLowerInvariant())
            {
                // Runs the engine for the given number of seconds, which Number parses.
                case "wait": Engine.Run(Number(words[1])); break;
                // The key is down for one frame and up for the next, so the game sees both a press
                // and a release.
                case "key": Input.SetKey(Key(rest), true); Engine.Frame(); Input.SetKey(Key(rest), false); Engine.Frame(); break;
                case "hold": Input.SetKey(Key(rest), true); Engine.Frame(); break;
                case "release": Input.SetKey(Key(rest), false); Engine.Frame(); break;
                // The last word is the value and the words between are the axis name. For example,
                // "axis Mouse X 2.5" sets "Mouse X" to 2.5. No frame runs, so the value stays
                // until it is set again.
                case "axis": Input.SetAxis(string.Join(" ", words.Skip(1).Take(words.Length - 2)), Number(words.Last())); break;
                // Call and Set get every word after the command, because FindPrefix decides where
                // the object path ends.
                case "call": Call(words.Skip(1).ToArray()); break;
                case "set": Set(words.Skip(1).ToArray()); break;
                case "touch": Pointer(rest, true); break;
                case "untouch": Pointer(rest, false); break;
                // The last two words are dx and dy and the words between are the path. For
                // example, "drag TochFild 10 -5".
                case "drag": Drag(string.Join(" ", words.Skip(1).Take(words.Length - 3)), Number(words[words.Length - 2]), Number(words.Last())); break;
                case "goto": Goto(Find(rest)); break;
                case "look": Look(Find(rest)); break;
                case "show": output.Write(Show()); break;
                case "list": List(rest); break;
                case "quit": return false;
                case "help": output.WriteLine("wait S | key K | hold K | release K | axis NAME V | call PATH METHOD [ARG] | set PATH VALUE | touch PATH | untouch PATH | drag PATH DX DY | goto PATH | look PATH | show | list [TAG] | quit"); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (HostError e) { output.WriteLine(e.Message); }
        // This is checked after every command, including ones that failed, so a quit requested
        // during any frame ends the loop.
        if (Application.quitRequested) { output.WriteLine("The game quit."); return false; }
        return true;
    }

    /// <summary>
    /// Marks a mistake in a command. Only its message is printed, and the loop goes on.
    /// </summary>
    class HostError : Exception { public HostError(string message) : base(message) { } }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse the same on any locale. NumberStyles.Float also
        // accepts a sign and an exponent.
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) throw new HostError("not a number: " + s);
        return v;
    }

    static KeyCode Key(string name)
    {
        // The aliases match without regard to case. Any other name is tried as a KeyCode name,
        // also ignoring case, so "space" gives KeyCode.Space. Enum.TryParse also accepts a number,
        // so "32" gives the KeyCode whose value is 32.
        Dictionary<string, KeyCode> aliases = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase)
        {
            { "Esc", KeyCode.Escape }, { "Ctrl", KeyCode.LeftControl }, { "Shift", KeyCode.LeftShift },
            { "LMB", KeyCode.Mouse0 }, { "RMB", KeyCode.Mouse1 }
        };
        if (aliases.TryGetValue(name, out KeyCode k) || Enum.TryParse(name, true, out k)) return k;
        throw new HostError("unknown key: " + name);
    }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        // GameObject.Find only returns active objects, so an inactive object is reported as
        // missing.
        if (go == null) throw new HostError("no active object: " + path);
        return go;
    }

    /// <summary>The longest run of leading words that names an active object; the rest are left over.</summary>
    static GameObject FindPrefix(string[] words, int leave, out string[] rest)
    {
        // Tries the longest join first and always leaves at least `leave` words. With words
        // {"Start","Button","Play"} and leave 1, it tries "Start Button", then "Start". When words
        // has no more than `leave` entries, the loop is skipped and the method throws.
        for (int n = words.Length - leave; n >= 1; n--)
        {
            GameObject go = GameObject.Find(string.Join(" ", words.Take(n)));
            if (go != null) { rest = words.Skip(n).ToArray(); return go; }
        }
        throw new HostError("no active object: " + string.Join(" ", words));
    }

    /// <summary>What a button's OnClick does: a public method of a component on that object.</summary>
    void Call(string[] words)
    {
        GameObject go = FindPrefix(words, 1, out string[] rest);
        if (rest.Length == 0) throw new HostError("call PATH METHOD [ARG]");
        // Searches the components in GetComponents order. The first public instance method
        // (inherited ones included) whose name matches and whose parameter count equals the number
        // of words after the name is used, and the search stops there.
        foreach (Component c in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == rest[0] && x.GetParameters().Length == rest.Length - 1);
            if (m == null) continue;
            // Each word is converted to its parameter's type with the invariant culture. For
            // example, "2" becomes an int for an int parameter. This works only for types
            // Convert.ChangeType handles, such as numbers, bool and string.
            object[] args = m.GetParameters().Select((p, i) => Convert.ChangeType(rest[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); output.WriteLine("error: " + e.InnerException.Message); }
            return;
        }
        throw new HostError("no public method " + rest[0] + " on " + go.name);
    }

    /// <summary>A slider, toggle or dropdown takes the value and fires its event.</summary>
    void Set(string[] words)
    {
        GameObject go = FindPrefix(words, 1, out string[] rest);
        if (rest.Length != 1) throw new HostError("set PATH VALUE");
        // The first match wins, in the order slider, toggle, dropdown. For a dropdown the number
        // is cut toward zero, so "2.7" selects 2. bool.Parse accepts "true" or "false" in any
        // case; other text throws an exception that is not a HostError. No frame runs.
        if (go.GetComponent<Slider>() is Slider s) s.value = Number(rest[0]);
        else if (go.GetComponent<Toggle>() is Toggle t) t.isOn = bool.Parse(rest[0]);
        else if (go.GetComponent<Dropdown>() is Dropdown d) d.value = (int)Number(rest[0]);
        else throw new HostError(go.name + " is not a slider, toggle or dropdown");
    }

    void Pointer(string path, bool down)
    {
        GameObject go = Find(path);
        // The pointer position is the object's world x and y. It is recorded so a later drag
        // starts from it.
        Vector2 at = new Vector2(go.transform.position.x, go.transform.position.y);
        pointers[path] = at;
        PointerEventData data = new PointerEventData { position = at };
        foreach (Component c in go.GetComponents<MonoBehaviour>())
        {
            // Each MonoBehaviour on the object that implements the handler is called directly,
            // without a raycast, so nothing covering the object stops the touch.
            if (down && c is IPointerDownHandler d) d.OnPointerDown(data);
            if (!down && c is IPointerUpHandler u) u.OnPointerUp(data);
        }
        Engine.Frame();
    }

    void Drag(string path, float dx, float dy)
    {
        GameObject go = Find(path);
        // Without an earlier touch, the drag starts from the object's position. Starting from
        // (100, 50), "drag P 10 -5" reaches (110, 45), and a further "drag P 10 0" reaches (120,
        // 45).
        if (!pointers.TryGetValue(path, out Vector2 at)) at = new Vector2(go.transform.position.x, go.transform.position.y);
        at += new Vector2(dx, dy);
        pointers[path] = at;
        foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(new PointerEventData { position = at });
        Engine.Frame();
    }

    /// <summary>The player stands in front of the object, facing it.</summary>
    void Goto(GameObject target)
    {
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Vector3 to = target.transform.position - player.position;
        // Flattened so that only the horizontal approach counts. When the target is less than 0.01
        // m away horizontally, the player's current facing is used instead of normalising a
        // near-zero vector.
        to.y = 0;
        Vector3 dir = to.magnitude < 0.01f ? player.forward : to.normalized;
        // Stops 1.2 m short of the target along the approach. For a player at (0, 0, -20) and a
        // target at (0, 1, -6), to is (0, 0, 14), so the player moves to (0, y, -7.2).
        Vector3 spot = target.transform.position - dir * 1.2f;
        player.position = new Vector3(spot.x, player.position.y, spot.z);
        // A frame runs first, so the game has processed the move before Look measures from the
        // camera.
        Engine.Frame();
        Look(target);
    }

    /// <summary>Turns the view to the object through the mouse axes (the touch field in touch mode).</summary>
    void Look(GameObject target)
    {
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Camera cam = Camera.main;
        Vector3 to = target.transform.position - cam.transform.position;
        Vector3 want = Quaternion.LookRotation(to).eulerAngles;
        // Yaw is measured from the player body's y angle and pitch from the camera's x angle.
        // DeltaAngle gives the shortest signed turn, so going from 350 to 10 gives 20.
        float yaw = Mathf.DeltaAngle(player.eulerAngles.y, want.y);
        float pitch = Mathf.DeltaAngle(cam.transform.eulerAngles.x, want.x);
        // Angles are divided by AllScore._moseSpeed, kept at least 0.01 so a zero setting cannot
        // divide by zero. A 30 degree yaw with speed 2 gives an input of 15. CameraFPS._invetmouse
        // flips the sign of the pitch.
        float speed = Mathf.Max(AllScore._moseSpeed, 0.01f);
        float dy = (CameraFPS._invetmouse ? pitch : -pitch) / speed;
        // When MenuGlav._androiOff is true, the mouse axes hold the turn for exactly one frame and
        // are then zeroed. Otherwise the same amounts go to the "TochFild" object as a touch, a
        // drag and a release.
        if (Object.FindObjectOfType<MenuGlav>()._androiOff)
        {
            Input.SetAxis("Mouse X", yaw / speed);
            Input.SetAxis("Mouse Y", dy);
            Engine.Frame();
            Input.SetAxis("Mouse X", 0);
            Input.SetAxis("Mouse Y", 0);
        }
        else
        {
            Pointer("TochFild", true);
            Drag("TochFild", yaw / speed, dy);
            Pointer("TochFild", false);
        }
        Engine.Frame();
    }

    void List(string tag)
    {
        // Unity only returns active objects here. An empty tag lists every object, and any other
        // tag must match exactly. Each object prints as its slash path, with its tag appended
        // unless it is Untagged.
        foreach (GameObject go in Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
            if (tag == "" || go.tag == tag) output.WriteLine(PathOf(go.transform) + (go.tag == "Untagged" ? "" : "  [" + go.tag + "]"));
    }

    /// <summary>
    /// Builds "Root/Child/Leaf" by recursing up through the parents, the same slash form
    /// GameObject.Find accepts.
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    /// <summary>Scene, player, health, keys, visible canvases with their texts and icons, sounds.</summary>
    public static string Show()
    {
        StringWriter w = new StringWriter();
        UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        // Time is shown to two decimals, and "(stopped)" is added while timeScale is 0.
        w.WriteLine("scene " + scene.buildIndex + " \"" + scene.name + "\"  time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + (Time.timeScale == 0 ? " (stopped)" : ""));
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
            w.WriteLine("player " + player.transform.position + " facing " + player.transform.eulerAngles.y.ToString("F0", CultureInfo.InvariantCulture)
                + (player.GetComponent<FPSCharControlerPlayer>().enabled ? "" : " (frozen)"));
        // Lists the key slots from 1 up whose flag is true; slot 0 is never shown. If keys[1] and
        // keys[5] are true, this prints "keys 1,5".
        w.WriteLine("health " + AllScore.CurentPlayerHelth + "  keys " + string.Join(",", Enumerable.Range(1, InventDoorKeys.keys.Length - 1).Where(i => InventDoorKeys.keys[i])));
        // Each enabled canvas gets its own header. Describe skips canvases nested inside it, so a
        // nested canvas is printed once, under its own header.
        foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>().Where(c => c.enabled))
        {
            w.WriteLine("[" + canvas.name + "]");
            Describe(canvas.transform, w);
        }
        Camera ears = Camera.main;
        // Reports each clip from source.Sounding() for sources within their maxDistance of the
        // main camera, or for every source when there is no main camera.
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            if (ears == null || Vector3.Distance(ears.transform.position, source.transform.position) <= source.maxDistance)
                foreach (AudioClip clip in source.Sounding()) w.WriteLine("sound " + clip.name + " (" + source.name + ")");
        return w.ToString();
    }

    static void Describe(Transform t, TextWriter w)
    {
        foreach (Transform child in t)
        {
            GameObject go = child.gameObject;
            // Skipping here also skips the whole subtree, because the recursion at the end is
            // never reached.
            if (!go.activeSelf || go.GetComponent<Canvas>() != null) continue;
            // Only enabled, non-empty texts are printed, with line breaks shown as " / ".
            if (go.GetComponent<Text>() is Text text && text.enabled && text.text != "")
                w.WriteLine("  " + go.name + ": " + text.text.Replace("\n", " / "));
            // Other graphics are printed in parentheses when enabled and not fully transparent.
            // The sprite name is added when it differs from the object's name, and "dark" or
            // "clear" follows the Animator's ONOFF bool.
            if (go.GetComponent<Graphic>() is Graphic g && !(g is Text) && g.enabled && g.color.a > 0)
            {
                Image image = g as Image;
            {
                Animator fade = go.GetComponent<Animator>();
                w.WriteLine("  (" + go.name + (image != null && image.sprite != null && image.sprite.name != go.name ? " " + image.sprite.name : "")
                    + (fade != null ? (fade.GetBool("ONOFF") ? " dark" : " clear") : "") + ")");
            }
            }
            // Recurses into every child that was not skipped, whether or not anything was printed
            // for it.
            Describe(child, w);
        }
    }
}
