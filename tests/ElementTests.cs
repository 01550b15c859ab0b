/*
 * Checks single level elements by registering a builder for scene 7 that lays out the standard
 * level through Scenes.Level and then adds the element under test. Each test loads that scene,
 * advances time with Host.Run or Host.Step, and asserts on transforms, bodies, renderers and
 * colliders. Solid makes a thin collider strip and CubeAt instantiates the Cube resource. The
 * tests capture the objects they build in local variables that the builder assigns, so those
 * variables stay null until the scene has actually been loaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level elements, each added to level 7 beside its ground and cube, as a level designer
/// places them.
/// </summary>
public class ElementTests : Game
{
    /// <summary>
    /// Loads level 7 with the elements that the builder adds; fields are set before Awake, as a
    /// scene file sets them.
    /// </summary>
    static void LoadWith(Action addElements)
    {
        // Scenes.Level runs before addElements, so the added elements join a level that already
        // holds its usual objects.
        Host.RegisterScene(7, () =>
        {
            Scenes.Level();
            addElements();
        });
        // Load steps one frame after loading, so the new elements have started before the test
        // runs the clock.
        Load(7);
    }

    static Transform CubeAt(float x, float y)
    {
        // A fresh copy of the Cube resource; the tests later read a Rigidbody2D from it.
        GameObject cube = UnityEngine.Object.Instantiate(Resources.Load("Cube") as GameObject);
        cube.transform.position = new Vector3(x, y, 0);
        return cube.transform;
    }

    static GameObject Solid(string name, float x, float y, float width)
    {
        // Gives a strip that is width units wide and half a unit tall, with a BoxCollider2D.
        // Belts, unstable ground, smart grounds and the button push all use it as their surface.
        GameObject solid = Scenes.Child(null, name, x, y);
        solid.transform.localScale = new Vector3(width, 0.5f, 1);
        solid.AddComponent<BoxCollider2D>();
        return solid;
    }

    [Fact]
    public void ConveyorBeltDrivesBodiesAndMirrorsDots()
    {
        ConveyorBelt belt = null;
        Transform dots = null, cube = null;
        LoadWith(() =>
        {
            // The belt is 6 wide and centred on x 20, so its top face is at y 0.25 and the cube
            // placed at (20, 0.75) starts just above it.
            belt = Solid("Belt", 20, 0, 6).AddComponent<ConveyorBelt>();
            // The dots sit 0.4 to the right of the belt's centre, so mirroring shows up as the
            // sign of localPosition.x changing.
            dots = Scenes.Child(belt.gameObject, "Dots", 0.4f, 0).AddComponent<ParticleSystem>().transform;
            cube = CubeAt(20, 0.75f);
        });
        Host.Run(1);
        // A belt left at its defaults moves the cube left, at -0.75 in x after one second.
        Assert.Equal(-0.75f, cube.GetComponent<Rigidbody2D>().velocity.x, 2);
        // Writes the field named movingLeft while the level runs, reversing the belt.
        Scenes.Set(belt, "movingLeft", false);
        Host.Run(1);
        // The range lets the cube's speed still be building up towards 0.75 after the reversal.
        Assert.InRange(cube.GetComponent<Rigidbody2D>().velocity.x, 0.7f, 0.75f);
        // Running right mirrors the dots: x goes from 0.4 to -0.4, and they turn 180 degrees about
        // x.
        Assert.Equal(-0.4f, dots.localPosition.x, 3);
        Assert.Equal(180f, dots.rotation.eulerAngles.x);
    }

    [Fact]
    public void PlatformsRotateAndShift()
    {
        Transform left = null, right = null, pingPong = null, loop = null;
        Vector2[] points = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1) };
        LoadWith(() =>
        {
            right = Scenes.Child(null, "Right", 30, 0).transform;
            right.gameObject.AddComponent<RotatePlatform>();
            left = Scenes.Child(null, "Left", 32, 0).transform;
            // With rotateRight false, the left platform is expected to turn by the same amount as
            // the right one, but the other way.
            Scenes.Set(left.gameObject.AddComponent<RotatePlatform>(), "rotateRight", false);
            // Two Shift objects follow the same three points at speed 0.5; the one with cycle
            // false is kept as pingPong and the one with cycle true as loop.
            foreach (bool cycle in new[] { false, true })
            {
                Shift shift = Scenes.Child(null, "Shift", 0, 0).AddComponent<Shift>();
                Scenes.Set(shift, "speed", 0.5f);
                Scenes.Set(shift, "points", points);
                Scenes.Set(shift, "cycle", cycle);
                if (cycle) loop = shift.transform; else pingPong = shift.transform;
            }
        });
        Host.Run(0.98f);
        // After 0.98 seconds the two z angles are expected to be equal and opposite, at 125
        // degrees.
        Assert.Equal(125f, right.rotation.eulerAngles.z, 2);
        Assert.Equal(-125f, left.rotation.eulerAngles.z, 2);
        // Reloading scene 7 runs the builder again, so pingPong and loop now refer to new Shift
        // objects starting from the first point.
        Load(7);
        // Load has already stepped once, and this loop adds seven more steps.
        for (int step = 1; step < 8; step++) Host.Step();
        // pingPong must be exactly halfway along its first segment. loop must lie on the line x =
        // y with x below 1, which is the diagonal joining its last point back to its first.
        Assert.Equal(new Vector3(0.5f, 0, 0), pingPong.localPosition);
        Assert.True(loop.localPosition.x < 1 && loop.localPosition.x == loop.localPosition.y);
    }

    [Fact]
    public void UnstableGroundFallsAfterItsFirstContact()
    {
        Rigidbody2D ground = null;
        LoadWith(() =>
        {
            ground = Solid("Unstable Ground", 40, 0, 2).AddComponent<Rigidbody2D>();
            // Zero gravity and frozen constraints keep the ground still until its script releases
            // it.
            ground.gravityScale = 0;
            ground.constraints = RigidbodyConstraints2D.FreezeAll;
            ground.gameObject.AddComponent<UnstableGroundScript>();
        });
        Host.Run(0.5f);
        // With nothing on it for half a second, the ground stays exactly at y 0.
        Assert.Equal(0f, ground.transform.position.y);
        // The cube drops onto the strip. Within a second the ground's constraints must be cleared,
        // and it must have fallen more than half a unit.
        CubeAt(40, 1.5f);
        Host.Run(1);
        Assert.Equal(RigidbodyConstraints2D.None, ground.constraints);
        Assert.True(ground.transform.position.y < -0.5f);
    }

    static SmartGround Ground(string name, int id, bool activated, float x)
    {
        // Places a ground one unit wide at y -3. The SmartGroundLinker is read straight after
        // SmartGround is added, so this relies on SmartGround bringing a linker with it. The
        // activated value set here is the ground's starting state.
        SmartGround ground = Solid(name, x, -3, 1).AddComponent<SmartGround>();
        ground.gameObject.AddComponent<SpriteRenderer>();
        ground.GetComponent<SmartGroundLinker>().ID = id;
        ground.activated = activated;
        return ground;
    }

    [Fact]
    public void SmartButtonFlipsGroundsWithItsID()
    {
        SmartGround on = null, off = null, other = null;
        LoadWith(() =>
        {
            // The first button has a child strip with ButtonPush and an Animator, which the cube
            // can land on. The second button shares ID 1 but has no such part.
            GameObject button = Scenes.Child(null, "Smart Button", 50, 0);
            button.AddComponent<SmartGroundLinker>().ID = 1;
            button.AddComponent<SmartButton>();
            GameObject push = Solid("Push", 0, 0, 1);
            push.transform.SetParent(button.transform, false);
            push.AddComponent<ButtonPush>();
            push.AddComponent<Animator>();
            GameObject second = Scenes.Child(null, "Second Smart Button", 58, 0);
            second.AddComponent<SmartGroundLinker>().ID = 1;
            second.AddComponent<SmartButton>();
            // Two grounds share ID 1 in opposite states. A third ground has ID 2 and shows that
            // grounds with another ID are left alone.
            on = Ground("Smart Ground On", 1, true, 52);
            off = Ground("Smart Ground Off", 1, false, 54);
            other = Ground("Smart Ground Other", 2, true, 56);
        });
        // One step applies the starting states: the inactive ground has no collider and an alpha
        // of 0.25.
        Host.Step();
        Assert.False(off.GetComponent<Collider2D>().enabled);
        Assert.Equal(0.25f, off.GetComponent<Renderer>().material.color.a);
        // The cube lands on the first button's push strip at x 50.
        CubeAt(50, 1.5f);
        Host.Run(1);
        // After the press, both ID 1 grounds are inactive, and the one that was on now shows the
        // stroke-only texture. The ID 2 ground stays active and keeps its collider.
        Assert.False(on.activated);
        Assert.False(on.GetComponent<Collider2D>().enabled);
        Assert.Same(Resources.Load("CornerPanelRadius_0px_Stroke_20px"), on.GetComponent<Renderer>().material.mainTexture);
        Assert.Equal(0.25f, on.GetComponent<Renderer>().material.color.a);
        Assert.False(off.activated);
        Assert.True(other.activated);
        Assert.True(other.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void ReactivatedSmartGroundIsAsOpaqueAsItStarted()
    {
        SmartGround ground = null;
        LoadWith(() => ground = Ground("Smart Ground", 1, true, 52));
        Host.Step();
        // Turning the ground off and back on in the same frame must bring back alpha 1, the
        // collider and the full texture.
        ground.Change(false);
        ground.Change(true);
        Assert.Equal(1f, ground.GetComponent<Renderer>().material.color.a);
        Assert.True(ground.GetComponent<Collider2D>().enabled);
        Assert.Same(Resources.Load("CornerPanelRadius_0px_Stroke_20px_Full"), ground.GetComponent<Renderer>().material.mainTexture);
    }

    [Fact]
    public void TeleporterSendsCubesToTheOtherOneWithoutSendingThemBack()
    {
        Transform cube = null, line = null, dot = null;
        LoadWith(() =>
        {
            // Two teleporters sit in one group, at its origin and five units below. line and dot
            // end up holding the lower teleporter's effect children.
            GameObject group = Scenes.Child(null, "Teleporter Group", 60, 0);
            foreach (float y in new[] { 0f, -5f })
            {
                GameObject teleporter = Scenes.Child(group, "Teleporter", 0, y);
                teleporter.AddComponent<BoxCollider2D>().isTrigger = true;
                teleporter.AddComponent<ObjectTeleporter>();
                teleporter.AddComponent<TeleporterEffects>();
                line = Scenes.Child(teleporter, "Effect_Line", 0, 0).transform;
                dot = Scenes.Child(teleporter, "Effect_Dot", 0, 0).transform;
            }
            cube = CubeAt(60, 1.5f);
        });
        Host.Step();
        // The angles read after the first step are the baseline for the spin checks.
        float lineAngle = line.rotation.eulerAngles.z, dotAngle = dot.rotation.eulerAngles.z;
        Host.Run(0.6f);
        // Falling from y 1.5 into the top trigger, the cube is sent to the lower teleporter near y
        // -5 within 0.6 seconds.
        Assert.InRange(cube.position.y, -7f, -4f);
        Host.Run(0.6f);
        // The cube keeps falling below -6 rather than being sent back up.
        Assert.True(cube.position.y < -6);
        // After the two runs, the line must be 150 degrees (60 times 2.5) and the dot 240 degrees
        // (60 times 4) past their baselines.
        Assert.Equal(lineAngle + 60 * 2.5f, line.rotation.eulerAngles.z, 1);
        Assert.Equal(dotAngle + 60 * 4f, dot.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void EffectsGrowFadeScrollAndPulse()
    {
        Material scroll = null;
        Image image = null;
        LoadWith(() =>
        {
            // ConstantOffsetWithScale drives the Water material. Glow is an Image that starts at
            // half alpha and has a PulsateImage.
            scroll = Scenes.Child(null, "Water", 0, 0).AddComponent<ConstantOffsetWithScale>().GetComponent<MeshRenderer>().material;
            image = Scenes.Child(null, "Glow", 0, 0).AddComponent<Image>();
            image.color = new Color(1, 1, 1, 0.5f);
            image.gameObject.AddComponent<PulsateImage>();
        });
        // Tapping world (0, 2) drops a bomb, which spawns Bomb_Effect.
        Tap(0, 2);
        Transform effect = Find("Bomb_Effect(Clone)").transform;
        Host.Step();
        // One step later the bomb effect is at scale 0.9 × 1.25 = 1.125 and has started to fade.
        Assert.Equal(0.9f * 1.25f, effect.localScale.x, 3);
        Assert.True(effect.GetComponent<SpriteRenderer>().material.color.a < 1);
        Host.Run(1.5f);
        // After 1.5 seconds the level is won and Win_Effect exists. After another 1.5 seconds the
        // bomb effect is gone.
        Transform win = Find("Win_Effect(Clone)").transform;
        Host.Run(1.5f);
        Assert.Null(Find("Bomb_Effect(Clone)"));
        Assert.True(win.localScale.x >= 25);
        // The win effect's alpha follows |25 − scale| / 25; for example, a scale of 30 would give
        // an alpha of 0.2.
        Assert.Equal(Math.Abs(25 - win.localScale.x) / 25, win.GetComponent<SpriteRenderer>().material.color.a, 3);
        Assert.True(scroll.GetTextureOffset("_MainTex").y < -0.01f);
        Assert.Equal(1.344f, scroll.GetTextureScale("_MainTex").x, 3);
        float highest = 0;
        // Over 400 steps the pulse must peak at full alpha, at most 2/255 above 1. By the end it
        // must be back more than 0.3 below that peak.
        for (int step = 0; step < 400; step++)
        {
            Host.Step();
            highest = Math.Max(highest, image.color.a);
        }
        Assert.InRange(highest, 1f, 1f + 2f / 255);
        Assert.True(image.color.a < highest - 0.3f);
    }
}
