/*
 * Drives the handgun practice scene through Run steps, each a text command (click, wait, touch,
 * release, drag) on a named object, and then checks the state the game's components leave behind.
 * Each test opens the scene by clicking laqianglianxi from the menu, so each one also covers that
 * load. Where a test needs a different setup first, such as another difficulty or a disabled floor
 * changer, it does that before or just after the click. The Weapon property looks the WeaponCtrl
 * up again on every use. Find and GameObject.Find fetch other objects by name only after the steps
 * that create them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HandgunTests : SceneTest
{
    WeaponCtrl Weapon
    {
        get { return Find<WeaponCtrl>("arms_handgun_01"); }
    }

    [Fact]
    public void AShotOnARedBallScoresAndLeavesAnExplosionThatGoesBackToThePool()
    {
        // 150 frames let the first ball grow until it is tagged Npc and can be hit. The growth
        // test below shows it is still Untagged at 122 frames and Npc 30 frames later.
        Run("click laqianglianxi", "wait 150");
        GameObject ball = GameObject.Find("球0");
        Assert.Equal("Npc", ball.tag);
        Aim(ball.transform.position, 0.5f);
        // The spot is read before the shot because the hit deactivates the ball. The explosion
        // clone and BoomAudio are then expected at this same local position.
        Vector3 spot = ball.transform.localPosition;

        Run("touch firebutton");

        // Weapon.s counts hits: one shot on a ball takes it from 0 to 1, and the score text shows
        // the same count in bold.
        Assert.Equal(1, Weapon.s);
        Assert.Equal("Fire", Weapon.GetComponent<Animator>().state);
        Assert.True(Find<Light>("Muzzleflash Light").enabled);
        Assert.False(ball.activeSelf);
        GameObject boom = GameObject.Find("boom(Clone)");
        Assert.NotNull(boom.GetComponent<WFXDIS>());
        Assert.Equal(spot, boom.transform.localPosition);
        Assert.Equal(spot, Find<Transform>("BoomAudio").localPosition);
        Assert.Equal(1, Find<AudioSource>("BoomAudio").playCount);
        Text score = Find<Text>("击球得分");
        Assert.Equal(FontStyle.Bold, score.fontStyle);
        Assert.Equal("击球得分：1", score.text);

        // The boom reference is kept, so the final check shows the same explosion object made
        // inactive, not destroyed. Twelve frames after release the score text is back to normal
        // weight, and 170 more frames later the explosion is inactive.
        Run("release firebutton", "wait 12");
        Assert.Equal(FontStyle.Normal, score.fontStyle);
        Run("wait 170");
        Assert.False(boom.activeSelf);
    }

    [Fact]
    public void AShotAtNothingScoresNothingAndAnEnemyHitScoresAndMovesIt()
    {
        // With nothing in the line of fire the shot leaves Weapon.s at 0 and creates no explosion
        // clone. The single waited frame lets the scene start first.
        Run("click laqianglianxi", "wait 1", "touch firebutton", "release firebutton");
        Assert.Equal(0, Weapon.s);
        Assert.Null(GameObject.Find("boom(Clone)"));

        // A hand-built enemy with a unit BoxCollider is placed in the line of fire. The explosion
        // is expected at the enemy's position from before the hit, while the enemy itself is moved
        // to a z between -13 and -10.
        GameObject enemy = new GameObject("Enemy");
        enemy.tag = "Enemy";
        enemy.AddComponent<BoxCollider>();
        enemy.transform.position = new Vector3(14.5f, 1.6f, 5);
        Run("touch firebutton");

        Assert.Equal(1, Weapon.s);
        Assert.InRange(enemy.transform.localPosition.z, -13, -10);
        Assert.Equal(new Vector3(14.5f, 1.6f, 5), GameObject.Find("boom(Clone)").transform.localPosition);
    }

    [Fact]
    public void BallsSpawnAndShrinkFasterAtHigherDifficulty()
    {
        // Difficulty 0 gives createSpeed 4 and a ball speed of 0.2. Difficulty 4 gives 0.625 and
        // 0.4.
        Run("click shezhi", "slide 难度 0", "click laqianglianxi", "wait 250");
        Assert.Equal(4f, Find<SphereCtrl>("SphereCtrl").createSpeed);
        Assert.Equal(0.2f, Find<BallBall>("球0").speed);

        // Pause, home and one frame bring back the menu, so the difficulty can be changed and the
        // scene loaded again.
        Run("click zantingjian", "click fanhuijian", "wait 1", "click shezhi", "slide 难度 4", "click laqianglianxi", "wait 40");
        Assert.Equal(0.625f, Find<SphereCtrl>("SphereCtrl").createSpeed);
        Assert.Equal(0.4f, Find<BallBall>("球0").speed);
    }

    [Fact]
    public void ABallGrowsUntouchableThenTurnsRedAndShrinksThenGoesToThePool()
    {
        // At 122 frames the ball is still growing: untagged, with its collider off, and with an x
        // between 10.35 and 18.6.
        Run("click laqianglianxi", "wait 122");
        GameObject ball = GameObject.Find("球0");
        Assert.Equal("Untagged", ball.tag);
        Assert.False(ball.GetComponent<SphereCollider>().enabled);
        Assert.InRange(ball.transform.position.x, 10.35f, 18.6f);

        Run("wait 30");
        Assert.Equal("Npc", ball.tag);
        Assert.True(ball.GetComponent<SphereCollider>().enabled);
        Assert.Equal(Color.red, ball.GetComponent<Renderer>().material.color);
        // Sixty frames of shrinking take 0.25 off the red ball's scale, compared to two decimal
        // places.
        float size = ball.transform.localScale.x;
        Run("wait 60");
        Assert.Equal(size - 0.25f, ball.transform.localScale.x, 2);

        // After 200 more frames the unhit ball is inactive, and the missed-ball text shows the
        // negative of SphereCtrl.n.
        Run("wait 200");
        Assert.False(ball.activeSelf);
        Assert.Equal("未击球分：" + -Find<SphereCtrl>("SphereCtrl").n, Find<Text>("未击球分").text);
    }

    [Fact]
    public void TheSideKeyFiresAtMostOnceEveryTenthOfASecond()
    {
        Run("click laqianglianxi", "wait 10");
        AudioSource gun = Weapon.GetComponent<AudioSource>();

        // Two quick touches fire only once. After four more frames a third touch fires again.
        Run("touch 侧键", "release 侧键", "touch 侧键", "release 侧键");
        Assert.Equal(1, gun.playCount);
        Run("wait 4", "touch 侧键");
        Assert.Equal(2, gun.playCount);
    }

    [Fact]
    public void TheRedZoneScoreGrowsOnlyOnTheFloorPlane()
    {
        Run("click laqianglianxi");
        // With flooerchange disabled the floors keep their starting tags and colours, so only the
        // player's position decides whether the red-zone score grows.
        Find<flooerchange>("flooerchange").enabled = false;
        PlayerColl player = Find<PlayerColl>("Handgun_01_FPSController");

        Run("wait 122");
        Assert.Equal(1, player.i);
        Assert.Equal("红区得分：1", Find<Text>("红区得分").text);
        Assert.Equal(0, Find<Renderer>("plane1").material.color.r);

        // At (4.5, 1, 0) the player is off the scoring floor: the score stays 1 over 240 frames,
        // while plane1's red channel goes from 0 to 1.
        player.transform.position = new Vector3(4.5f, 1, 0);
        Run("wait 240");
        Assert.Equal(1, player.i);
        Assert.Equal(1, Find<Renderer>("plane1").material.color.r);
    }

    [Fact]
    public void TheFloorChangePicksOneRedFloorEveryThreeSeconds()
    {
        // 181 frames are three seconds plus one frame at 60 frames a second. Exactly one of the
        // three planes then carries the Floor tag with blue 0, and the other two have blue 1.
        Run("click laqianglianxi", "wait 181");

        int floors = 0;
        foreach (string name in new[] { "plane1", "plane2", "plane3" })
        {
            GameObject plane = GameObject.Find(name);
            floors += plane.tag == "Floor" ? 1 : 0;
            Assert.Equal(plane.tag == "Floor" ? 0 : 1, plane.GetComponent<Renderer>().material.color.b);
        }
        Assert.Equal(1, floors);
    }

    [Fact]
    public void TheJoystickWalksThePlayerWithAnimationAndSound()
    {
        // Holding the joystick at (0, 1) for 59 frames moves the player 3 units along z, checked
        // to three places, with the walk parameter and walking sound on. Release switches both
        // back.
        Run("click laqianglianxi", "touch moveJoy", "drag moveJoy 0 1", "wait 59");
        Transform player = Find<Transform>("Handgun_01_FPSController");
        Animator arms = Weapon.GetComponent<Animator>();

        Assert.Equal(3, player.position.z, 3);
        Assert.Equal(true, arms.parameters["IsWalk"]);
        Assert.True(Find<AudioSource>("walksound").enabled);

        Run("release moveJoy");
        Assert.Equal(true, arms.parameters["IsIdle"]);
        Assert.False(Find<AudioSource>("walksound").enabled);
    }

    [Fact]
    public void TheCameraPadAndTheHeldFirePadTurnTheViewWithPitchHeldWithinSixty()
    {
        // Touching the camera pad shrinks the fire button to zero scale, and releasing the pad
        // restores it.
        Run("click laqianglianxi", "wait 1", "touch cameraCtrl");
        Transform fire = Find<Transform>("firebutton");
        Assert.Equal(Vector3.zero, fire.localScale);
        // A drag of (20, 200) gives 10 degrees of yaw, half the x movement. It pitches the gun
        // camera to 300, that is -60, the limit the test names. The later -10 drag on the held
        // fire pad likewise turns yaw back by 5.
        Run("drag cameraCtrl 20 200", "release cameraCtrl");
        Assert.Equal(Vector3.one, fire.localScale);
        Transform player = Find<Transform>("Handgun_01_FPSController");
        Assert.Equal(10, player.localEulerAngles.y, 3);
        Assert.Equal(300, Find<Transform>("Gun Camera").localEulerAngles.x, 3);

        Run("touch firebutton", "drag firebutton -10 0", "release firebutton");
        Assert.Equal(5, player.localEulerAngles.y, 3);
    }

    [Fact]
    public void TheCrosshairDrawsFourBarsAroundTheCentre()
    {
        Run("click laqianglianxi", "wait 1");

        // With the default 1920 by 1080 screen the centre is (960, 540). The bars sit at 946 = 960
        // - 14, 964 = 960 + 4, 526 = 540 - 14 and 544 = 540 + 4.
        Assert.Equal(4, GUI.drawn.Count);
        Assert.Equal(946, GUI.drawn[0].x);
        Assert.Equal(964, GUI.drawn[1].x);
        Assert.Equal(526, GUI.drawn[2].y);
        Assert.Equal(544, GUI.drawn[3].y);
    }

    [Fact]
    public void PauseStopsTimeAndTheControlsAndContinueRestoresThem()
    {
        // Pausing sets timeScale to 0 and disables the camera, joystick, crosshair and weapon.
        // Continuing re-enables them and leaves fanhuijian at zero scale.
        Run("click laqianglianxi", "wait 1", "click zantingjian");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find<CameraCtrl>("Gun Camera").enabled);
        Assert.False(Find<ETCjoy>("Handgun_01_FPSController").enabled);
        Assert.False(Find<Zhunxin>("Handgun_01_FPSController").enabled);
        Assert.False(Weapon.enabled);

        Run("click jixujian");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find<CameraCtrl>("Gun Camera").enabled);
        Assert.True(Weapon.enabled);
        Assert.Equal(Vector3.zero, Find<Transform>("fanhuijian").localScale);
    }
}
