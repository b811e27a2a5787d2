/*
 * Plays the scene opened by "fanyinglianxi" through Program.Run commands. It checks the FPSCtrl
 * player's two guns, scoring, enemy respawn, walking and pause. Rifle and Handgun both read
 * components off FPSCtrl, and the tests expect only one of them enabled at a time. PutEnemyAhead
 * places the enemy at (0, 1.6, −15), where the tests expect a straight shot to score. Each test
 * waits some frames after opening the scene before it uses the controls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ReactionTests : SceneTest
{
    /// <summary>
    /// Both guns live on the same FPSCtrl object and are looked up anew on each read.
    /// </summary>
    BotAssault Rifle
    {
        get { return Find<BotAssault>("FPSCtrl"); }
    }

    BotHandGun Handgun
    {
        get { return Find<BotHandGun>("FPSCtrl"); }
    }

    static Transform PutEnemyAhead()
    {
        Transform enemy = Find<Transform>("Enemy");
        enemy.position = new Vector3(0, 1.6f, -15);
        return enemy;
    }

    [Fact]
    public void TheSceneStartsWithTheRifleAndScoresAnEnemyHit()
    {
        // After opening, the handgun is hidden by zero scale and only the rifle is enabled. The
        // fire and move controls sit at the local positions of their two anchor objects.
        Run("click fanyinglianxi", "wait 10");
        Assert.Equal(Vector3.zero, Find<Transform>("handgun").localScale);
        Assert.True(Rifle.enabled);
        Assert.False(Handgun.enabled);
        Assert.Equal(Find<Transform>("射击UI").localPosition, Find<Transform>("firebutton").localPosition);
        Assert.Equal(Find<Transform>("移动UI").localPosition, Find<Transform>("Move").localPosition);

        Transform enemy = PutEnemyAhead();
        // The smoke is expected to appear at the enemy's spot from before the shot.
        Vector3 spot = enemy.localPosition;
        Run("touch FButton", "release FButton", "wait 1");

        Assert.Equal(1, Find<BotUICtrl>("GunUI").score);
        Assert.Equal("得分：1", Find<Text>("scoreText").text);
        Assert.NotEqual(-15, enemy.position.z);
        Assert.Equal(spot, GameObject.Find("smoke(Clone)").transform.localPosition);

        // Moved 5 to the side, the enemy is missed and the score stays at 1.
        enemy.position = new Vector3(5, 1.6f, -15);
        Run("touch FButton", "release FButton");
        Assert.Equal(1, Find<BotUICtrl>("GunUI").score);
    }

    [Fact]
    public void TheHeldFirePadShootsTheRifleOnceATenthOfASecond()
    {
        // b is 1 straight after the touch. Five frames later it is still 1, and after two more it
        // is 2; after release it stays at 2.
        Run("click fanyinglianxi", "wait 10", "touch firebutton");
        Assert.Equal(1, Rifle.b);
        Assert.False(Find<Light>("Muzzleflash Light").enabled);
        Run("wait 5");
        Assert.Equal(1, Rifle.b);
        Run("wait 2");
        Assert.Equal(2, Rifle.b);
        Run("release firebutton", "wait 10");
        Assert.Equal(2, Rifle.b);
    }

    [Fact]
    public void TheRespawnSpotWidensWithDifficulty()
    {
        // The difficulty slider is set to 4 before the scene opens.
        Run("click shezhi", "slide 难度 4", "click fanyinglianxi", "wait 10");
        float widest = 0;
        for (int i = 0; i < 20; i++)
        {
            Transform enemy = PutEnemyAhead();
            // Every shot must hit for the score to reach 20, and each respawn must land within x
            // ±3, y 0 to 2.5 and z −10 to −7.
            Run("touch FButton", "release FButton", "wait 6");
            Assert.InRange(enemy.position.x, -3, 3);
            Assert.InRange(enemy.position.y, 0, 2.5f);
            Assert.InRange(enemy.position.z, -10, -7);
            widest = System.Math.Max(widest, System.Math.Abs(enemy.position.x));
        }
        Assert.Equal(20, Find<BotUICtrl>("GunUI").score);
        // At least one respawn lands more than 1 from centre, so the spot spreads sideways.
        Assert.True(widest > 1);
    }

    [Fact]
    public void TheWeaponButtonsSwapTheGunsAndTheHandgunShootsOnceATouch()
    {
        // HandGunButton sets the handgun to scale 1 and the assault to 0, moves components onto
        // handgunPtr and enables only the handgun.
        Run("click fanyinglianxi", "wait 10", "touch HandGunButton", "release HandGunButton");
        Assert.Equal(Vector3.one, Find<Transform>("handgun").localScale);
        Assert.Equal(Vector3.zero, Find<Transform>("assault").localScale);
        Assert.Equal(Find<Transform>("handgunPtr").position, Find<Transform>("components").position);
        Assert.True(Handgun.enabled);
        Assert.False(Rifle.enabled);

        Vector3 spot = PutEnemyAhead().localPosition;
        Run("touch firebutton");
        Assert.Equal(1, Find<BotUICtrl>("GunUI").score);
        Assert.Equal(spot, GameObject.Find("smoke(Clone)").transform.localPosition);
        Assert.True(Find<Light>("Muzzleflash Light").enabled);
        // Holding for ten more frames adds no score, because the handgun fires once per touch; the
        // muzzle light is off by release.
        Run("wait 10", "release firebutton");
        Assert.Equal(1, Find<BotUICtrl>("GunUI").score);
        Assert.False(Find<Light>("Muzzleflash Light").enabled);

        PutEnemyAhead();
        // FButton also fires the handgun and plays Fire.
        Run("touch FButton");
        Assert.Equal(2, Find<BotUICtrl>("GunUI").score);
        Assert.Equal("Fire", Handgun.handGunAnim.state);

        Run("touch AssaultButton");
        Assert.Equal(Vector3.one, Find<Transform>("assault").localScale);
        Assert.True(Rifle.enabled);
        Assert.False(Handgun.enabled);
    }

    [Fact]
    public void TheMoveJoystickWalksAlongTheCameraHeadingOnTheGround()
    {
        // The camera drag turns the heading so that the later walk goes along +x.
        Run("click fanyinglianxi", "wait 1", "touch cameraCtrl", "drag cameraCtrl 180 20", "release cameraCtrl");
        Transform player = Find<Transform>("FPSCtrl");
        Vector3 start = player.position;

        // 59 frames of forward stick move the player more than 4.5 along x, while y and z stay
        // where they were.
        Run("touch Move", "drag Move 0 1", "wait 59", "release Move");

        Assert.Equal(start.y, player.position.y, 3);
        Assert.Equal(start.z, player.position.z, 3);
        Assert.True(player.position.x - start.x > 4.5f);
    }

    [Fact]
    public void PauseStopsTheTimerAndTheControlsAndContinueTurnsThemOn()
    {
        // 130 frames at 60 a second is about 2.17 s, shown as 2s.
        Run("click fanyinglianxi", "wait 130");
        Assert.Equal("时间：2s", Find<Text>("timeText").text);

        // 120 paused frames leave the timer at 2s, with the camera, movement, crosshair and rifle
        // disabled.
        Run("click setbutton", "wait 120");
        Assert.Equal("时间：2s", Find<Text>("timeText").text);
        Assert.False(Find<CameraCtrl>("Gun Camera").enabled);
        Assert.False(Find<ETCmove>("FPSCtrl").enabled);
        Assert.False(Find<Zhunxin>("FPSCtrl").enabled);
        Assert.False(Rifle.enabled);

        // Continue brings back the rifle but not the handgun, which was already off.
        Run("click continuebutton");
        Assert.True(Find<ETCmove>("FPSCtrl").enabled);
        Assert.True(Rifle.enabled);
        Assert.False(Handgun.enabled);
        Assert.True(Find<CameraCtrl>("Gun Camera").enabled);
    }
}
