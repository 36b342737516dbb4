using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a freshly loaded scene, built as the example builds it, through the stand-in's frames.
public class GameTests
{
    /// <summary>
    /// Static so the handler is added only once; adding it in the instance constructor would add
    /// one more handler for every test, and each load would then build its scene once per handler.
    /// </summary>
    static GameTests() => SceneManager.sceneLoaded += Scenes.Build;

    public GameTests()
    {
        // The music player outlives loads, so it is destroyed here. The load's frames apply that
        // destroy, and the fresh level's player is then the only one.
        if (MusicPlayer.main)
            Object.Destroy(MusicPlayer.main.gameObject);
        PlayerController.MinorCount = 3;
        Time.timeScale = 1;
        Input.SetAxis("Horizontal", 0);
        Load("SampleScene");
        // With drag 10, each frame divides the velocity by 1 + 10/60, so 2 becomes about 1.71; at
        // 0 the velocities the tests assert stay exact.
        Mom.rigid.drag = 0;
    }

    static PlayerController Mom => PlayerController.main;
    static T Find<T>(string name) where T : Component => Object.FindObjectsOfType<T>().First(c => c.gameObject.name == name);
    static string Scene => SceneManager.GetActiveScene().name;

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // The first frame ends with the load and the build. The second runs Start on the new
        // behaviours, then their Update.
        Frames(2);
    }

    static void MoveMom(float x, float y = 0.5f)
    {
        Mom.transform.position = new Vector3(x, y, 0);
        Engine.Frame();
    }

    [Fact]
    public void WalkSetsVelocityDirectionScaleAndAnimation()
    {
        Mom.rigid.velocity = new Vector2(0, 0.5f);
        // Axis 0.5 times Speed 4 gives x velocity 2, while the y of 0.5 set above is kept.
        Input.SetAxis("Horizontal", 0.5f);
        Engine.Frame();
        Assert.Equal((2f, 0.5f), (Mom.rigid.velocity.x, Mom.rigid.velocity.y));
        Engine.Frame();
        Assert.Equal((-1, -1f, ShakingObject.State.Walk), (Mom.dir, Mom.transform.localScale.x, Mom.Anim.state));
        Input.SetAxis("Horizontal", -1);
        Frames(2);
        Assert.Equal((1, 1f), (Mom.dir, Mom.transform.localScale.x));
        // An axis of 0.05 is expected to count as no input: x velocity stays at the -4 left by the
        // last two frames (-1 × Speed 4), and the animation goes idle.
        Input.SetAxis("Horizontal", 0.05f);
        Engine.Frame();
        Assert.Equal((-4f, ShakingObject.State.Idle), (Mom.rigid.velocity.x, Mom.Anim.state));
    }

    [Fact]
    public void InputIsIgnoredWhileTimeScaleIsZero()
    {
        Time.timeScale = 0;
        Input.SetAxis("Horizontal", 1);
        Input.PressButton("Jump");
        Engine.Frame();
        Assert.Equal((0f, 0f, 1), (Mom.rigid.velocity.x, Mom.rigid.velocity.y, Mom.dir));
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        Mom.rigid.velocity = new Vector2(3, 0);
        Input.PressButton("Jump");
        Engine.Frame();
        Assert.Equal((0f, 6f), (Mom.rigid.velocity.x, Mom.rigid.velocity.y));
        Mom.rigid.velocity = new Vector2(0, 0);
        // At y 2 her box spans 1.5 to 2.5, well above the ground's top at 0, so the jump press
        // that follows is expected to do nothing.
        MoveMom(0, 2);
        Input.PressButton("Jump");
        Engine.Frame();
        Assert.False(Mom.Grounded);
        Assert.Equal(0f, Mom.rigid.velocity.y);
    }

    [Fact]
    public void DucklingHopsToTheGroundOnMomsSide()
    {
        var duckling = Mom.Minors[0];
        MoveMom(5);
        // Moving Mom from x 0 to 5 sets the first duckling jumping, its body unsimulated, toward
        // (5.7, 0.45). Within 10 frames it lands there with physics back on.
        Assert.Equal((MinorController.MinState.Jumping, false, ShakingObject.State.Walk), (duckling.st, duckling.GetComponent<Rigidbody2D>().simulated, duckling.Anim.state));
        Assert.Equal((5.7f, 0.45f), (duckling.NewPlace.x, duckling.NewPlace.y));
        Assert.Equal(1f, duckling.transform.localScale.x);
        Frames(10);
        Assert.Equal((MinorController.MinState.Idle, true, ShakingObject.State.Idle), (duckling.st, duckling.GetComponent<Rigidbody2D>().simulated, duckling.Anim.state));
        Assert.Equal(duckling.NewPlace, duckling.transform.position);
    }

    [Fact]
    public void DucklingClimbsOverGroundThatBlocksItsSpot()
    {
        var rock = new GameObject("Rock") { layer = Scenes.GroundLayer };
        // A 1 × 1 rock at (6.1, 0.5) spans x 5.6 to 6.6 and y 0 to 1, which covers the 5.7 spot,
        // so the spot is expected one unit higher, at y 1.45.
        rock.transform.position = new Vector3(6.1f, 0.5f, 0);
        rock.AddComponent<Collider2D>();
        MoveMom(5);
        Assert.Equal((5.7f, 1.45f), (Mom.Minors[0].NewPlace.x, Mom.Minors[0].NewPlace.y));
    }

    [Fact]
    public void KillDuckTakesTheLastDucklingAndEndsWithNoneLeft()
    {
        var ducklings = Mom.Minors.ToList();
        var fox = Find<ActionKillDuck>("Fox");
        fox.Do();
        Engine.Frame();
        Assert.Equal((2, 2), (Mom.Minors.Count, PlayerController.MinorCount));
        Assert.True(ducklings[2] == null);
        Assert.Same(ducklings[1], Mom.Minors[1]);
        // Three more kills with only two ducklings left; reaching zero is expected to load Ending0
        // and set MinorCount to 0 by the end of the frame.
        fox.Do();
        fox.Do();
        fox.Do();
        Engine.Frame();
        Assert.Equal(("Ending0", 0), (Scene, PlayerController.MinorCount));
        // Scenes.Build gives Ending0 the menu's components, and after the next frame the count is
        // back at 3.
        Engine.Frame();
        Assert.Equal(3, PlayerController.MinorCount);
    }

    [Fact]
    public void LevelTrimsItsDucklingsWithoutLoweringTheCount()
    {
        PlayerController.MinorCount = 1;
        Load("SampleScene");
        Assert.Equal((1, 1), (Mom.Minors.Count, PlayerController.MinorCount));
        Assert.Equal("Duckling 1", Mom.Minors[0].gameObject.name);
        Assert.Single(Object.FindObjectsOfType<MinorController>());
    }

    [Theory]
    [InlineData(2, "Ending1")]
    [InlineData(1, "Ending2")]
    [InlineData(0, "Ending3")]
    public void EndingFollowsTheDucklingsLeft(int ducklings, string ending)
    {
        PlayerController.MinorCount = ducklings;
        MoveMom(26);
        Assert.Equal(ending, Scene);
    }

    [Fact]
    public void MenuButtonLoadsTheLevel()
    {
        Load("Menu");
        Scenes.Begin.Journey();
        Engine.Frame();
        Assert.Equal("SampleScene", Scene);
    }

    [Fact]
    public void ActionTriggerFiresForThePlayerOnly()
    {
        var stranger = new GameObject("Stranger");
        stranger.transform.position = new Vector3(-4, 0.5f, 0);
        stranger.AddComponent<Collider2D>();
        Engine.Frame();
        Assert.Equal("SampleScene", Scene);
        MoveMom(-4);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void InteractionTriggerAsksForTheTipAndFiresOnEachUse()
    {
        MoveMom(8.5f);
        Assert.True(UseTip.main.ShowTip);
        Assert.True(Scenes.Log);
        Input.PressButton("Use");
        Engine.Frame();
        Input.PressButton("Use");
        Engine.Frame();
        Assert.False(Scenes.Log);
        Assert.Equal(2, Scenes.Walls().Length);
    }

    [Fact]
    public void SequenceRunsItsActions()
    {
        MoveMom(18);
        Engine.Frame();
        Assert.True(BlackScreenHeartBeat.main.Panel.enabled);
        Assert.Equal((2, false), (Mom.Minors.Count, MusicPlayer.main.GetComponent<AudioSource>().isPlaying));
    }

    [Fact]
    public void DialogLineShowsForItsTimeWithASound()
    {
        MoveMom(3, 2);
        Find<DialogLine>("River bank").Do();
        Engine.Frame();
        Assert.True(DialogSystem.main.DialogBox.enabled);
        Assert.Equal("Stay close, little ones.", DialogSystem.main.Line.text);
        Assert.Equal(3f, Find<Transform>("Quack(Clone)").position.x);
        // Time 2 is 120 frames at 1/60, so the line is still shown after 120 frames (1 + 119) and
        // gone by 122, with its text cleared.
        Frames(119);
        Assert.True(DialogSystem.main.DialogBox.enabled);
        Frames(2);
        Assert.False(DialogSystem.main.DialogBox.enabled);
        Assert.Equal("", DialogSystem.main.Line.text);
    }

    [Fact]
    public void UseTipShowsAbovePlayerThenHides()
    {
        MoveMom(13);
        Engine.Frame();
        var tip = UseTip.main;
        var screen = CameraControl.main.GetComponent<Camera>().WorldToScreenPoint(Mom.transform.position + 1.3f * Vector3.up);
        Assert.Equal((true, true), (tip.panel.enabled, tip.text.enabled));
        Assert.Equal((screen.x, screen.y), (tip.panel.transform.position.x, tip.panel.transform.position.y));
        MoveMom(0);
        Frames(12);
        Assert.True(tip.panel.enabled);
        Frames(2);
        Assert.Equal((false, false, false), (tip.ShowTip, tip.panel.enabled, tip.text.enabled));
    }

    [Fact]
    public void BlackoutShowsForItsTimeThenStaysOff()
    {
        Find<ActionBlackScreen>("Tunnel").Do();
        // 359 frames and then 2 more bracket 360 frames, six seconds at 1/60. After that the panel
        // is expected to stay off for another second while Active stays true.
        Frames(359);
        Assert.True(BlackScreenHeartBeat.main.Panel.enabled);
        Frames(2);
        Assert.False(BlackScreenHeartBeat.main.Panel.enabled);
        Frames(60);
        Assert.True(BlackScreenHeartBeat.main.Active);
        Assert.False(BlackScreenHeartBeat.main.Panel.enabled);
    }

    [Fact]
    public void MusicSurvivesLoadsAndChangesAndStops()
    {
        var player = MusicPlayer.main;
        var source = player.GetComponent<AudioSource>();
        Find<ActionMusicChange>("River bank").Do();
        Assert.Equal(("River", true), (source.clip.name, source.isPlaying));
        Load("SampleScene");
        Assert.Same(player, MusicPlayer.main);
        Assert.Single(Object.FindObjectsOfType<MusicPlayer>());
        Assert.Equal("River", source.clip.name);
        MoveMom(-20);
        Engine.Frame();
        Assert.Equal(CameraControl.main.transform.position.x, player.transform.position.x);
        Find<ActionMusicStop>("Tunnel").Do();
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void WorldActions()
    {
        var wall = Find<ActionCreateInvWall>("Bridge");
        wall.aim.rotation = Quaternion.Euler(0, 0, 30);
        wall.Do();
        wall.Do();
        var walls = Scenes.Walls();
        Assert.Equal(2, walls.Length);
        Assert.All(walls, w => Assert.Equal((6f, 1.5f, 30f), (w.position.x, w.position.y, w.rotation.eulerAngles.z)));
        var destroy = Find<ActionDestroy>("Bridge");
        destroy.Do();
        // Destroy waits for the end of the frame, so the log still stands until Engine.Frame runs;
        // the second Do then targets a destroyed log.
        Assert.True(Scenes.Log);
        Engine.Frame();
        Assert.False(Scenes.Log);
        destroy.Do();
        Find<SceneChange>("Back to menu").Do();
        Assert.Equal("SampleScene", Scene);
        Engine.Frame();
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void CameraEasesAheadOfThePlayerWithinItsClamps()
    {
        var camera = CameraControl.main.transform;
        MoveMom(5);
        Mom.rigid.velocity = new Vector2(0.5f, 0);
        var before = camera.position;
        Engine.Frame();
        // The expected target is Mom's x of 5 plus twice her x velocity, 5 + 1 = 6, at y 3.5. The
        // camera is expected to cover 10% of the gap in one frame and keep its z.
        var target = new Vector3(5 + 2 * 0.5f, 3.5f, before.z);
        Assert.Equal(before.x + (target.x - before.x) * 0.1f, camera.position.x, 0.01f);
        Assert.Equal(before.z, camera.position.z);
        Mom.rigid.velocity = new Vector2(0, 0);
        MoveMom(-50, -20);
        // 100 frames close almost the whole gap, so the camera ends at its clamp: (-2, 3) on the
        // left and bottom, and x 32 on the right.
        Frames(100);
        Assert.Equal((-2f, 3f), (camera.position.x, camera.position.y));
        MoveMom(100);
        Frames(100);
        Assert.Equal(32f, camera.position.x, 0.001f);
    }

    [Fact]
    public void Scenery()
    {
        var sprite = Mom.Minors[2].Anim;
        // The third duckling's sprite starts at x -3. After 10 walking frames its tilt reaches
        // MaxAngle 10; the next frame turns it to 9 and shifts x to -3 + 0.09.
        Frames(10);
        Assert.Equal(10f, sprite.transform.rotation.eulerAngles.z, 0.001f);
        Engine.Frame();
        Assert.Equal(9f, sprite.transform.rotation.eulerAngles.z, 0.001f);
        Assert.Equal(-3 + 0.09f, sprite.transform.position.x, 0.001f);
        sprite.state = ShakingObject.State.Idle;
        Engine.Frame();
        Assert.Equal(9f / 1.3f, sprite.transform.rotation.eulerAngles.z, 0.001f);
        var camera = CameraControl.main.transform.position;
        var background = Find<Background>("Background").transform.position;
        Assert.Equal((camera.x, 0f, camera.z), (background.x, background.y, background.z));
        var line = Find<LineRenderer>("Reed");
        // The reed's line has two points, the first at x 7 and the second at y 100. The water's
        // texture offset x follows the sine of the elapsed time.
        Assert.Equal((2, 7f, 100f), (line.positionCount, line.GetPosition(0).x, line.GetPosition(1).y));
        Assert.Equal(Mathf.Sin(Time.time), Find<Renderer>("Water").material.mainTextureOffset.x);
    }
}
