/*
 * Plays the "genqianglianxi" scene and checks AssaultCtrl on the rifle player. It covers the
 * firing rate, hits on the sphere and the enemy, the aim modes, the camera pad hiding controls,
 * the sphere's movement, walking and pause. Before a shot, Aim turns the view onto a target at 0.5
 * degrees per unit of drag. The counts b, s and h are read directly off the gun.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RifleTests : SceneTest
{
    const string Player = "Assault_Rifle_01_FPSController";

    AssaultCtrl Gun
    {
        get { return Find<AssaultCtrl>(Player); }
    }

    [Fact]
    public void HoldingFireTracksTheSphereAndCountsShotsAndHits()
    {
        Run("click genqianglianxi", "wait 10");
        Aim(Find<Transform>("Sphere").position, 0.5f);
        Color before = Find<Renderer>("Sphere").material.color;

        // The touch fires at once: b and h reach 1, the sphere changes colour and the flash plays.
        Run("touch firebutton");
        Assert.Equal(1, Gun.b);
        Assert.Equal(1, Gun.h);
        Assert.NotEqual(before, Find<Renderer>("Sphere").material.color);
        Assert.True(Gun.flash.isPlaying);
        // One frame after release, both texts show 1 and the flash has stopped.
        Run("release firebutton", "wait 1");

        Assert.Equal("子弹消耗：1", Find<Text>("子弹消耗").text);
        Assert.Equal("击中得分：1", Find<Text>("击中得分").text);
        Assert.False(Gun.flash.isPlaying);
    }

    [Fact]
    public void HeldFireShootsOnceATenthOfASecondWithHipOrAimedAnimation()
    {
        Run("click genqianglianxi", "wait 10", "touch firebutton");
        Assert.Equal("Fire", Gun.anim.state);
        // Five frames into the hold b is still 1; two more frames make it 2, and 30 frames after
        // release it is still 2.
        Run("wait 5");
        Assert.Equal(1, Gun.b);
        Run("wait 2");
        Assert.Equal(2, Gun.b);
        Run("release firebutton", "wait 30");
        Assert.Equal(2, Gun.b);

        // With aimbutton clicked, FButton fires a third shot with Aim Fire. Since FButton was
        // released, 30 more frames add none.
        Run("click aimbutton", "touch FButton", "release FButton");
        Assert.Equal(3, Gun.b);
        Assert.Equal("Aim Fire", Gun.anim.state);
        Run("wait 30");
        Assert.Equal(3, Gun.b);
    }

    [Fact]
    public void AnEnemyHitMovesItAndSetsOffAnExplosionWhileAMissOnlyCounts()
    {
        Run("click genqianglianxi", "wait 10");
        Transform enemy = Find<Transform>("Enemy");
        Aim(enemy.position, 0.5f);
        Vector3 spot = enemy.localPosition;
        // The enemy hit sets s to 1 and leaves h at 0. The enemy moves into x ±3, y 1–2.5, z −13
        // to −10, and boom appears at its old spot.
        Run("touch firebutton", "release firebutton");

        Assert.Equal(1, Gun.s);
        Assert.Equal(0, Gun.h);
        Assert.InRange(enemy.localPosition.x, -3, 3);
        Assert.InRange(enemy.localPosition.y, 1, 2.5f);
        Assert.InRange(enemy.localPosition.z, -13, -10);
        Assert.Equal(spot, GameObject.Find("boom(Clone)").transform.localPosition);

        // Aiming up at (0, 20, 0), five frames before the second touch, misses: b reaches 2 while
        // s and h stay the same.
        Aim(new Vector3(0, 20, 0), 0.5f);
        Run("wait 5", "touch firebutton", "release firebutton");
        Assert.Equal(2, Gun.b);
        Assert.Equal(1, Gun.s);
        Assert.Equal(0, Gun.h);
    }

    [Fact]
    public void TheAimButtonsSwitchTheCrosshairOffAndOn()
    {
        // aimbutton plays Aim In, turns the crosshair off and shows aimoutbutton at scale 1.
        Run("click genqianglianxi", "wait 10", "click aimbutton");
        Assert.Equal("Aim In", Gun.anim.state);
        Assert.False(Find<Zhunxin>(Player).enabled);
        Assert.Equal(Vector3.one, Find<Transform>("aimoutbutton").localScale);

        // aimoutbutton plays Aim Out, turns the crosshair back on and sets the Aim Out parameter
        // to true.
        Run("click aimoutbutton");
        Assert.Equal("Aim Out", Gun.anim.state);
        Assert.True(Find<Zhunxin>(Player).enabled);
        Assert.Equal(true, Gun.anim.parameters["Aim Out"]);
    }

    [Fact]
    public void WithHoldToScopeTheAimPadAimsOnlyWhileHeld()
    {
        // After switch2 in settings, aimPad is shown. aimbutton then leaves the crosshair on, and
        // only holding the pad aims.
        Run("click shezhi", "click switch2", "click genqianglianxi", "wait 10");
        Assert.Equal(Vector3.one, Find<Transform>("aimPad").localScale);

        Run("click aimbutton");
        Assert.True(Find<Zhunxin>(Player).enabled);
        Run("touch aimPad");
        Assert.Equal("Aim In", Gun.anim.state);
        Assert.False(Find<Zhunxin>(Player).enabled);
        Run("release aimPad");
        Assert.Equal("Aim Out", Gun.anim.state);
        Assert.True(Find<Zhunxin>(Player).enabled);
    }

    [Fact]
    public void TheCameraPadHidesTheFireAndLowAimControlsWhileHeld()
    {
        // Holding the camera pad hides the fire and aim buttons by zero scale, and release
        // restores them.
        Run("click genqianglianxi", "wait 10", "touch cameraCtrl");
        Assert.Equal(Vector3.zero, Find<Transform>("firebutton").localScale);
        Assert.Equal(Vector3.zero, Find<Transform>("aimbutton").localScale);

        Run("release cameraCtrl");
        Assert.Equal(Vector3.one, Find<Transform>("firebutton").localScale);
        Assert.Equal(Vector3.one, Find<Transform>("aimbutton").localScale);

        // Raised to y 300, aimbutton stays visible while the camera pad is held.
        Find<Transform>("aimbutton").localPosition = new Vector3(0, 300, 0);
        Run("touch cameraCtrl");
        Assert.Equal(Vector3.one, Find<Transform>("aimbutton").localScale);
    }

    [Fact]
    public void TheSphereWandersInItsBoxAndPulsesInSize()
    {
        Run("click genqianglianxi", "wait 10");
        SphereMove sphere = Find<SphereMove>("Sphere");
        Assert.Equal(0.9f, sphere.Ctimer);
        float smallest = 1, largest = 0;
        for (int i = 0; i < 600; i++)
        {
            Run("wait 1");
            // After 240 frames the loop tracks the size extremes. Clamp(size, 0, smallest) acts as
            // min(size, smallest) and Clamp(size, largest, 1) as max(size, largest), for sizes
            // from 0 to 1.
            if (i > 240)
            {
                smallest = Mathf.Clamp(sphere.size, 0, smallest);
                largest = Mathf.Clamp(sphere.size, largest, 1);
            }
        }
        // The size spans 0.4 to 0.6, within 0.01, and the sphere stays within x ±4.6 and y
        // 1.2–4.6.
        Assert.InRange(smallest, 0.39f, 0.41f);
        Assert.InRange(largest, 0.59f, 0.61f);
        Assert.InRange(sphere.transform.position.x, -4.6f, 4.6f);
        Assert.InRange(sphere.transform.position.y, 1.2f, 4.6f);

        // Placed outside at x = 10, one frame brings it back to between 9.9 and 9.99.
        sphere.transform.position = new Vector3(10, 2.5f, 6);
        Run("wait 1");
        Assert.InRange(sphere.transform.position.x, 9.9f, 9.99f);
    }

    [Fact]
    public void TheJoystickWalksWithFootsteps()
    {
        // The stick pushed right for 59 frames ends at x = 3, with Walk true and the footstep
        // source enabled.
        Run("click genqianglianxi", "wait 10", "touch Assauletjoy", "drag Assauletjoy 1 0", "wait 59");

        Assert.Equal(3, Find<Transform>(Player).position.x, 3);
        Assert.Equal(true, Gun.anim.parameters["Walk"]);
        Assert.True(Find<AudioSource>("脚步声").enabled);
    }

    [Fact]
    public void PauseSwitchesTheControlsOffAndContinueBringsThemBack()
    {
        // setbutton sets timeScale to 0 and disables the controls; continuebutton sets it back to
        // 1 and enables them.
        Run("click genqianglianxi", "wait 10", "click setbutton");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find<CameraCtrl>("Gun Camera").enabled);
        Assert.False(Find<Assaultmove>(Player).enabled);
        Assert.False(Find<Zhunxin>(Player).enabled);
        Assert.False(Gun.enabled);

        Run("click continuebutton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find<Assaultmove>(Player).enabled);
        Assert.True(Gun.enabled);
    }
}
