/*
 * Drives the game from typed commands. Start clears static game state, registers the scenes and
 * runs frames until scene 0 has had its first frame. Run parses one command, acts on it, and again
 * lets any newly built scene have its first frame. Taps and presses find buttons by name among
 * active objects and invoke their onClick listeners before running a frame, while aim polls frame
 * by frame until a leap would reach a target. Show prints each active object's text, buttons,
 * sliders, volumes, nearby meshes and animator states, one line per object.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity plays on a phone: it starts the game at scene 0, runs frames and
/// turns typed commands into taps, clicks, drags and tilts.
/// </summary>
public static class Host
{
    /// <summary>
    /// Parsing and printing use the invariant culture, so "0.5" parses and numbers print with a dot
    /// whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    /// <summary>
    /// Program's loop reads this before each line; the quit command sets it, and the value itself
    /// is stored in Engine.
    /// </summary>
    public static bool quit => Engine.quit;

    /// <summary>A fresh start of the game: nothing kept from an earlier one, scene 0 loaded.</summary>
    public static void Start()
    {
        // Engine state is reset first; the PlayerController fields below are static, so without
        // these lines they would carry over from an earlier Start in the same process.
        Engine.Reset();
        PlayerController.points = 0;
        PlayerController.endGame = false;
        PlayerController.bossOut = false;
        // Scenes must be registered before the load is applied, because a build index is a
        // position in that registration list.
        Scenes.Register();
        // LoadScene only records a pending index; the frame after it builds MainMenu, and
        // FirstFrame then gives that scene a frame of its own.
        SceneManager.LoadScene(0);
        Engine.Frame();
        FirstFrame();
    }

    /// <summary>Runs the first frame of a scene the last frame loaded: Unity draws a scene only after its scripts have started.</summary>
    static void FirstFrame()
    {
        // Each scene builder stamps builtAt with the frame count it was built in; while that still
        // equals the current count, the new scene has had no frame since it was built, so one more
        // runs.
        while (Scenes.builtAt == Time.frameCount)
            Engine.Frame();
    }

    /// <summary>Runs one typed command.</summary>
    public static void Run(string line)
    {
        // Splits at the first space only: "press Play" gives the command "press" and the argument
        // "Play", and surrounding spaces are dropped.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            // A blank line does nothing here but still reaches FirstFrame below.
            case "":
                break;
            // Counts 0.02 s per frame and rounds to the nearest count: wait 1 runs 50 frames, wait
            // 0.5 runs 25. An argument that does not parse fails the guard and falls through to
            // the unknown-command message.
            case "wait" when float.TryParse(arg, NumberStyles.Float, Invariant, out float seconds):
                for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
                    Engine.Frame();
                break;
            case "tap":
                Tap();
                break;
            case "aim":
                Aim();
                break;
            case "press":
                Press(arg);
                break;
            // dx is passed on as typed, then one frame runs; a non-numeric argument is reported as
            // an unknown command.
            case "drag" when float.TryParse(arg, NumberStyles.Float, Invariant, out float dx):
                Engine.Drag(dx);
                Engine.Frame();
                break;
            // The argument must name a DeviceOrientation member; the orientation is set before the
            // frame, so that frame already sees it.
            case "tilt" when Enum.TryParse(arg, out DeviceOrientation orientation):
                Input.deviceOrientation = orientation;
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "quit":
                Engine.quit = true;
                break;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
        // Runs after every command, unknown ones included, so a scene built by the command's last
        // frame gets its first frame before the next command.
        FirstFrame();
    }

    /// <summary>
    /// Only objects active in the hierarchy count, so a button under an inactive panel is not
    /// found; the first match carrying a live T wins, and null comes back when none does.
    /// </summary>
    static T Active<T>(string name) where T : Component =>
        Engine.Objects().Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);

    static void Tap()
    {
        // Only some scenes have a Screen button; without one the tap still goes to Engine and a
        // frame runs.
        Button screen = Active<Button>("Screen");
        screen?.onClick.Invoke();
        Engine.Tap();
        Engine.Frame();
    }

    static void Press(string name)
    {
        Button button = Active<Button>(name);
        // A missing or non-interactable button is reported and no frame runs.
        if (!button)
            Console.WriteLine("no button " + name);
        else if (!button.interactable)
            Console.WriteLine(name + " is not interactable");
        else
        {
            button.onClick.Invoke();
            Engine.Frame();
        }
    }

    /// <summary>
    /// Runs frames until a tap would send the leaper at a target, then taps: the boss ball while it
    /// sits on its planet, else the player while it rides one.
    /// </summary>
    static void Aim()
    {
        // At most 500 polls, the 10 s in the message at 0.02 s a frame; each poll checks the
        // current state before running a frame, so a target already in line is tapped at once.
        for (int frame = 0; frame < 500; frame++)
        {
            // A boss fighter counts only while it has a parent, that is while it sits on its
            // planet; one without a parent is passed over.
            BossFighter ball = Engine.Objects().Where(o => o.activeInHierarchy)
                .Select(o => o.GetComponent<BossFighter>()).FirstOrDefault(b => b && b.transform.parent);
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (ball)
            {
                // The ball leaps along its local x axis, its rotation applied to (1, 0, 0), and
                // the BOSS-tagged objects are the targets.
                if (Aimed(ball.transform, ball.transform.rotation * new Vector3(1, 0, 0), GameObject.FindGameObjectsWithTag("BOSS")))
                    break;
            }
            else if (player && player.transform.parent)
            {
                Transform planet = player.transform.parent;
                // Leaves out the player's own planet and any planet whose collider is disabled,
                // such as the planets of levels other than Earth in the Level scene.
                GameObject[] targets = GameObject.FindGameObjectsWithTag("PLANET")
                    .Where(p => p.transform != planet && p.GetComponent<CircleCollider2D>() is CircleCollider2D c && c.enabled).ToArray();
                // The player leaps outward, along the line from its planet's centre through
                // itself.
                if (Aimed(player.transform, player.transform.position - planet.position, targets))
                    break;
            }
            // The last poll gives up without tapping and without running a final frame.
            if (frame == 499)
            {
                Console.WriteLine("aim: no target in 10 s");
                return;
            }
            Engine.Frame();
        }
        // Reached only through a break, so the tap comes on the frame where the aim held.
        Tap();
    }

    /// <summary>True when a leap from the leaper along the direction would meet one of the targets within 10 units.</summary>
    static bool Aimed(Transform leaper, Vector3 direction, GameObject[] targets)
    {
        // z is dropped so the test works in the plane.
        Vector3 d = new Vector3(direction.x, direction.y, 0).normalized;
        float reach = leaper.GetComponent<CircleCollider2D>().radius;
        foreach (GameObject target in targets)
        {
            Vector3 to = target.transform.position - leaper.position;
            // along is the distance to the target's centre measured along the leap, and aside is
            // the distance off that line, from the cross product. With d = (1, 0) and a target at
            // (10.5, 1) from the leaper: along 10.5, aside 1. For a contact of 2 the gap 8.5 is
            // within 10, but aside must be under 1, so that target is not aimed at.
            float along = to.x * d.x + to.y * d.y;
            float aside = Math.Abs(to.x * d.y - to.y * d.x);
            float contact = target.GetComponent<CircleCollider2D>().radius + reach;
            // A target behind the leaper, with along not positive, never counts, and the allowed
            // offset is half the sum of the two radii.
            if (along > 0 && along - contact < 10 && aside < 0.5f * contact)
                return true;
        }
        return false;
    }

    /// <summary>The screen as text, an object a line.</summary>
    static void Show()
    {
        Camera cam = Camera.main;
        // Without a main camera, the origin is used as the centre for the distance filter below.
        Vector3 c = cam ? cam.transform.position : new Vector3(0, 0, 0);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", camera " + XY(c));
        foreach (GameObject o in Engine.Objects().Where(o => o.activeInHierarchy))
        {
            string parts = "";
            if (o.GetComponent<Text>() is Text text && text)
                parts += " \"" + text.text + "\"";
            if (o.GetComponent<TextMesh>() is TextMesh mesh && mesh)
                parts += " \"" + mesh.text + "\"";
            if (o.GetComponent<Button>() is Button button && button)
                parts += button.interactable ? " [button]" : " [button off]";
            if (o.GetComponent<Slider>() is Slider slider && slider)
                parts += " slider " + slider.value.ToString(Invariant) + "/" + slider.maxValue.ToString(Invariant);
            if (o.GetComponent<AudioSource>() is AudioSource audio && audio)
                parts += " volume " + audio.volume.ToString("0.0", Invariant);
            // Lists only enabled mesh renderers that have a material and lie within 20 units of
            // the camera in both x and y.
            if (o.GetComponent<MeshRenderer>() is MeshRenderer renderer && renderer && renderer.enabled && renderer.material != null)
            {
                Vector3 p = o.transform.position;
                if (Math.Abs(p.x - c.x) < 20 && Math.Abs(p.y - c.y) < 20)
                    parts += " " + renderer.material.name + " at " + XY(p);
            }
            if (o.GetComponent<Animator>() is Animator animator && animator && animator.state != null)
                parts += " {" + animator.state + "}";
            // Objects with nothing to report print no line.
            if (parts != "")
                Console.WriteLine(o.name + ":" + parts);
        }
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player)
            Console.WriteLine("player on " + (player.transform.parent ? player.transform.parent.name : "nothing"));
    }

    /// <summary>
    /// One decimal in the invariant culture: a point at 1.86, -0.37 prints as "1.9, -0.4".
    /// </summary>
    static string XY(Vector3 p) => p.x.ToString("0.0", Invariant) + ", " + p.y.ToString("0.0", Invariant);
}
