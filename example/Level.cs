// The host's part of a scene: one level built from every script, a frame played for each line of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds one fixed test scene in the stub's global object list and runs one frame per input line.
/// describe() then reports the scene's state as a single line of text, which the tests search.
/// </summary>
public class Level {

    private GameObject player;
    private bool started;

    /// <summary>
    /// Reads standard input until it ends. For each line it plays one frame and prints the
    /// description, so the output has exactly one line per input line.
    /// </summary>
    static void Main()
    {
        Level level = new Level();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            level.play(line);
            Console.WriteLine(level.describe());
        }
    }

    public Level()
    {
        // Makes float.Parse and the F2 formats use '.' whatever the machine's locale is. Without
        // it, "0.5" could fail to parse, or print as "0,50", and the expected strings would not
        // match.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // GameObject.all is static and shared by every Level. Clearing it stops objects from an
        // earlier level from getting messages or being returned by find.
        GameObject.all.Clear();
        // Layer 8 marks the ground and the wall. whatIsGround = 1 << 8 = 256 makes
        // Physics2D.OverlapArea count only objects on that layer.
        solid("Ground", 10, -0.5f, 40, 1).layer = 8;
        solid("Wall", 3, 1.5f, 1, 3).layer = 8;
        player = solid("Player", 0, 0.5f, 1, 1);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Player script = player.AddComponent<Player>();
        script.speed = 5;
        script.jumpSpeed = 8;
        script.whatIsGround = 1 << 8;
        // The checks are children of the player, so Transform.position is the player's position
        // plus the local offset. With the player at (0, 0.5), the ground check sits at (0, 0), on
        // the player's bottom edge, and the side checks sit at x = -0.5 and x = 0.5.
        script.groundCheck = place("Ground Check", player.transform, 0, -0.5f, 0.8f, 0.2f).transform;
        script.leftSideCheck = place("Left Side Check", player.transform, -0.5f, 0, 0.2f, 0.8f).transform;
        script.rightSideCheck = place("Right Side Check", player.transform, 0.5f, 0, 0.2f, 0.8f).transform;
        script.sprite = place("Sprite", player.transform, 0, 0, 1, 1).transform;
        script.sprite.gameObject.AddComponent<Animator>();

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>();
        WorldCamera worldCamera = mainCamera.AddComponent<WorldCamera>();
        worldCamera.moveSpeed = 0.5f;
        worldCamera.scaleSpeed = 0.5f;
        worldCamera.positions = new List<WorldCamera.CameraPosition>();
        worldCamera.positions.Add(new WorldCamera.CameraPosition { position = new Vector2(0, 2), size = 4 });
        worldCamera.positions.Add(new WorldCamera.CameraPosition { position = new Vector2(12, 2), size = 6 });
        GameObject zoomCamera = new GameObject("Zoom Camera");
        // The zoom camera starts disabled. It carries no MainCamera tag, so Camera.main always
        // resolves to the main camera.
        zoomCamera.AddComponent<Camera>().enabled = false;
        zoomCamera.AddComponent<ZoomCamera>().player = player.transform;
        GameObject deaths = new GameObject("Deaths");
        deaths.AddComponent<TextMesh>();
        deaths.AddComponent<DeathTracker>().player = script;

        GameObject checkpoint = solid("Checkpoint", 6, 0.5f, 1, 1);
        checkpoint.tag = "Objective";
        Objective objective = checkpoint.AddComponent<Objective>();
        // Both renderers start disabled. describe prints "boxes True" only while both are enabled.
        objective.whiteBox1 = new GameObject("White Box 1").AddComponent<Renderer>();
        objective.whiteBox1.enabled = false;
        objective.whiteBox2 = new GameObject("White Box 2").AddComponent<Renderer>();
        objective.whiteBox2.enabled = false;
        solid("Spikes", 8, 0.5f, 1, 1).tag = "Harmful";
        ObjectiveMove lever = solid("Lever", 10, 0.5f, 1, 1).AddComponent<ObjectiveMove>();
        // The door is placed without a collider, so OverlapArea never finds it.
        lever.target = place("Door", null, 14, 1.5f, 1, 3).transform;
        lever.moveTo = new Vector2(14, 4.5f);
        lever.speed = 1;
        lever.onlyOnce = true;
        GameObject wheel = new GameObject("Wheel");
        ObjectiveRotate turn = solid("Switch", 16, 0.5f, 1, 1).AddComponent<ObjectiveRotate>();
        turn.target = wheel.AddComponent<SimpleRotate>();
        turn.speed = 15;
        solid("Brake", 19, 0.5f, 1, 1).AddComponent<ObjectiveResetRotation>().target = wheel.transform;
        GameObject hint = new GameObject("Hint");
        // The hint starts inactive, so send skips it. describe prints its activeSelf flag.
        hint.SetActive(false);
        solid("Sign", 22, 0.5f, 1, 1).AddComponent<ObjectiveShowText>().target = hint;
        solid("Portal", 26, 0.5f, 1, 1).AddComponent<ObjectiveTeleport>().moveTo = new Vector2(24, 0.5f);
        SimpleMover mover = place("Platform", null, 12, 2, 2, 0.5f).AddComponent<SimpleMover>();
        mover.position1 = new Vector2(12, 1);
        mover.position2 = new Vector2(12, 3);
        mover.speed = 0.5f;
        mover.waitDuration = 2;
        mover.initialWait = 1;
    }

    /// <summary>
    /// The parent is set before localPosition. With a null parent, localPosition is the world
    /// position. The scale also serves as the box size that OverlapArea tests.
    /// </summary>
    private static GameObject place(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector2(x, y);
        o.transform.localScale = new Vector3(width, height, 1);
        return o;
    }

    /// <summary>
    /// The Collider2D lets OverlapArea find the object and is the argument passed in the touch
    /// messages.
    /// </summary>
    private static GameObject solid(string name, float x, float y, float width, float height)
    {
        GameObject o = place(name, null, x, y, width, height);
        o.AddComponent<Collider2D>();
        return o;
    }

    /// <summary>
    /// Returns the first object with that name, in creation order, or null when no name matches.
    /// </summary>
    public GameObject find(string name) { return GameObject.all.Find(o => o.name == name); }

    // A line of input: axes as Name=value, "at X Y" and "touch NAME".
    public void play(string line)
    {
        // Start is sent once, before the first frame's FixedUpdate.
        if (!started)
        {
            send("Start");
            started = true;
        }
        // Axes are cleared every line, so an axis holds only for lines that name it. For example,
        // "Jump=1" followed by an empty line gives Jump 0 on the second frame.
        Input.axes.Clear();
        List<GameObject> touched = new List<GameObject>();
        // "Horizontal=1 at 2 0.5 touch Spikes" sets the Horizontal axis to 1, moves the player to
        // (2, 0.5) and lists Spikes as touched. "at" and "touch" consume their following words
        // through ++i.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length; i++)
        {
            if (words[i] == "at")
            {
                player.transform.position = new Vector2(float.Parse(words[++i]), float.Parse(words[++i]));
            }
            else if (words[i] == "touch")
            {
                touched.Add(find(words[++i]));
            }
            else
            {
                // A word that is neither a keyword nor contains '=' leaves axis[1] out of range,
                // which throws IndexOutOfRangeException.
                string[] axis = words[i].Split('=');
                Input.axes[axis[0]] = float.Parse(axis[1]);
            }
        }
        // The order is FixedUpdate, then the triggers, then Update. Trigger effects are therefore
        // in place before Update runs in the same frame.
        send("FixedUpdate");
        foreach (GameObject other in touched)
        {
            // Each side receives OnTriggerEnter2D carrying the other side's collider.
            other.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
            player.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }
        send("Update");
    }

    /// <summary>
    /// Objects get the message in creation order, and inactive ones are skipped. A component's
    /// enabled flag is not checked. Creating a GameObject during this loop changes the list and
    /// makes foreach throw InvalidOperationException.
    /// </summary>
    private static void send(string message)
    {
        foreach (GameObject o in GameObject.all)
        {
            if (o.activeSelf)
            {
                o.SendMessage(message, null);
            }
        }
    }

    /// <summary>
    /// The wheel angle is recovered from a z-only rotation (0, 0, sin(θ/2), cos(θ/2)) as 2·atan2(z,
    /// w) in degrees. For θ = 15°, atan2 gives 7.5°, which doubles to 15.0.
    /// </summary>
    public string describe()
    {
        Animator animator = find("Sprite").GetComponent<Animator>();
        Camera zoom = find("Zoom Camera").GetComponent<Camera>();
        Quaternion wheel = find("Wheel").transform.rotation;
        return string.Format("player {0} velocity {1} direction {2} jumping {3} scale {4} | {5} | camera {6} size {7:F2} | zoom {8} {9} | boxes {10} | hint {11} | door {12} | platform {13} | wheel {14:F1}",
            player.transform.position, player.GetComponent<Rigidbody2D>().velocity, animator.GetInteger("direction"), animator.GetBool("jumping"),
            animator.transform.localScale.x, find("Deaths").GetComponent<TextMesh>().text, Camera.main.transform.position, Camera.main.orthographicSize,
            zoom.enabled, new Vector2(zoom.rect.x, zoom.rect.y), find("White Box 1").GetComponent<Renderer>().enabled && find("White Box 2").GetComponent<Renderer>().enabled,
            find("Hint").activeSelf, find("Door").transform.position, find("Platform").transform.position, 2 * Math.Atan2(wheel.z, wheel.w) * 180 / Math.PI);
    }
}
