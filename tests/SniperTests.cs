/*
 * Plays the "jujilainxi" scene and checks SniperCtrl on the sniper player. It covers spawned
 * balls, scoped shots, zoom, fire on release, a ball's lifetime, camera turning and pause. Aim
 * uses ShownDegreesPerUnit because only a quarter of each turn shows. shoot and score are read off
 * the gun, and the texts mirror them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SniperTests : SceneTest
{
    const string Player = "Sniper_FPSController";

    // A unit of drag turns the view 0.5 degrees, of which this scene shows a quarter.
    const float ShownDegreesPerUnit = 0.125f;

    SniperCtrl Gun
    {
        get { return Find<SniperCtrl>(Player); }
    }

    [Fact]
    public void AScopedShotHitsABallCountsAndLeavesTheScope()
    {
        // After 305 frames a "Sphere(Clone)" ball exists and creatSpeed is 5.
        Run("click jujilainxi", "wait 305");
        Assert.Equal(5f, Find<BallCreat>("BallCreat").creatSpeed);
        GameObject ball = GameObject.Find("Sphere(Clone)");
        Assert.Equal(Color.red, ball.GetComponent<Renderer>().material.color);
        Aim(ball.transform.position, ShownDegreesPerUnit);
        // Clicking aimbutton and waiting 25 frames leaves the scope shown at scale 1.
        Run("click aimbutton", "wait 25");
        Assert.Equal(Vector3.one, Gun.sniperScope.transform.localScale);

        // The hit hides the ball's renderer, removes its collider, plays smoke at the ball and
        // hides the scope.
        Run("touch firebutton", "release firebutton");
        Assert.Equal(1, Gun.shoot);
        Assert.Equal(1, Gun.score);
        Assert.False(ball.GetComponent<MeshRenderer>().enabled);
        Assert.Null(ball.GetComponent<SphereCollider>());
        Assert.True(Gun.smoke.isPlaying);
        Assert.Equal(ball.transform.position, Gun.smoke.transform.position);
        Assert.Equal(Vector3.zero, Gun.sniperScope.transform.localScale);
        Assert.Equal("耗弹：1", Find<Text>("shootText").text);
        Assert.Equal("击中：1", Find<Text>("scoreText").text);

        // The second shot raises shoot to 2 but not score, since the ball has no collider left.
        Run("touch FButton", "release FButton");
        Assert.Equal(2, Gun.shoot);
        Assert.Equal(1, Gun.score);
    }

    [Fact]
    public void TheScopeShowsOnlyOnceZoomedPastHalfADegreeAndAimOutRestoresTheViews()
    {
        // Ten frames into the zoom the gun camera's field of view is 13–15, the main camera's is
        // 60 and the SniperUI crosshair is off.
        Run("click jujilainxi", "wait 1", "click aimbutton", "wait 10");
        Camera gunCamera = Find<Camera>("Gun Camera");
        Assert.InRange(gunCamera.fieldOfView, 13, 15);
        Assert.Equal(60, Gun.mainCamera.fieldOfView);
        Assert.False(Find<Zhunxin>("SniperUI").enabled);

        // Ten frames later it is at most 0.5, the main camera is at 15, and the scope and both
        // crosshairs show.
        Run("wait 10");
        Assert.True(gunCamera.fieldOfView <= 0.5f);
        Assert.Equal(15, Gun.mainCamera.fieldOfView);
        Assert.Equal(Vector3.one, Gun.sniperScope.transform.localScale);
        Assert.True(Find<Zhunxin>("SniperUI").enabled);
        Assert.True(Find<Zhunxin>(Player).enabled);

        // Aim out restores the views to 30 and 60 and hides the scope.
        Run("click aimoutbutton");
        Assert.Equal(30, gunCamera.fieldOfView);
        Assert.Equal(60, Gun.mainCamera.fieldOfView);
        Assert.Equal(Vector3.zero, Gun.sniperScope.transform.localScale);
        Assert.Equal("Aim Out", Gun.anim.state);
    }

    [Fact]
    public void WithFireOnReleaseTheShotLeavesOnRelease()
    {
        // After switch1, the touch alone fires nothing and the release fires the shot.
        Run("click shezhi", "click switch1", "click jujilainxi", "wait 1", "touch firebutton");
        Assert.Equal(0, Gun.shoot);

        Run("release firebutton");
        Assert.Equal(1, Gun.shoot);
        Assert.Equal("Fire", Gun.anim.state);
    }

    [Fact]
    public void ABallShrinksThenDriftsBelowHalfAndIsDestroyedAtAQuarter()
    {
        // After 303 frames the ball has spawned within x ±10 and y 2–5.
        Run("click jujilainxi", "wait 303");
        GameObject ball = GameObject.Find("Sphere(Clone)");
        Vector3 spot = ball.transform.position;
        Assert.InRange(spot.x, -10, 10);
        Assert.InRange(spot.y, 2, 5);

        // 300 frames later its scale is 0.75, to two places, and it has not moved.
        Run("wait 300");
        Assert.Equal(0.75f, ball.transform.localScale.x, 2);
        Assert.Equal(spot, ball.transform.position);

        // After 320 more frames it is below 0.5 and has moved, no lower than before.
        Run("wait 320");
        Assert.True(ball.transform.localScale.x < 0.5f);
        Assert.NotEqual(spot, ball.transform.position);
        Assert.True(ball.transform.position.y >= spot.y);

        // After 300 more frames it is destroyed, and Unity's == null is true for a destroyed
        // object.
        Run("wait 300");
        Assert.True(ball == null);
    }

    [Fact]
    public void TheCameraShowsAQuarterOfItsAngles()
    {
        // 40 × 0.125 = 5 degrees of yaw, and the −40 drag gives +5 of pitch.
        Run("click jujilainxi", "wait 1", "touch cameraCtrl", "drag cameraCtrl 40 -40", "release cameraCtrl");

        Assert.Equal(5, Find<Transform>(Player).localEulerAngles.y, 3);
        Assert.Equal(5, Find<Transform>("Gun Camera").localEulerAngles.x, 3);
    }

    [Fact]
    public void PauseStopsTheTimerAndTheControlsAndContinueTurnsThemOn()
    {
        // 70 frames is about 1.17 s, shown as 1s, and 100 paused frames keep it there.
        Run("click jujilainxi", "wait 70", "click setbutton", "wait 100");
        Assert.Equal("时间：1s", Find<Text>("timeText").text);
        Assert.False(Find<CameraCtrl>("Gun Camera").enabled);
        Assert.False(Gun.enabled);
        Assert.False(Find<ETCmove>(Player).enabled);

        Run("click continuebutton");
        Assert.True(Gun.enabled);
        Assert.True(Find<ETCmove>(Player).enabled);
        Assert.True(Find<CameraCtrl>("Gun Camera").enabled);
    }
}
