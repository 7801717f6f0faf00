/*
 * Builds each level's objects. The start installs Build as the engine's scene builder, and the
 * engine calls it at the end of the frame in which a level was loaded, after removing the old
 * level's root objects that were not kept. Make creates and registers each object, Box gives it a
 * box collider, Switch ties a trigger switch to a device, and Set fills private fields. Adding a
 * component runs its Awake at once, so creation order matters: children and needed components come
 * before the scripts that look them up.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds a level's objects with the real components, joined as a level file would hold them.
/// Every level has the same layout; only the goal's script differs.
/// </summary>
public static class Level
{
    /// <summary>
    /// Indexed by the build index of the level being built. Index 0 gets ToLevel2 and index 3 gets
    /// LevelControl, so the four entries cover the first four levels of the build list.
    /// </summary>
    static readonly System.Type[] Goals = { typeof(ToLevel2), typeof(ToLEvel3), typeof(ToLevel4), typeof(LevelControl) };

    public static void Build(string scene)
    {
        // The tag lets Camera.main find this camera. A screen point maps to the world by adding
        // this position, so a click at screen (3, 1) lands at the key's x and y.
        var camera = Make("Main Camera", 0, 0);
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // First, so that the clips are loaded before any switch plays one.
        Make("SoundManager", 0, 0).AddComponent<AudioSource>().gameObject.AddComponent<SoundManager>();
        var music = Make("Music", 0, 0);
        music.tag = "Music";
        music.AddComponent<AudioSource>();
        music.AddComponent<DontDestroy>();

        // The ground's top edge is at y 0 (centre -0.5, height 1). The block spans y 0.01 to 1.01
        // and the spikes span 0 to 0.5, so both rest on the ground.
        Box(Make("Ground", 0, -0.5f), 40, 1);
        Box(Make("Wall", 10, 2), 1, 4);
        var block = Make("Block", 9, 0.51f);
        block.AddComponent<Pushable>();
        Box(block, 1, 1);
        Box(Make("Spikes", -5, 0.25f), 2, 0.5f).gameObject.AddComponent<DeathZone>();
        Box(Make("Key", 3, 1), 0.5f, 0.5f, true).gameObject.AddComponent<Key>();
        var door = Box(Make("Door", 7, 1.5f), 0.5f, 3, true).gameObject;
        door.AddComponent<SpriteRenderer>();
        door.AddComponent<Animator>();
        door.AddComponent<KeyDoor>();
        Box(Make("Goal", 15, 1), 1, 2, true).gameObject.AddComponent(Goals[SceneManager.GetActiveScene().buildIndex]);
        Bride();

        // Deactivate, added first, is the default that the animator enters on its first frame.
        // Activate has length 0, so it holds until another state is played.
        var fan = Make("Fan", -8, 0);
        var fanAnimator = fan.AddComponent<Animator>();
        fanAnimator.AddState("Deactivate");
        fanAnimator.AddState("Activate", 0, null, new FanAnimationActivate(), new FanAnimationDeactivate(),
            new FanSpeedController { fanspeed = 2 }, new AnimationFPSSetter { fps = 120 });
        fan.AddComponent<Wind_Speed_Controll_InPrefab>().wind_speed = 1;
        // As a child of the fan, the windbox sits at world (-8, 2). Its effector and renderer
        // start disabled, and the engine sends no FixedUpdate or Update to disabled behaviours.
        var windbox = Box(Make("Windbox", 0, 2, fan), 2, 4, true).gameObject;
        windbox.AddComponent<AreaEffector2D>().enabled = false;
        windbox.AddComponent<SpriteRenderer>().enabled = false;
        windbox.AddComponent<WindBocSizeControl>();
        var fanDevice = Make("FanDevice", 0, 0, fan).AddComponent<GenericDevice>();
        var lift = Make("Lift", 12, 3);
        var liftAnimator = lift.AddComponent<Animator>();
        liftAnimator.AddState("Deactivate");
        liftAnimator.AddState("Activate");
        var liftDevice = Make("LiftDevice", 0, 0, lift).AddComponent<GenericDevice>();

        var lever = Switch(Make("Lever", -3, 1), 0.5f, 0.5f, fanDevice);
        lever.switchWithColliderClick = true;
        Set(lever.gameObject.AddComponent<animationSpeedControl>(), "animationspeed", 0.5f);
        Switch(Make("Plate", 2, 0.05f), 1, 0.1f, liftDevice).activeWhileTouchingObject = true;

        var cursor = Make("Cursor", 0, 0);
        cursor.AddComponent<Animator>();
        cursor.AddComponent<mouseCursor>();
        Box(Make("Button", 0, 8), 2, 1).gameObject.AddComponent<Pulsing>().cursor = new Texture2D { name = "hand" };
        Make("CanvasCursor", 0, 0).AddComponent<CanvasMouseScript>();
        var menu = Make("Menu", 0, 0);
        menu.AddComponent<ChangeScene>();
        menu.AddComponent<LevelButtonManager>();
        menu.AddComponent<QuitApplication>();
        menu.AddComponent<TestScript>();
        menu.AddComponent<ToCredits>();
    }

    /// <summary>The bride: her checks, sensors and click targets first, as her Awake looks them up.</summary>
    static void Bride()
    {
        var bride = Make("Bride", 0, 0);
        Make("GroundCheck", 0, 0, bride);
        Make("CeilingCheck", 0, 2, bride);
        // Jumping lasts 0.5 and then returns to bride_walk. At 0.02 a frame and speed 1, that is
        // about 25 steps; the fall takes about 100.
        var bot = Make("Bridebot", 0, 0, bride);
        bot.tag = "Bridebot";
        bot.AddComponent<SpriteRenderer>();
        var animator = bot.AddComponent<Animator>();
        animator.AddState("bride_walk");
        animator.AddState("Jumping", 0.5f, "bride_walk", new JumpAnimationBehavior());
        animator.AddState("bride_fall_inplace", 2, "bride_walk");
        animator.AddState("bride_defeated", 1, "bride_walk", new Death());
        Box(Make("WallSensor", 0.5f, 1, bride), 0.2f, 1, true).gameObject.AddComponent<TriggerCollider>();
        Box(Make("ClickTarget", 0, 0.9f, bride), 0.8f, 1.2f, true).gameObject.AddComponent<ClickJump>();
        Box(Make("Head", 0, 1.8f, bride), 0.6f, 0.4f, true).gameObject.AddComponent<Headshot>();
        // The body stands clear of the ground check, which counts any collider on the ground's layer.
        Box(bride, 0.8f, 1.7f).offset = new Vector2(0, 1.15f);
        bride.AddComponent<Rigidbody2D>();
        bride.AddComponent<KeyHolder>();
        // Every object made here stays on layer 0, so the ground falls in this mask only if
        // Default is the first name in the layer list.
        Set(bride.AddComponent<PlatformerCharacter2D_Bride>(), "m_WhatIsGround", (LayerMask)(1 << LayerMask.NameToLayer("Default")));
        bride.AddComponent<Platformer2DUserControl_Bride>();
    }

    /// <summary>
    /// Each switch is a trigger box whose animator starts in TriggerDeactivate, with its activator
    /// pointed at the device. The caller sets the rest.
    /// </summary>
    static GenericActivator Switch(GameObject o, float width, float height, GenericDevice device)
    {
        Box(o, width, height, true);
        var animator = o.AddComponent<Animator>();
        animator.AddState("TriggerDeactivate");
        animator.AddState("TriggerActivate");
        var activator = o.AddComponent<GenericActivator>();
        activator.deviceToActivate = device;
        return activator;
    }

    /// <summary>
    /// The parent is set before the local position, so x and y are relative to the parent. The
    /// constructor also lists the object with the engine, where Find returns the first of any
    /// objects with the same name.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    static Collider2D Box(GameObject o, float width, float height, bool trigger = false)
    {
        // An existing box is reused, so a second call resizes it instead of adding another.
        var box = o.GetComponent<BoxCollider2D>() ?? o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>Gives a private serialized field its value, as loading the level file does.</summary>
    static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
}
