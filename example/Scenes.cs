// The engine's part: builds each scene from the project's components when it loads, as the
// editor's scene files would hold them.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Layer of the ground. Mom's and the ducklings' masks are 1 &lt;&lt; 8 = 256, so they match
    /// only objects on it.
    /// </summary>
    public const int GroundLayer = 8;
    /// <summary>
    /// Set on each menu build. Once the next load destroys that menu, it compares equal to null.
    /// </summary>
    public static BeginJourney Begin;
    public static GameObject Log;

    // The copies of the wall prefab that stand now.
    public static Transform[] Walls() => Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "Wall(Clone)").ToArray();

    /// <summary>
    /// Every scene name other than SampleScene, such as Menu or an Ending scene, gets the menu's
    /// two components.
    /// </summary>
    public static void Build(Scene scene)
    {
        if (scene.name == "SampleScene")
            Level();
        else
        {
            var menu = new GameObject("Menu");
            menu.AddComponent<RefreshDucks>();
            Begin = menu.AddComponent<BeginJourney>();
        }
    }

    static GameObject Make(string name, float x, float y)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static T Add<T>(string name, float x, float y) where T : Component, new() => Make(name, x, y).AddComponent<T>();

    static void Box(GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// The sprite is a child at its parent's position. Parenting makes it go when the parent is
    /// destroyed, because the engine drops objects whose parent chain holds a destroyed one.
    /// </summary>
    static ShakingObject Sprite(Transform parent)
    {
        var sprite = Add<ShakingObject>(parent.gameObject.name + " sprite", parent.position.x, parent.position.y);
        sprite.transform.parent = parent;
        sprite.MaxAngle = 10;
        sprite.WalkSpeed = 60;
        sprite.SwimSpeed = 30;
        sprite.Offset = 0.1f;
        sprite.yOffset = 0.5f;
        return sprite;
    }

    /// <summary>
    /// The sequence component goes on the first action's object and is returned, so Trigger or
    /// Interaction fires the whole list; an empty list throws.
    /// </summary>
    static Action Sequence(params Action[] actions)
    {
        var sequence = actions[0].gameObject.AddComponent<ActionSequence>();
        sequence.actions = actions;
        return sequence;
    }

    /// <summary>
    /// Adds a 1 × 2 trigger box around the action's object; Interaction below adds no box.
    /// </summary>
    static void Trigger(Action action)
    {
        action.gameObject.AddComponent<ActionTrigger>().action = action;
        Box(action.gameObject, 1, 2, true);
    }

    static void Interaction(Action action) => action.gameObject.AddComponent<InteractionTrigger>().action = action;

    // Mom starts at x 0 and walks right; the level runs from x -10 to 50 with its top at y 0.
    static void Level()
    {
        var ground = Make("Ground", 20, -5);
        ground.layer = GroundLayer;
        Box(ground, 60, 10, false);

        // At y 0.5 her 1 × 1 box spans y 0 to 1, so its bottom lies on the ground's top at y 0,
        // 0.5 below her centre.
        var mom = Add<PlayerController>("Mom", 0, 0.5f);
        mom.Speed = 4;
        mom.JumpForce = 6;
        mom.GrSensor = new Vector2(0, -0.5f);
        mom.GrSensitivity = 0.1f;
        mom.GroundMask = 1 << GroundLayer;
        mom.gameObject.AddComponent<Rigidbody2D>().drag = 10;
        Box(mom.gameObject, 1, 1, false);
        mom.Anim = Sprite(mom.transform);
        // Ducklings 1 to 3 stand at x -1, -2 and -3 behind Mom and go into Minors in that order,
        // so Minors[0] is Duckling 1; they get no collider.
        for (int n = 1; n <= 3; n++)
        {
            var duckling = Add<MinorController>("Duckling " + n, -n, 0.45f);
            duckling.Number = n;
            duckling.Mom = mom;
            duckling.dist = 1;
            duckling.ground = 1 << GroundLayer;
            duckling.gameObject.AddComponent<Rigidbody2D>();
            duckling.Anim = Sprite(duckling.transform);
            mom.Minors.Add(duckling);
        }

        var camera = Add<CameraControl>("Camera", 0, 3.5f);
        camera.transform.position += -10 * Vector3.forward;
        camera.gameObject.AddComponent<Camera>();
        camera.FollowObject = mom;
        camera.LowerRight = new Vector2(-2, 3);
        camera.UpperLeft = new Vector2(32, 10);
        Add<Background>("Background", 0, 0).aim = camera.transform;

        var music = Add<AudioSource>("Music", 0, 0);
        music.clip = new AudioClip { name = "Theme" };
        music.Play();
        music.gameObject.AddComponent<MusicPlayer>();

        var dialog = Add<DialogSystem>("Dialog", 0, 0);
        dialog.Line = dialog.gameObject.AddComponent<Text>();
        dialog.DialogBox = dialog.gameObject.AddComponent<Image>();
        // An object at y -100, away from the level; the tests find it copied as Quack(Clone) when
        // a line shows.
        dialog.sound = Make("Quack", 0, -100);
        var tip = Add<UseTip>("Use tip", 0, 0);
        tip.panel = tip.gameObject.AddComponent<Image>();
        tip.text = tip.gameObject.AddComponent<Text>();
        tip.text.text = "Use";
        Add<BlackScreenHeartBeat>("Black screen", 0, 0).Panel = Add<Image>("Black panel", 0, 0);

        // String here is the project's component, not System.String, which could not meet Add's
        // Component constraint.
        var reed = Add<String>("Reed", 7, 0);
        reed.gameObject.AddComponent<LineRenderer>();
        reed.Node1 = reed.transform;
        Add<WaterCurrent>("Water", 12, -0.5f).gameObject.AddComponent<Renderer>();

        var toMenu = Add<SceneChange>("Back to menu", -4, 1.5f);
        toMenu.SceneName = "Menu";
        Trigger(toMenu);

        var line = Add<DialogLine>("River bank", 4, 1.5f);
        line.Line = "Stay close, little ones.";
        line.Time = 2;
        var river = line.gameObject.AddComponent<ActionMusicChange>();
        river.ChangeTo = new AudioClip { name = "River" };
        Trigger(Sequence(line, river));

        var bridge = Add<ActionDestroy>("Bridge", 8, 0.5f);
        // The log at x 9 is what the bridge action destroys. Scenes.Log holds it so callers can
        // tell whether it still stands.
        bridge.aim = Log = Make("Log", 9, 0.5f);
        var wall = bridge.gameObject.AddComponent<ActionCreateInvWall>();
        // The wall prefab sits at y -100, out of the way. Copies are placed at the aim object at
        // (6, 1.5).
        wall.prefab = Make("Wall", 0, -100);
        Box(wall.prefab, 0.5f, 3, false);
        wall.aim = Make("Behind the bridge", 6, 1.5f).transform;
        Interaction(Sequence(bridge, wall));

        Interaction(Add<ActionKillDuck>("Fox", 13, 0.5f));

        var tunnel = Add<ActionBlackScreen>("Tunnel", 18, 1.5f);
        // Entering the tunnel runs three actions: the blackout, losing a duckling and stopping the
        // music.
        Trigger(Sequence(tunnel, tunnel.gameObject.AddComponent<ActionKillDuck>(), tunnel.gameObject.AddComponent<ActionMusicStop>()));

        Box(Add<Ending>("Nest", 26, 1.5f).gameObject, 1, 2, true);
    }
}
