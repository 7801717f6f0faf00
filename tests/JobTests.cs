/*
 * Drives the game through Game.Run with typed command lines, then checks objects found by name,
 * animator parameters and captured console output. xUnit builds a new instance for each test, so
 * the constructor redirects the console, clears held buttons and calls Game.Begin before every
 * test. Run clears the captured text first, so its return holds only what the given lines printed.
 * The helpers look objects up again on every call, so after a reload they reach the new scene's
 * objects.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test a job of the game, then the rules they rest on, each through the start's
/// "Level 1" and its typed lines. One class, so the tests never share the engine at once.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Receives all console output once the constructor points Console at it; Run empties it per
    /// call.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        // Input.down is static; a button added by one test would otherwise still be held in the
        // next.
        Input.down.Clear();
        Game.Begin();
    }

    string Run(params string[] lines)
    {
        // Clearing first means a returned string never carries text from earlier calls or from
        // Game.Begin.
        output.GetStringBuilder().Clear();
        foreach (var line in lines) Game.Run(line);
        return output.ToString();
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Animator Bride => Get<Animator>("Bridebot");
    static Vector2 Velocity => Get<Rigidbody2D>("Bride").velocity;
    /// <summary>
    /// The sign of the scale's x shows her facing: 1 at start, -1 once she turns.
    /// </summary>
    static float FacingX => GameObject.Find("Bride").transform.localScale.x;

    [Fact]
    public void Walking_SpeedGrowsOnTheGroundAndIsClamped()
    {
        Run("step 2");
        // The last argument compares to three decimal places.
        Assert.Equal(0.1f, Velocity.x, 3);
        Assert.True(Bride.GetBool("Ground"));
        Assert.Equal(1f, Bride.parameters["Speed"]);
        Run("step 200");
        Assert.Equal(10f, Velocity.x, 3);
        // A fall of -50 comes back as -20 after one step, so vertical speed is capped while x
        // stays at 10.
        Get<Rigidbody2D>("Bride").velocity = new Vector2(10, -50);
        Run("step");
        Assert.Equal(-20f, Velocity.y);
    }

    [Fact]
    public void Walking_InTheAirSheKeepsHerSpeedAndAClickDoesNotJump()
    {
        Run("step 3");
        // Lifting her to y 5 takes her off the ground, so the next steps run the airborne case.
        GameObject.Find("Bride").transform.position = new Vector3(0, 5);
        var said = Run("step 2", "click 0 5.9");
        Assert.False(Bride.GetBool("Ground"));
        Assert.Equal(0.3f, Velocity.x, 3);
        Assert.DoesNotContain("play arrow", said);
        Assert.Equal(0f, Velocity.y);
    }

    [Fact]
    public void Turning_AtASolidWallSheFlipsAndStops()
    {
        // The sensor touching a key neither turns nor stops her; only the wall does.
        Run("step 2", "touch WallSensor Key");
        Assert.Equal(1f, FacingX);
        Run("touch WallSensor Wall");
        Assert.Equal(-1f, FacingX);
        Assert.Equal(0f, Velocity.x);
    }

    [Fact]
    public void Turning_AFreeBlockGivesNoBumpUntilItIsBlocked()
    {
        Run("step 2");
        var block = GameObject.Find("Block");
        // At x 5 the block is free, so touching it gives no turn.
        block.transform.position = new Vector3(5, 0.51f);
        Run("touch WallSensor Block");
        Assert.Equal(1f, FacingX);
        // Only moving it to x 9 makes it blocked, and the turn comes on the next step, not on a
        // new touch.
        block.transform.position = new Vector3(9, 0.51f);
        Assert.Contains("Can't push, time to bounce", Run("step"));
        Assert.Equal(-1f, FacingX);
    }

    [Fact]
    public void ClickJump_JumpsOnceFromTheGround()
    {
        Run("step 2");
        // Two clicks at body height, yet only one arrow sound: she no longer counts as grounded
        // for the second.
        var said = Run("click 0 0.9", "click 0 0.9");
        Assert.Single(Regex.Matches(said, "play arrow"));
        Assert.True(Bride.GetCurrentAnimatorStateInfo(0).IsName("Jumping"));
        Assert.Equal(8f, Velocity.y, 3);
    }

    [Fact]
    public void Headshot_KnocksHerOutAndSheStopsWhileItLasts()
    {
        Run("step 2");
        // Clicking at head height, 1.8, rather than 0.9 makes the shot a headshot.
        Assert.Contains("play arrow", Run("click 0 1.8", "step"));
        Assert.True(Bride.GetCurrentAnimatorStateInfo(0).IsName("bride_fall_inplace"));
        Assert.Equal(0f, Velocity.x);
        // After 110 steps the knockout has ended and she walks again.
        Run("step 110");
        Assert.True(Velocity.x > 0);
    }

    [Fact]
    public void DeathZone_KillsAndReloadsTheLevelWhenTheStateEnds()
    {
        // The old reference is kept so that, once it is destroyed by the reload, it tests false.
        var bride = GameObject.Find("Bride");
        Run("touch Bride Spikes", "step");
        Assert.Equal(LayerMask.NameToLayer("DeathZone"), GameObject.Find("Spikes").layer);
        Assert.Contains("YOU ARE DEAD", Run("touch Bride Spikes", "step"));
        Assert.True(Bride.GetCurrentAnimatorStateInfo(0).IsName("bride_defeated"));
        Assert.Equal(0f, Velocity.x);
        // Sixty steps let the defeated state finish, which reloads Level 1 with a new Bride.
        Run("step 60");
        Assert.False(bride);
        Assert.True(GameObject.Find("Bride"));
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Switches_ClickTogglesAndTouchHoldsTheirDevices()
    {
        // The first step puts both devices in their off state.
        Assert.Contains("play Chunk2", Run("step"));
        Assert.Equal("Deactivate", Get<Animator>("Lift").state);
        Assert.Equal(LayerMask.NameToLayer("Clickables"), GameObject.Find("Lever").layer);
        // The lever sits at (-3, 1); each click flips the fan between on and off.
        Assert.Contains("play Chunk1", Run("click -3 1"));
        Assert.Equal("TriggerActivate", Get<Animator>("Lever").state);
        Assert.Equal("Activate", Get<Animator>("Fan").state);
        Assert.Contains("play Chunk2", Run("click -3 1"));
        Assert.Equal("Deactivate", Get<Animator>("Fan").state);
        Run("touch Bride Plate");
        Assert.Equal("TriggerActivate", Get<Animator>("Plate").state);
        Assert.Equal("Activate", Get<Animator>("Lift").state);
        // Leaving the plate undoes what touching it held on.
        Run("leave Bride Plate");
        Assert.Equal("Deactivate", Get<Animator>("Lift").state);
    }

    [Fact]
    public void Keys_OpenTheirDoorOnlyOnceCollected()
    {
        Run("step");
        // Both take the same pink once the first step has run.
        Assert.Equal(Key.GetKeyColor(Key.KeyType.Pink), Get<SpriteRenderer>("Key").color);
        Assert.Equal(Key.GetKeyColor(Key.KeyType.Pink), Get<SpriteRenderer>("Door").color);
        Run("touch Bride Door");
        Assert.False(Get<Animator>("Door").GetBool("Open"));
        // The step after touching the key is what removes it.
        Run("touch Bride Key", "step");
        Assert.Null(GameObject.Find("Key"));
        Run("touch Bride Door");
        Assert.True(Get<Animator>("Door").GetBool("Open"));
        // Opening the door uses up the key.
        Assert.False(Get<KeyHolder>("Bride").HasKey(Key.KeyType.Pink));
    }

    [Fact]
    public void LevelFlow_GoalsLeadThroughTheLevelsAndButtonsLoadThem()
    {
        // Each goal leads to the next level, and Level 4's leads back to Level 1.
        foreach (var next in new[] { "Level 2", "Level 3", "Level 4", "Level 1" })
        {
            Assert.Contains("play Kiss", Run("step", "touch Bride Goal", "step"));
            Assert.Equal(next, SceneManager.GetActiveScene().name);
        }
        Run("call Menu ChangeToScene Level 3", "step");
        Assert.Equal("Level 3", SceneManager.GetActiveScene().name);
        var bride = GameObject.Find("Bride");
        // Restart reloads the current scene, so the old Bride is gone while the level name stays.
        Run("call Menu Restart", "step");
        Assert.Equal("Level 3", SceneManager.GetActiveScene().name);
        Assert.False(bride);
    }

    [Fact]
    public void Sound_PlaysKnownClipsFromOneManager()
    {
        // A second manager, added before any step, is removed on the first step and the scene's
        // one stays Instance.
        var second = new GameObject("Second");
        second.AddComponent<AudioSource>();
        second.AddComponent<SoundManager>();
        Run("step");
        Assert.False(second);
        Assert.Same(Get<SoundManager>("SoundManager"), SoundManager.Instance);
        // Run with no lines only clears the captured output.
        Run();
        SoundManager.PlaySound("Church bells");
        SoundManager.PlaySound("church bells");
        // The lowercase name prints nothing, so exactly one line is printed.
        Assert.Equal("play Church bells", output.ToString().Trim());
    }

    [Fact]
    public void Music_SurvivesLevelLoadsAndTheNewCopyGoes()
    {
        var music = GameObject.Find("Music");
        // The two steps after the goal let the new scene's Music copy be removed while the old one
        // carries on.
        Run("step", "touch Bride Goal", "step", "step");
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("Music")));
    }

    [Fact]
    public void Fans_TheOnStateRunsTheWindAndLeavingItStopsTheWindbox()
    {
        Run("step");
        var fan = Get<Animator>("Fan");
        // fan_speed is 1 while off and 2 while on.
        Assert.Equal(1, fan.parameters["fan_speed"]);
        Run("click -3 1");
        Assert.True(Get<AreaEffector2D>("Windbox").enabled && Get<SpriteRenderer>("Windbox").enabled);
        Assert.Equal(2, fan.parameters["fan_speed"]);
        Run("click -3 1");
        Assert.False(Get<AreaEffector2D>("Windbox").enabled || Get<SpriteRenderer>("Windbox").enabled);
    }

    [Fact]
    public void AnimationSpeed_StatesAndStartSetIt()
    {
        Run("step 2");
        Assert.Equal(0.5f, Get<Animator>("Lever").speed);
        Run("click -3 1");
        Assert.Equal(2f, Get<Animator>("Fan").speed);
        // A body-height click jumps; 30 steps later the Jump flag has been cleared.
        Run("click 0 0.9");
        Assert.True(Bride.GetBool("Jump"));
        Run("step 30");
        Assert.False(Bride.GetBool("Jump"));
    }

    [Fact]
    public void Cursor_FollowsThePointerHoversAndFiresOverColliders()
    {
        Run("step");
        Assert.False(Cursor.visible);
        var cursor = Get<Animator>("Cursor");
        // A click where no collider lies prints no button message.
        Assert.DoesNotContain("Pressed primary button.", Run("click 0 5", "step"));
        Run("mouse -3 1", "step");
        Assert.True(cursor.GetBool("Hovering"));
        Assert.Equal("(-3.00, 1.00)", GameObject.Find("Cursor").transform.position.ToString());
        Assert.Contains("Pressed primary button.", Run("click -3 1", "step"));
        Assert.True(cursor.GetBool("Firing"));
        Run("mouse 0 5", "step");
        Assert.False(cursor.GetBool("Hovering"));
        // No step follows here, so the hand texture and Hovering come from the move itself.
        Run("mouse 0 8");
        Assert.Equal("hand", Cursor.texture.name);
        Assert.True(cursor.GetBool("Hovering"));
        Run("mouse 0 5");
        Assert.Null(Cursor.texture);
        Assert.False(cursor.GetBool("Hovering"));
    }

    [Fact]
    public void Quit_LogsAndQuits()
    {
        var said = Run("call Menu Quit");
        Assert.Contains("has quit the game", said);
        Assert.True(Application.quitting);
        // The flag is static and would otherwise stay set for later tests.
        Application.quitting = false;
    }

    [Fact]
    public void InputReader_ReadsTheButtonsWithoutFault()
    {
        Input.down.Add("Jump");
        Input.axes["Horizontal"] = 1;
        var said = Run("step 2");
        // Axes are not cleared by the constructor, so they are cleared here.
        Input.axes.Clear();
        Assert.DoesNotContain("Exception", said);
        // The speed matches a walk without input, so reading the buttons leaves walking unchanged.
        Assert.Equal(0.1f, Velocity.x, 3);
    }

    [Fact]
    public void Greeting_LogsHelloAtStart()
    {
        Assert.Contains("Hello, world!", Run("step"));
    }
}
