/*
 * Checks the menu scene and its settings: trips to each practice scene and back, quitting, the
 * gyro and two switches, slider captions, moving the on-screen pads, saving and reloading
 * preferences, and the FPS and caption counters. Tests drive the game with Run and Host.Click and
 * read objects with Find. One test restarts the program with Host.Reset and Program.Begin on the
 * same preferences file, to see what a fresh start reads back. The last test builds a bare scene
 * of its own with Load instead of using the menu.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void EachPracticeSceneOpensWithTheLayoutAndHomeBringsTheKeptMenuBack()
    {
        // Each row holds the menu button, the scene it loads, and the two buttons that lead home
        // from that scene. Only the handgun scene uses zantingjian and fanhuijian.
        string[][] trips =
        {
            new[] { "laqianglianxi", "Handgun_01_Demo", "zantingjian", "fanhuijian" },
            new[] { "genqianglianxi", "Assault_Rifle_01_Demo", "setbutton", "homebutton" },
            new[] { "fanyinglianxi", "BotScene", "setbutton", "homebutton" },
            new[] { "jujilainxi", "SniperScene", "setbutton", "homebutton" },
        };
        UICtrl menu = Find<UICtrl>("LoadingUI");
        foreach (string[] trip in trips)
        {
            // 600 frames give the scene time to load. The menu object stays alive across scenes,
            // hidden by its disabled Canvas and zero scale.
            Run("click " + trip[0], "wait 600");
            Assert.Equal(trip[1], Host.ActiveScene);
            Assert.False(menu.GetComponent<Canvas>().enabled);
            Assert.Equal(Vector3.zero, menu.transform.localScale);
            // Each practice scene places its fire key and side key at the local positions of the
            // menu's layout pads 射击UI and 侧键UI.
            Assert.Equal(Find<Transform>("射击UI").localPosition, Find<Transform>("firebutton").localPosition);
            Assert.Equal(Find<Transform>("侧键UI").localPosition, SideKey(trip[1]).localPosition);

            Run("click " + trip[2], "click " + trip[3], "wait 1");
            Assert.Equal("LoadingScene", Host.ActiveScene);
            // Exactly one visible UICtrl is found, and it is the instance kept from before. There
            // is also exactly one GraphicsFps, so coming home adds no second copy.
            Assert.Same(menu, Assert.Single(Host.VisibleComponents<UICtrl>()));
            Assert.Equal(Vector3.one, menu.transform.localScale);
            Assert.True(menu.GetComponent<Canvas>().enabled);
            Assert.Single(Host.VisibleComponents<GraphicsFps>());
        }
    }

    static Transform SideKey(string scene)
    {
        return Find<Transform>(scene == "Handgun_01_Demo" ? "侧键" : "FButton");
    }

    [Fact]
    public void QuitEndsTheGameAndSavesSlidersAndPositions()
    {
        // Quitting with nothing changed still stores the defaults: 260 for the fire pad's x and 1
        // for difficulty.
        Run("click tuichuyouxi");

        Assert.True(Host.Quitting);
        Assert.Equal(260, PlayerPrefs.GetFloat("射击x"));
        Assert.Equal(1, PlayerPrefs.GetFloat("难度"));
    }

    [Fact]
    public void TheSettingsPanelOpensAndItsGyroPairSwapsBothWays()
    {
        UICtrl menu = Find<UICtrl>("LoadingUI");
        Data data = Find<Data>("LoadingUI");
        Run("click shezhi");
        // Opening settings shows the panel and BI. Clicking the off button then turns the gyro on
        // in both UICtrl and Data, swaps the visible button and hides BI.
        Assert.Equal(Vector3.one, menu.shezhimianban.transform.localScale);
        Assert.Equal(Vector3.one, Find<Transform>("BI").localScale);

        Run("click 陀螺仪关", "wait 1");
        Assert.True(menu.tuoluoyizhuangtai);
        Assert.True(data.gyroOpen);
        Assert.Equal(Vector3.zero, menu.tuoluoyiGuan.transform.localScale);
        Assert.Equal(Vector3.one, menu.tuoluoyiKai.transform.localScale);
        Assert.Equal(Vector3.zero, Find<Transform>("BI").localScale);

        Run("click 陀螺仪开");
        Assert.False(menu.tuoluoyizhuangtai);
        Assert.False(data.gyroOpen);
        Assert.Equal(Vector3.one, menu.tuoluoyiGuan.transform.localScale);

        Run("click tuichushezhi");
        Assert.Equal(Vector3.zero, menu.shezhimianban.transform.localScale);
    }

    [Fact]
    public void TheGyroTurnsThePracticeViewOnlyWhileSwitchedOn()
    {
        Run("click shezhi", "click 陀螺仪关", "click tuichushezhi", "click laqianglianxi", "tilt 0 -2 0");
        Transform player = Find<Transform>("Handgun_01_FPSController");
        // Rate 2 times slider 50 times 0.02 is 2 radians a second, 1.91 degrees in a 60th of a second.
        Assert.Equal(1.910f, player.localEulerAngles.y, 3);

        // With the gyro switched back off, one frame in a freshly loaded practice scene leaves the
        // yaw at 0.
        Run("click zantingjian", "click fanhuijian", "wait 1", "click shezhi", "click 陀螺仪开", "click tuichushezhi", "click laqianglianxi", "wait 1");
        Assert.Equal(0, Find<Transform>("Handgun_01_FPSController").localEulerAngles.y, 3);
    }

    [Fact]
    public void TheTwoSwitchesFlipBothWaysWithLabelAndColour()
    {
        UICtrl menu = Find<UICtrl>("LoadingUI");
        // Each switch flips a UICtrl flag, its label between 开 and 关 and its image colour between
        // green and red. Clicking both twice shows the way back.
        Run("click shezhi", "click switch1", "click switch2");
        Assert.True(menu.fireWhenOnup);
        Assert.True(menu.holdonScope);
        Assert.Equal("开", Find<Text>("开关Text1").text);
        Assert.Equal(Color.green, menu.switch2.GetComponent<Image>().color);

        Run("click switch1", "click switch2");
        Assert.False(menu.fireWhenOnup);
        Assert.False(menu.holdonScope);
        Assert.Equal("关", Find<Text>("开关Text2").text);
        Assert.Equal(Color.red, menu.switch1.GetComponent<Image>().color);
    }

    [Fact]
    public void SliderCaptionsReadCaptionAndValue()
    {
        // 难度 set to 2.6 reads 3. 开火灵敏度 is left alone and shows its starting 50.
        Run("click shezhi", "slide 难度 2.6", "slide 滑屏灵敏度 70");

        Assert.Equal("难度:3", Find<Text>("难度Caption").text);
        Assert.Equal("滑屏灵敏度:70", Find<Text>("滑屏灵敏度Caption").text);
        Assert.Equal("开火灵敏度:50", Find<Text>("开火灵敏度Caption").text);
    }

    [Fact]
    public void ATouchedPadFollowsTheDragAndTheFirePadDriftsBackRight()
    {
        Transform fire = Find<Transform>("射击UI");
        // The fire pad moves by twice the drag: 260 - 2 × 100 = 60 and -110 + 2 × 20 = -70.
        Assert.Equal(new Vector3(260, -110, 0), fire.localPosition);
        Run("click shezhi", "click zidingyianjian", "touch 射击UI", "drag 射击UI -100 20", "wait 1");
        Assert.Equal(new Vector3(60, -70, 0), fire.localPosition);

        Run("wait 1");
        Assert.True(fire.localPosition.x <= 0);
        // While still held the pad reaches x ≤ 0. Sixty frames after release it has drifted back
        // to a small positive x, between 0 and 1.
        Run("release 射击UI", "wait 60");
        Assert.True(fire.localPosition.x > 0);
        Assert.True(fire.localPosition.x < 1);
    }

    [Fact]
    public void EachExitButtonSavesItsPartAndTheNextStartLoadsIt()
    {
        // The file is deleted so the run starts with no saved preferences, and every change is
        // then written to it.
        string file = Path.GetTempFileName();
        File.Delete(file);
        Host.UsePrefsFile(file);
        // Dragging 移动UI by 10 leaves its x at -240. Closing the board saves that position but not
        // difficulty; only closing settings stores 难度.
        Run("click shezhi", "slide 难度 4", "click zidingyianjian", "touch 移动UI", "drag 移动UI 10 0", "release 移动UI", "click tuichuhuaban");
        Assert.Equal(-240, PlayerPrefs.GetFloat("移动x"));
        Assert.False(PlayerPrefs.HasKey("难度"));
        Run("slide 难度 3", "click tuichushezhi");
        Assert.Equal(3, PlayerPrefs.GetFloat("难度"));

        // The restart on the same file must read the slider and the moved pad back. The fire pad
        // was never moved, so it keeps its default (260, -110).
        Host.Reset();
        Host.UsePrefsFile(file);
        Program.Begin(output);
        File.Delete(file);

        Assert.Equal(3, Find<Slider>("难度").value);
        Assert.Equal(new Vector3(-240, -100, 0), Find<Transform>("移动UI").localPosition);
        Assert.Equal(new Vector3(260, -110, 0), Find<Transform>("射击UI").localPosition);
    }

    [Fact]
    public void TheBoardFollowsUIAndOpensAndCloses()
    {
        // The board copies the size of UI, so a changed sizeDelta on UI shows up on uihuanban.
        Find<RectTransform>("UI").sizeDelta = new Vector2(800, 600);
        Run("click shezhi", "click zidingyianjian");
        Assert.Equal(new Vector2(800, 600), Find<RectTransform>("uihuanban").sizeDelta);
        Assert.Equal(Vector3.one, Find<Transform>("uihuanban").localScale);

        Run("click tuichuhuaban");
        Assert.Equal(Vector3.zero, Find<Transform>("uihuanban").localScale);
    }

    [Fact]
    public void TheFpsCounterShowsTheRate()
    {
        // After 90 frames the counter text starts with a rate of 60.
        Run("wait 90");

        Assert.StartsWith("FPS :60", Find<Text>("fpsText").text);
    }

    [Fact]
    public void TheCaptionPulsesAndTheTouchCountShows()
    {
        Text caption = Find<Text>("ColorChange");
        // The caption's alpha is above 0.4 and rising at 30 frames, higher at 60, and lower again
        // by 110.
        Run("wait 30");
        float rising = caption.color.a;
        Run("wait 30");
        float top = caption.color.a;
        Run("wait 50");
        Assert.True(rising > 0.4f && top > rising);
        Assert.True(caption.color.a < rising);

        // Two pads touched without release make the Test text show a touch count of 2.
        Run("click shezhi", "click zidingyianjian", "touch 射击UI", "touch 侧键UI");
        Assert.Equal("数目2", Find<Text>("Test").text);
    }

    [Fact]
    public void PlayerDateSaveStoresWhatItReadsUnderItsKeys()
    {
        // Load builds a bare scene for PlayerDateSave: a disabled UICtrl named UI with set values,
        // three positioned objects and a quit button. The expected keys pair each value: 开火键UI's y
        // 2, 侧键UI's x 3 and 视角控制板UI's y 6.
        Load(() =>
        {
            UICtrl settings = new GameObject("UI").AddComponent<UICtrl>();
            settings.enabled = false;
            settings.linmin = 0.5f;
            settings.chicun = 2;
            settings.qiusu = 3;
            new GameObject("开火键UI").transform.localPosition = new Vector3(1, 2, 0);
            new GameObject("侧键UI").transform.localPosition = new Vector3(3, 4, 0);
            new GameObject("视角控制板UI").transform.localPosition = new Vector3(5, 6, 0);
            GameObject quit = new GameObject("quit");
            quit.AddComponent<Button>();
            new GameObject("PlayerDateSave").AddComponent<PlayerDateSave>().quit = quit.GetComponent<Button>();
        });
        Host.Click("quit");

        Assert.Equal(0.5f, PlayerPrefs.GetFloat("灵敏度"));
        Assert.Equal(2, PlayerPrefs.GetFloat("尺寸"));
        Assert.Equal(3, PlayerPrefs.GetFloat("球速"));
        Assert.Equal(2, PlayerPrefs.GetFloat("开火键位置Y"));
        Assert.Equal(3, PlayerPrefs.GetFloat("暂停键位置X"));
        Assert.Equal(6, PlayerPrefs.GetFloat("触摸板位置Y"));
    }
}
