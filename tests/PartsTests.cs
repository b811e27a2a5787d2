/*
 * Builds small scenes in code through SceneTest.Load and drives them with Host touches, drags,
 * tilts, axes and frames. Each scene holds only the objects the component under test reads. The
 * tests then check the transforms, physics, flags, logs and gizmos that result. UI gives pads and
 * images a bare object with a RectTransform. BuildRobotRange wires a HandGunCtrl to a camera
 * facing a robot whose head sits at the end of a bone chain, and Part gives each tagged target a
 * collider and a rigidbody. Every test calls Load, which resets the host, before it reads
 * anything.
 */
using System.Collections.Generic;
using Puppet3D;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The components that no scene holds, run from objects built as a scene would hold them.
/// </summary>
public class PartsTests : SceneTest
{
    /// <summary>
    /// Gives each pad or image its own object with a RectTransform, as UI objects in a scene carry
    /// one.
    /// </summary>
    static GameObject UI(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        return go;
    }

    /// <summary>
    /// The camera stands at (0, 1, 0) facing +z and the robot at (0, 0, 5). A shot straight ahead
    /// from height 1 meets the head at (0, 1, 5), and from height 0 it meets the body at (0, 0, 5).
    /// gun is set inside the builder, which Load runs before it returns.
    /// </summary>
    static HandGunCtrl BuildRobotRange()
    {
        HandGunCtrl gun = null;
        Load(() =>
        {
            GameObject camera = new GameObject("Main Camera");
            camera.transform.position = new Vector3(0, 1, 0);
            gun = camera.AddComponent<HandGunCtrl>();
            gun.player = camera;
            gun.MainCamera = camera.transform;
            gun.anim = camera.AddComponent<Animator>();
            gun.fireButton = UI("fireButton").AddComponent<ETCTouchPad>();
            gun.cameraTouchPad = UI("cameraTouchPad").AddComponent<ETCTouchPad>();
            gun.fireImage = UI("fireImage").AddComponent<Image>();
            gun.smoke = new GameObject("smoke").AddComponent<ParticleSystem>();
            // These three are only named, not assigned to gun; the head-shot test reads the light
            // and sparks back by these names.
            new GameObject("Muzzleflash Light").AddComponent<Light>();
            new GameObject("SparkParticles").AddComponent<ParticleSystem>();
            new GameObject("Muzzleflash Particles").AddComponent<ParticleSystem>();

            GameObject robot = new GameObject("Robot");
            robot.transform.position = new Vector3(0, 0, 5);
            Transform level = robot.transform;
            // Four nested bones put the head four levels below the robot. Each bone sits at local
            // zero, so the head's local y of 1 still lands at world (0, 1, 5).
            for (int i = 0; i < 4; i++)
            {
                GameObject bone = new GameObject("bone" + i);
                bone.transform.SetParent(level, false);
                level = bone.transform;
            }
            Part("RobotHead", level, 1);
            Part("RobotBody", robot.transform, 0);
            // The head-shot test expects the robot that the shot hides to be active again one
            // frame later.
            new GameObject("EnemyCtrl").AddComponent<EnemyCtrl>().enemy = robot;
        });
        return gun;
    }

    /// <summary>
    /// Gives the part its name as a tag too, a collider for the shot to meet and a rigidbody whose
    /// velocity the tests read.
    /// </summary>
    static void Part(string tag, Transform parent, float y)
    {
        GameObject part = new GameObject(tag);
        part.tag = tag;
        part.transform.SetParent(parent, false);
        part.transform.localPosition = new Vector3(0, y, 0);
        part.AddComponent<SphereCollider>();
        part.AddComponent<Rigidbody>();
    }

    [Fact]
    public void AHeadShotScoresPushesTheHeadAndHidesAndMovesTheRobotUntilEnemyCtrlShowsIt()
    {
        HandGunCtrl gun = BuildRobotRange();
        GameObject robot = GameObject.Find("Robot");
        Rigidbody head = Find<Rigidbody>("RobotHead");

        // The asserts below run with no frame in between, so the touch is expected to fire at
        // once.
        Host.Touch("fireButton");

        Assert.Equal(1, gun.score);
        Assert.Equal("Fire", gun.anim.state);
        // The head gets a velocity of 50 along +z, the direction of the shot.
        Assert.Equal(new Vector3(0, 0, 50), head.velocity);
        Assert.False(robot.activeSelf);
        // In the same touch the robot is hidden and moved to an x within ±7 and a z within −12 to
        // −5.
        Assert.InRange(robot.transform.localPosition.x, -7, 7);
        Assert.InRange(robot.transform.localPosition.z, -12, -5);
        Assert.True(Find<Light>("Muzzleflash Light").enabled);

        // One frame later the robot is active again; six more frames turn the muzzle light off and
        // stop the sparks.
        Host.Frame();
        Assert.True(robot.activeSelf);
        Host.Frames(6);
        Assert.False(Find<Light>("Muzzleflash Light").enabled);
        Assert.False(Find<ParticleSystem>("SparkParticles").isPlaying);
    }

    [Fact]
    public void ABodyShotPushesAndSmokesWithoutScoring()
    {
        HandGunCtrl gun = BuildRobotRange();
        // At height 0 the shot meets the body instead of the head, so nothing is scored and the
        // smoke moves to (0, 0, 5).
        gun.transform.position = Vector3.zero;

        Host.Touch("fireButton");

        Assert.Equal(0, gun.score);
        Assert.Equal(new Vector3(0, 0, 50), Find<Rigidbody>("RobotBody").velocity);
        Assert.True(gun.smoke.isPlaying);
        Assert.Equal(new Vector3(0, 0, 5), gun.smoke.transform.position);
        Assert.True(GameObject.Find("Robot").activeSelf);
    }

    [Fact]
    public void TheTouchAndGyroLooksTurnWhatTheyHold()
    {
        // The touch camera and the pad camera both read the "look" pad; the gyro camera has no pad
        // and turns only with tilt.
        GameObject touchPlayer = null, padPlayer = null, gyroPlayer = null;
        Load(() =>
        {
            ETCTouchPad look = UI("look").AddComponent<ETCTouchPad>();
            ETCTouchPad fire = UI("FireButton").AddComponent<ETCTouchPad>();
            touchPlayer = new GameObject("touchPlayer");
            CameraTouchPad touch = new GameObject("touchCamera").AddComponent<CameraTouchPad>();
            touch.player = touchPlayer;
            touch.cameraTouchPad = look;
            touch.fireButton = fire;
            padPlayer = new GameObject("padPlayer");
            NewBehaviourScript pad = new GameObject("padCamera").AddComponent<NewBehaviourScript>();
            pad.playerOBJ = padPlayer;
            pad.cameraCtrl = look;
            gyroPlayer = new GameObject("gyroPlayer");
            new GameObject("gyroCamera").AddComponent<GyroCtrl>().player = gyroPlayer;
            // With speed 2 the map's expected angles below equal 2 × 1 × 0.9549 = 1.910, 2 × 3 ×
            // 0.9549 = 5.730 and 2 × 100 × 0.9549 = 190.986 degrees.
            new GameObject("map").AddComponent<MapChager>().speed = 2;
            new GameObject("ball").AddComponent<MeshRenderer>().gameObject.AddComponent<SphereCharge>();
        });
        // The ball is already red after the one frame that Load plays.
        Assert.Equal(Color.red, Find<Renderer>("ball").material.color);

        Host.Touch("look");
        // A drag of 10 across turns both players 7 degrees, 0.7 per unit. The 100 upward leaves
        // the pad camera at 300, which is −60 in the 0–360 range that Euler angles report.
        Host.Drag("look", 10, 100);
        Host.Frame();
        Assert.Equal(7, touchPlayer.transform.localEulerAngles.y, 3);
        Assert.Equal(7, padPlayer.transform.localEulerAngles.y, 3);
        Assert.Equal(300, Find<Transform>("padCamera").localEulerAngles.x, 3);
        Host.Touch("FireButton");
        // The fire pad turns the touch and pad players as well: −20 × 0.7 = −14 takes 7 to −7,
        // reported as 353.
        Host.Drag("FireButton", -20, 0);
        Host.Frame();
        Assert.Equal(360 - 7, touchPlayer.transform.localEulerAngles.y, 3);
        Assert.Equal(360 - 7, padPlayer.transform.localEulerAngles.y, 3);
        Host.Release("look");
        Host.Release("FireButton");

        Host.Tilt(new Vector3(100, 1, 3));
        // The touch player's expected 352.332 equals 353 − 0.7 × 0.9549, so the tilt is scaled
        // like the drag.
        Host.Frame();
        // A rate in radians per second turns rate * 180 / pi / 60 degrees in a 60th of a second.
        Assert.Equal(352.332f, touchPlayer.transform.localEulerAngles.y, 3);
        // The touch camera ends at 300 here, the same value the drag gave the pad camera.
        Assert.Equal(300, Find<Transform>("touchCamera").localEulerAngles.x, 3);
        // The gyro player turns 1 × 0.9549 degrees for the y rate of 1, and 360 − 0.955 = 359.045.
        Assert.Equal(359.045f, gyroPlayer.transform.localEulerAngles.y, 3);
        Assert.Equal(300, Find<Transform>("gyroCamera").localEulerAngles.x, 3);
        Vector3 map = Find<Transform>("map").localEulerAngles;
        Assert.Equal(1.910f, map.x, 3);
        Assert.Equal(5.730f, map.y, 3);
        Assert.Equal(190.986f, map.z, 3);
    }

    [Fact]
    public void BakedmeshPutsChildrenOnTheBakedVerticesAndSkipsANaNOne()
    {
        Load(() =>
        {
            GameObject skin = new GameObject("skin");
            // The skinned mesh has two vertices, and the second has NaN in x.
            skin.AddComponent<SkinnedMeshRenderer>().sharedMesh.vertices = new[] { new Vector3(1, 2, 3), new Vector3(float.NaN, 0, 0) };
            // The children are expected to follow the vertices in order: a takes vertex 0, while b
            // keeps its own (5, 5, 5) because vertex 1 is NaN, and a warning naming index 1 is
            // logged.
            new GameObject("a").transform.SetParent(skin.transform, false);
            GameObject b = new GameObject("b");
            b.transform.SetParent(skin.transform, false);
            b.transform.localPosition = new Vector3(5, 5, 5);
            // Bakedmesh is added last, after its children and vertices exist; the asserts run
            // after Load's one frame.
            skin.AddComponent<Bakedmesh>();
        });

        Assert.Equal(new Vector3(1, 2, 3), Find<Transform>("a").localPosition);
        Assert.Equal(new Vector3(5, 5, 5), Find<Transform>("b").localPosition);
        Assert.Contains("Warning: vertex 1 is corrupted", Host.Logs);
    }

    [Fact]
    public void FKAndIKHiddenHideWhileTheirHandleHidesThem()
    {
        Load(() =>
        {
            IKControl handle = new GameObject("handle").AddComponent<IKControl>();
            new GameObject("fk").AddComponent<FK>().IKHandle = handle;
            new GameObject("ik").AddComponent<IKHidden>().IKHandle = handle;
        });
        Assert.Equal(HideFlags.None, Find<Transform>("fk").hideFlags);

        // Turning FKVisibility off hides only fk after a frame; ik keeps no flags until
        // IKVisibility is turned off too.
        Find<IKControl>("handle").FKVisibility = false;
        Host.Frame();
        Assert.Equal(HideFlags.HideInHierarchy, Find<Transform>("fk").hideFlags);
        Assert.Equal(HideFlags.None, Find<Transform>("ik").hideFlags);

        Find<IKControl>("handle").IKVisibility = false;
        Host.Frame();
        Assert.Equal(HideFlags.HideInHierarchy, Find<Transform>("ik").hideFlags);
    }

    [Fact]
    public void StoreDataDropsDestroyedEntriesOnlyWhileEditable()
    {
        Load(() =>
        {
            StoreData store = new GameObject("store").AddComponent<StoreData>();
            store.Data = new List<Transform> { new GameObject("kept").transform, new GameObject("gone").transform };
        });
        StoreData data = Find<StoreData>("store");
        // With Editable off, a destroyed entry stays in the list, so Count is still 2 after a
        // frame.
        data.Editable = false;
        // DestroyImmediate removes gone before the frame below runs.
        Object.DestroyImmediate(GameObject.Find("gone"));
        Host.Frame();
        Assert.Equal(2, data.Data.Count);

        // Once Editable is on, the next frame drops the destroyed entry and leaves only "kept".
        data.Editable = true;
        Host.Frame();
        Assert.Equal("kept", Assert.Single(data.Data).name);
    }

    [Fact]
    public void TheAnimatorControllerWalksTheWayTheAxisPoints()
    {
        Load(() =>
        {
            GameObject puppet = new GameObject("puppet");
            puppet.AddComponent<Animator>();
            // At a 60th of a second per frame, a speed of 6 moves 6 / 60 = 0.1 per frame.
            puppet.AddComponent<Puppet3DAnimatorController>().speed = 6;
        });
        Transform puppet = Find<Transform>("puppet");
        Animator animator = Find<Animator>("puppet");

        Host.SetAxis("Horizontal", -1);
        Host.Frame();
        // One frame at −1 ends at x = −0.1 with Speed set to 1.
        Assert.Equal(-0.1f, puppet.position.x, 4);
        Assert.Equal(1f, animator.parameters["Speed"]);

        Host.SetAxis("Horizontal", 1);
        // Two frames at +1 give −0.1 + 2 × 0.1 = 0.1.
        Host.Frames(2);
        Assert.Equal(0.1f, puppet.position.x, 4);

        Host.SetAxis("Horizontal", 0);
        // At 0 the puppet stays at 0.1 and Speed drops to 0.
        Host.Frame();
        Assert.Equal(0f, animator.parameters["Speed"]);
        Assert.Equal(0.1f, puppet.position.x, 4);
    }

    [Fact]
    public void TheHandlesDrawTheirGizmosUnderTheirOwnConditions()
    {
        Load(() =>
        {
            GameObject bone = new GameObject("bone");
            bone.AddComponent<Bone>();
            GameObject child = new GameObject("child");
            child.transform.SetParent(bone.transform, false);
            // The child lies 3 along z from the bone.
            child.transform.localPosition = new Vector3(0, 0, 3);
            new GameObject("fk").AddComponent<FK>();
            new GameObject("ik").AddComponent<IK>();
            new GameObject("pole").AddComponent<Pole>();
            new GameObject("spline").AddComponent<Spline>();
            new GameObject("weight").AddComponent<VertexWeight>();
        });

        // With every part enabled, six gizmos are drawn. One is a mesh entry at (0, 0, 0.5) with
        // size (0.5, 0.5, 2).
        Host.DrawGizmos();
        Assert.Equal(6, Gizmos.drawn.Count);
        Assert.Contains(Gizmos.drawn, line => line.StartsWith("mesh (0.00, 0.00, 0.50) (0.50, 0.50, 2.00)"));

        // Each switch is meant to stop one part under its own condition: full Transparency for FK,
        // Active off for IK and Pole, and enabled off for Spline and Bone.
        Find<FK>("fk").Transparency = 1;
        Find<IK>("ik").Active = false;
        Find<Pole>("pole").Active = false;
        Find<Spline>("spline").enabled = false;
        Find<Bone>("bone").enabled = false;
        Host.DrawGizmos();
        // Two gizmos remain, first a red cube of size 2 at the origin, then a sphere.
        Assert.Equal(2, Gizmos.drawn.Count);
        Assert.StartsWith("cube (0.00, 0.00, 0.00) (2.00, 2.00, 2.00) RGBA(1.000, 0.000, 0.000, 1.000)", Gizmos.drawn[0]);
        Assert.StartsWith("sphere", Gizmos.drawn[1]);
    }
}
