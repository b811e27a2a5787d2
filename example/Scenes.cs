/*
 * Registers one builder per scene with Host and, when Host loads that scene, creates its objects
 * and assigns each control it makes to the fields of the scripts that use it. In the four gun
 * scenes the HUD canvas comes first, then the player with its camera and weapon, then targets and
 * prefabs. The helpers build on one another: Obj places an object under a parent, UI adds a
 * RectTransform and a scale, and Label, MakeButton, Pad and MakeSlider add a control on top. A
 * scale of 0 hides a control and everything under it, because Host counts such objects as not
 * visible, so clicks and show skip them. Host wakes the objects only after a builder returns, so
 * the order in which fields are wired inside a builder does not affect Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, as the engine would load them from the scene file: names,
/// components and wired fields. Missing art is a blank placeholder. It adds no behaviour.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names are the keys that Host.Start and a later scene load look up, so they must match
    /// exactly; Program starts with LoadingScene. Registering a name twice keeps only the last
    /// builder.
    /// </summary>
    public static void Register()
    {
        Host.Register("LoadingScene", LoadingScene);
        Host.Register("Handgun_01_Demo", Handgun);
        Host.Register("Assault_Rifle_01_Demo", AssaultRifle);
        Host.Register("BotScene", BotScene);
        Host.Register("SniperScene", SniperScene);
    }

    static void LoadingScene()
    {
        // Everything in the menu hangs under this one root, which carries the Canvas; the only
        // other root is FpsGraphics at the end.
        GameObject root = UI("LoadingUI", null, 0, 0);
        root.AddComponent<Canvas>();
        UICtrl menu = root.AddComponent<UICtrl>();
        root.AddComponent<DontDestroy>();
        ButtonCtrl layout = root.AddComponent<ButtonCtrl>();
        StartWelcome welcome = root.AddComponent<StartWelcome>();
        Data data = root.AddComponent<Data>();
        // One clip object is shared by both scripts rather than each getting its own.
        menu.clickAudio = layout.clickAudio = new AudioClip();

        // The four practice buttons sit in a row at y 200, 200 apart from x -300 to 300; the two
        // below sit at y -200.
        menu.laqianglianxi = MakeButton("laqianglianxi", root, -300, 200);
        menu.genqianglianxi = MakeButton("genqianglianxi", root, -100, 200);
        menu.fanyinglianxi = MakeButton("fanyinglianxi", root, 100, 200);
        menu.jujilainxi = MakeButton("jujilainxi", root, 300, 200);
        menu.shezhi = MakeButton("shezhi", root, -100, -200);
        // The same Button is referenced by both UICtrl and ButtonCtrl, so either script can hook
        // its click.
        menu.tuichuyouxi = layout.quitGame = MakeButton("tuichuyouxi", root, 100, -200);
        // Label returns the Text, so the script is added beside it on the same object.
        Label("ColorChange", root, "选择练习", 0, 350).gameObject.AddComponent<ColorChange>();
        Label("Test", root, "数目0", 800, 500).gameObject.AddComponent<Test>();

        // The settings panel is built at scale 0, so none of its sliders or buttons can be touched
        // or slid until something scales the panel up; before that, a click on one of them finds
        // nothing visible.
        GameObject panel = UI("shezhimianban", root, 0, 0, 0);
        menu.shezhimianban = panel.AddComponent<Image>();
        // Only the difficulty slider runs in whole numbers, from 0 to 4; the other four run from 0
        // to 100 without rounding. The rows step down by 100, from y 250 to -150, and each slider
        // is shared by ButtonCtrl and StartWelcome.
        layout.difficulty = welcome.difficulty = MakeSlider("难度", panel, 250, 4, true);
        layout.camreaSensitivity = welcome.camreaSensitivity = MakeSlider("滑屏灵敏度", panel, 150, 100, false);
        layout.fireSensitivity = welcome.fireSensitivity = MakeSlider("开火灵敏度", panel, 50, 100, false);
        layout.gyroSensitivityX = welcome.gyroSensitivityX = MakeSlider("陀螺仪横向灵敏度", panel, -50, 100, false);
        layout.gyroSensitivityY = welcome.gyroSensitivityY = MakeSlider("陀螺仪纵向灵敏度", panel, -150, 100, false);
        // The gyro starts off, so the button that turns it on shows.
        menu.tuoluoyiKai = data.tuoluoyiKai = MakeButton("陀螺仪开", panel, 300, -250, 0);
        // Both gyro buttons sit at (300, -250), but only this one has scale 1, so a touch at that
        // name finds only this one at first.
        menu.tuoluoyiGuan = data.tuoluoyiGuan = MakeButton("陀螺仪关", panel, 300, -250);
        // This object sits on the same spot and is given the first of the two gyro buttons, the
        // one built at scale 0.
        UI("BI", panel, 300, -250).AddComponent<BI>().button = menu.tuoluoyiKai;
        menu.switch1 = MakeButton("switch1", panel, 100, -250);
        // Both switches start red, and each caption is a child at (0, 0), so it moves and hides
        // with its button.
        menu.switch1.GetComponent<Image>().color = Color.red;
        Label("开关Text1", menu.switch1.gameObject, "关", 0, 0);
        menu.switch2 = MakeButton("switch2", panel, -100, -250);
        menu.switch2.GetComponent<Image>().color = Color.red;
        Label("开关Text2", menu.switch2.gameObject, "关", 0, 0);
        menu.zidingyianjian = MakeButton("zidingyianjian", panel, -300, -250);
        // The settings panel's own exit sits in its top right at (400, 300) and is shared with
        // ButtonCtrl as quitshezhi.
        menu.tuichushezhi = layout.quitshezhi = MakeButton("tuichushezhi", panel, 400, 300);

        GameObject area = UI("UI", root, 0, 0);
        // 1920 by 1080 is the design size that the other positions assume, so x runs about -960 to
        // 960 and y about -540 to 540.
        area.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        // The layout board starts at scale 0 like the settings panel, so its four pads and its
        // exit button start hidden.
        GameObject board = UI("uihuanban", area, 0, 0, 0);
        menu.uihuanban = board.AddComponent<Image>();
        board.AddComponent<BoardSize>();
        // All four pads are placed at the board's centre at full scale; each is shared by
        // ButtonCtrl and StartWelcome.
        layout.yidongUI = welcome.yidongUI = Pad("移动UI", board, 0, 0);
        layout.shejiUI = welcome.shejiUI = Pad("射击UI", board, 0, 0);
        layout.cejianUI = welcome.cejianUI = Pad("侧键UI", board, 0, 0);
        layout.miaozhunUI = welcome.miaozhunUI = Pad("瞄准UI", board, 0, 0);
        menu.tuichuhuaban = layout.quithuaban = MakeButton("tuichuhuaban", board, 400, 300);

        // This root has no Canvas, so only scale decides whether its label is visible; the label
        // sits near the top left at (-800, 500).
        GameObject fps = UI("FpsGraphics", null, 0, 0);
        fps.AddComponent<GraphicsFps>().fpsText = Label("fpsText", fps, "", -800, 500);
    }

    static void Handgun()
    {
        // The HUD is created before the player, so Host's oldest-first searches reach its controls
        // and labels first; show lists its texts in this order.
        GameObject hud = UI("HandgunUICtrl", null, 0, 0);
        hud.AddComponent<Canvas>();
        HandgunUICtrl ui = hud.AddComponent<HandgunUICtrl>();
        ui.audioSource = hud.AddComponent<AudioSource>();
        ui.click = new AudioClip();
        ui.cameraCtrl = CameraPad(hud);
        ui.fireim = UI("fireim", hud, 0, 0).AddComponent<Image>();
        ui.firebutton = Pad("firebutton", hud, 0, 0);
        ui.moveJoy = UI("moveJoy", hud, 0, 0).AddComponent<ETCJoystick>();
        ui.ceJian = UI("侧键", hud, 0, 0).AddComponent<ETCButton>();
        // The pause button sits in the top right, and the two buttons beside the centre start at
        // scale 0 and stay hidden until something scales them.
        ui.zantingjian = MakeButton("zantingjian", hud, 850, 480);
        ui.fanhuijian = MakeButton("fanhuijian", hud, -100, 0, 0);
        ui.jixujian = MakeButton("jixujian", hud, 100, 0, 0);
        // The three score labels stack down the left edge, 50 apart, and start empty.
        ui.textjiqiu = Label("击球得分", hud, "", -800, 450);
        ui.textweiji = Label("未击球分", hud, "", -800, 400);
        ui.texthongqu = Label("红区得分", hud, "", -800, 350);

        // The player starts at x 14.5, over plane1, which has the same x, and 1 unit up.
        GameObject player = Obj("Handgun_01_FPSController", null, 14.5f, 1, 0);
        player.AddComponent<ETCjoy>().joystick = ui.moveJoy;
        player.AddComponent<Zhunxin>().crosshair = new Texture2D();
        player.AddComponent<PlayerColl>();
        Obj("walksound", player, 0, 0, 0).AddComponent<AudioSource>();
        // The arms are a child of the camera, so they follow its pitch as well as the player's
        // turn.
        GameObject camera = GunCamera(player, ui.cameraCtrl, ui.firebutton);
        GameObject arms = Obj("arms_handgun_01", camera, 0, 0, 0);
        arms.AddComponent<Animator>();
        arms.AddComponent<AudioSource>();
        // The muzzle light starts switched off; the light and both particle objects sit 0.5 ahead
        // of the arms.
        Obj("Muzzleflash Light", arms, 0, 0, 0.5f).AddComponent<Light>().enabled = false;
        Obj("SparkParticles", arms, 0, 0, 0.5f).AddComponent<ParticleSystem>();
        Obj("Muzzleflash Particles", arms, 0, 0, 0.5f).AddComponent<ParticleSystem>();
        WeaponCtrl weapon = arms.AddComponent<WeaponCtrl>();
        weapon.ptr = Obj("ptr", arms, 0, 0, 0.5f).transform;
        weapon.hitClip = new AudioClip();
        weapon.shootSound = new AudioClip();
        weapon.MainCamera = camera.transform;
        weapon.firebutton = ui.firebutton;
        weapon.cameraCtrl = ui.cameraCtrl;
        weapon.fireImage = ui.fireim.gameObject;
        // Explosion makes a prefab, so the weapon holds a template that only a copy brings into
        // play; Host's copy names it with "(Clone)" and points references inside the copied tree
        // at the copies.
        weapon.boom = Explosion("boom");

        // Components added after Host.Prefab land on the same object, so the template still
        // carries them.
        GameObject ball = Host.Prefab(Obj("Sp", null, 0, 0, 0));
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<SphereCollider>();
        ball.AddComponent<SphereCharge>();
        Obj("SphereCtrl", null, 0, 0, 0).AddComponent<SphereCtrl>().Sp = ball;
        Obj("BoomAudio", null, 0, 0, 0).AddComponent<AudioSource>();
        flooerchange floors = Obj("flooerchange", null, 0, 0, 0).AddComponent<flooerchange>();
        // The floor centres are 10 apart, matching the x scale of 10 set in Floor; only the middle
        // one is tagged Floor, and the outer two are tagged Plane.
        floors.plane1 = Floor("plane1", 14.5f, "Floor");
        floors.plane2 = Floor("plane2", 4.5f, "Plane");
        floors.plane3 = Floor("plane3", 24.5f, "Plane");
    }

    static void AssaultRifle()
    {
        GameObject hud = UI("AssaultUI", null, 0, 0);
        hud.AddComponent<Canvas>();
        AssaultUI ui = hud.AddComponent<AssaultUI>();
        ui.click = new AudioClip();
        ui.cameratouchpad = CameraPad(hud);
        // Seven HUD fields are filled through out parameters; the aim pad is kept local and handed
        // only to the gun.
        ETCTouchPad aimPad = FireAndAimControls(hud, out ui.fireIm, out ui.aimIm, out ui.aimoutIm, out ui.firebutton, out ui.aimbutton, out ui.aimoutbutton, out ui.fbutton);
        ui.moveJoy = UI("Assauletjoy", hud, 0, 0).AddComponent<ETCJoystick>();
        PauseButtons(hud, out ui.setbutton, out ui.homebutton, out ui.continuebutton);
        ui.buttonused = Label("子弹消耗", hud, "", -800, 450);
        ui.hits = Label("击中得分", hud, "", -800, 400);

        GameObject player = Obj("Assault_Rifle_01_FPSController", null, 0, 1, -20);
        GameObject camera = GunCamera(player, ui.cameratouchpad, ui.firebutton);
        GameObject arms = Obj("arms_assault_rifle_01", camera, 0, 0, 0);
        // The gun script sits on the player, while its Animator and effects sit on the arms under
        // the camera.
        AssaultCtrl gun = player.AddComponent<AssaultCtrl>();
        gun.anim = arms.AddComponent<Animator>();
        gun.flash = Obj("flash", arms, 0, 0, 0.5f).AddComponent<ParticleSystem>();
        gun.sflash = Obj("sflash", arms, 0, 0, 0.5f).AddComponent<ParticleSystem>();
        gun.smoke = Obj("smoke", arms, 0, 0, 0.5f).AddComponent<ParticleSystem>();
        // One clip object fills all three sound fields.
        gun.shootClip = gun.aimInClip = gun.hitClip = new AudioClip();
        gun.player = player;
        gun.gunCamera = camera;
        gun.camerapad = ui.cameratouchpad;
        gun.firebutton = ui.firebutton;
        gun.aimPad = aimPad;
        gun.fbutton = ui.fbutton;
        gun.aim = ui.aimbutton;
        gun.aimout = ui.aimoutbutton;
        gun.fireImage = ui.fireIm;
        gun.aimoutImage = ui.aimoutIm;
        gun.ptr = Obj("ptr", arms, 0, 0, 0.5f).transform;
        gun.MainCamera = camera.transform;
        gun.boom = Explosion("boom");
        player.AddComponent<Assaultmove>();
        player.AddComponent<Zhunxin>().crosshair = new Texture2D();
        Obj("脚步声", player, 0, 0, 0).AddComponent<AudioSource>();

        // This sphere has both a SphereCollider and a CharacterController, and is tagged Npc
        // rather than Enemy.
        GameObject sphere = Obj("Sphere", null, 0, 2.5f, 6);
        sphere.tag = "Npc";
        sphere.AddComponent<MeshRenderer>();
        sphere.AddComponent<SphereCollider>();
        sphere.AddComponent<CharacterController>();
        sphere.AddComponent<SphereMove>();
        // The target sits 8 units in front of the player along z (-12 against -20) and 2 to the
        // side.
        Target("Enemy", 2, 1.5f, -12);
    }

    static void BotScene()
    {
        GameObject hud = UI("GunUI", null, 0, 0);
        hud.AddComponent<Canvas>();
        BotUICtrl ui = hud.AddComponent<BotUICtrl>();
        ui.click = new AudioClip();
        // Here the camera pad is not stored on the HUD script; only the camera and both guns
        // receive it.
        ETCTouchPad cameraPad = CameraPad(hud);
        ETCTouchPad aimPad = FireAndAimControls(hud, out ui.fireIm, out ui.aimIm, out ui.aimoutIm, out ui.firebutton, out ui.aimbutton, out ui.aimoutbutton, out ui.fbutton);
        // No field refers to these two buttons, so only their object names reach them, as
        // ETCInput's queries look controls up by name.
        UI("HandGunButton", hud, 700, 300).AddComponent<ETCButton>();
        UI("AssaultButton", hud, 800, 300).AddComponent<ETCButton>();
        ui.moveJoy = UI("Move", hud, 0, 0).AddComponent<ETCJoystick>();
        PauseButtons(hud, out ui.setbutton, out ui.homebutton, out ui.continuebutton);
        ui.timeText = Label("timeText", hud, "", -800, 450);
        ui.scoreText = Label("scoreText", hud, "", -800, 400);

        GameObject player = Obj("FPSCtrl", null, 0, 1, -20);
        player.AddComponent<CharacterController>();
        GameObject camera = GunCamera(player, cameraPad, ui.firebutton);
        // The tag lets Camera.main find this camera, since it looks for an enabled Camera on an
        // object tagged MainCamera.
        camera.tag = "MainCamera";
        ui.components = Obj("components", camera, 0, 0, 0);
        // Both weapon models sit under one components object under the camera, each with its own
        // muzzle point offset slightly differently.
        ui.assault = Obj("assault", ui.components, 0, 0, 0);
        ui.handgun = Obj("handgun", ui.components, 0, 0, 0);
        ui.assaultPtr = Obj("assaultPtr", camera, 0.2f, -0.2f, 0.5f);
        ui.handgunPtr = Obj("handgunPtr", camera, 0.1f, -0.2f, 0.4f);
        Obj("Muzzleflash Light", camera, 0, 0, 0.5f).AddComponent<Light>().enabled = false;
        // A single smoke prefab is shared by both guns.
        GameObject smoke = Host.Prefab(Obj("smoke", null, 0, 0, 0));
        smoke.AddComponent<ParticleSystem>();

        BotAssault assault = player.AddComponent<BotAssault>();
        assault.assaultAnim = ui.assault.AddComponent<Animator>();
        assault.smoke = smoke;
        assault.shootClip = assault.aimInClip = assault.hitClip = new AudioClip();
        assault.player = player;
        assault.gunCamera = camera;
        assault.cameraCtrl = cameraPad;
        assault.firebutton = ui.firebutton;
        assault.aimPad = aimPad;
        assault.fbutton = ui.fbutton;
        assault.aim = ui.aimbutton;
        assault.aimout = ui.aimoutbutton;
        assault.fireImage = ui.fireIm;
        assault.aimoutImage = ui.aimoutIm;
        assault.MainCamera = camera.transform;
        BotHandGun handgun = player.AddComponent<BotHandGun>();
        // The handgun script starts disabled, so Host neither starts nor updates it and the
        // assault script acts alone until something enables it.
        handgun.enabled = false;
        handgun.player = player;
        handgun.smoke = smoke;
        handgun.hitClip = handgun.shootSound = new AudioClip();
        handgun.handGunAnim = ui.handgun.AddComponent<Animator>();
        handgun.MainCamera = camera.transform;
        handgun.firebutton = ui.firebutton;
        handgun.cameraCtrl = cameraPad;
        handgun.fireImage = ui.fireIm.gameObject;
        player.AddComponent<ETCmove>();
        player.AddComponent<Zhunxin>().crosshair = new Texture2D();

        // The target sits 11.5 in front of the player along z (-8.5 against -20).
        Target("Enemy", 0, 1.5f, -8.5f);
    }

    static void SniperScene()
    {
        GameObject hud = UI("SniperUI", null, 0, 0);
        hud.AddComponent<Canvas>();
        SniperUI ui = hud.AddComponent<SniperUI>();
        hud.AddComponent<Zhunxin>().crosshair = new Texture2D();
        ui.click = new AudioClip();
        ui.cameratouchpad = CameraPad(hud);
        ETCTouchPad aimPad = FireAndAimControls(hud, out ui.fireIm, out ui.aimIm, out ui.aimoutIm, out ui.firebutton, out ui.aimbutton, out ui.aimoutbutton, out ui.fbutton);
        ui.moveJoy = UI("Move", hud, 0, 0).AddComponent<ETCJoystick>();
        PauseButtons(hud, out ui.setbutton, out ui.homebutton, out ui.continuebutton);
        ui.timeText = Label("timeText", hud, "", -800, 450);
        ui.shootText = Label("shootText", hud, "", -800, 400);
        ui.scoreText = Label("scoreText", hud, "", -800, 350);
        Image scope = UI("sniperScope", hud, 0, 0, 0).AddComponent<Image>();

        GameObject player = Obj("Sniper_FPSController", null, 0, 1, -20);
        player.AddComponent<CharacterController>();
        GameObject camera = GunCamera(player, ui.cameratouchpad, ui.firebutton);
        // 30 is half of the stub's default field of view of 60.
        camera.GetComponent<Camera>().fieldOfView = 30;
        // This second camera sits at the same eye height as the gun camera; it alone carries the
        // MainCamera tag, so Camera.main returns it and not the gun camera.
        GameObject mainCamera = Obj("mainCamera", player, 0, 0.6f, 0);
        mainCamera.tag = "MainCamera";
        // The ball template is tagged Enemy and is given to both BallCreat and the sniper script.
        GameObject ball = Host.Prefab(Obj("Sphere", null, 0, 0, 0));
        ball.tag = "Enemy";
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<SphereCollider>();
        ball.AddComponent<BallCtrl>();
        Obj("BallCreat", null, 0, 0, 0).AddComponent<BallCreat>().Sphere = ball;

        SniperCtrl gun = player.AddComponent<SniperCtrl>();
        gun.anim = Obj("arms_sniper", camera, 0, 0, 0).AddComponent<Animator>();
        gun.shootClip = gun.aimInClip = gun.hitClip = new AudioClip();
        gun.player = player;
        gun.gunCamera = camera;
        gun.camerapad = ui.cameratouchpad;
        gun.firebutton = ui.firebutton;
        gun.aimPad = aimPad;
        gun.fbutton = ui.fbutton;
        gun.aim = ui.aimbutton;
        gun.aimout = ui.aimoutbutton;
        gun.fireImage = ui.fireIm;
        gun.aimoutImage = ui.aimoutIm;
        gun.sniperScope = scope;
        gun.ptr = Obj("ptr", camera, 0, 0, 0.5f).transform;
        gun.GunCameraPtr = camera.transform;
        // Unlike the bot scene, this smoke is a root object in the scene, not a prefab.
        gun.smoke = Obj("smoke", null, 0, 0, 0).AddComponent<ParticleSystem>();
        gun.mainCamera = mainCamera.AddComponent<Camera>();
        gun.Sphere = ball;
        player.AddComponent<ETCmove>();
        player.AddComponent<Zhunxin>().crosshair = new Texture2D();
    }

    /// <summary>
    /// The transform is parented with worldPositionStays false before the position is set, so (x,
    /// y, z) is always local to the parent. A null parent makes a root object, which Host destroys
    /// on the next scene switch unless it is kept.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    // A UI object: a RectTransform at a position on the canvas, hidden when scaled to 0.
    static GameObject UI(string name, GameObject parent, float x, float y, float scale = 1)
    {
        // Scale 0 hides this object and all its children from Host's visibility check; the default
        // of 1 leaves it visible.
        GameObject go = Obj(name, parent, x, y, 0);
        go.AddComponent<RectTransform>();
        go.transform.localScale = Vector3.one * scale;
        return go;
    }

    static Text Label(string name, GameObject parent, string text, float x, float y)
    {
        Text label = UI(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The Image comes first and the Button goes on the same object; a scale of 0 makes the button
    /// unclickable from the start.
    /// </summary>
    static Button MakeButton(string name, GameObject parent, float x, float y, float scale = 1)
    {
        GameObject go = UI(name, parent, x, y, scale);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    // A slider from 0 to max with its caption (TextCtrl) beside it.
    static Slider MakeSlider(string name, GameObject parent, float y, float max, bool wholeNumbers)
    {
        // The slider sits at x 100 and its caption at x -200 on the same row; the caption is a
        // sibling rather than a child, so hiding the slider alone would not hide it.
        Slider slider = UI(name, parent, 100, y).AddComponent<Slider>();
        slider.maxValue = max;
        slider.wholeNumbers = wholeNumbers;
        Label(name + "Caption", parent, name, -200, y).gameObject.AddComponent<TextCtrl>().fatherSlider = slider;
        return slider;
    }

    static ETCTouchPad Pad(string name, GameObject parent, float x, float y, float scale = 1)
    {
        return UI(name, parent, x, y, scale).AddComponent<ETCTouchPad>();
    }

    // The camera pad covers the right half of the screen.
    static ETCTouchPad CameraPad(GameObject hud)
    {
        // Centred at x 480 with a width of 960, the pad spans x 0 to 960 on the 1920-wide design.
        ETCTouchPad pad = Pad("cameraCtrl", hud, 480, 0);
        pad.GetComponent<RectTransform>().sizeDelta = new Vector2(960, 1080);
        return pad;
    }

    // The fire, aim and side controls that the rifle, reaction and sniper HUDs share; the aim-out
    // controls and the aim pad start hidden. Returns the aim pad.
    static ETCTouchPad FireAndAimControls(GameObject hud, out Image fireIm, out Image aimIm, out Image aimoutIm, out ETCTouchPad firebutton, out Button aimbutton, out Button aimoutbutton, out ETCButton fbutton)
    {
        // Every one of these controls sits at (0, 0) and overlaps the others; scale alone decides
        // which can be touched.
        fireIm = UI("fireIm", hud, 0, 0).AddComponent<Image>();
        aimIm = UI("aimIm", hud, 0, 0).AddComponent<Image>();
        aimoutIm = UI("aimoutIm", hud, 0, 0, 0).AddComponent<Image>();
        firebutton = Pad("firebutton", hud, 0, 0);
        aimbutton = MakeButton("aimbutton", hud, 0, 0);
        aimoutbutton = MakeButton("aimoutbutton", hud, 0, 0, 0);
        // FButton is the object name by which name-based button queries can reach this control.
        fbutton = UI("FButton", hud, 0, 0).AddComponent<ETCButton>();
        return Pad("aimPad", hud, 0, 0, 0);
    }

    static void PauseButtons(GameObject hud, out Button setbutton, out Button homebutton, out Button continuebutton)
    {
        // The same layout as the handgun HUD: pause at the top right, and two hidden buttons 100
        // either side of centre.
        setbutton = MakeButton("setbutton", hud, 850, 480);
        homebutton = MakeButton("homebutton", hud, -100, 0, 0);
        continuebutton = MakeButton("continuebutton", hud, 100, 0, 0);
    }

    // The gun camera at eye height; CameraCtrl pitches it and turns the player.
    static GameObject GunCamera(GameObject player, ETCTouchPad cameraPad, ETCTouchPad firePad)
    {
        // 0.6 above the player's origin; since the player's scale is 1, that is also 0.6 in world
        // units.
        GameObject camera = Obj("Gun Camera", player, 0, 0.6f, 0);
        camera.AddComponent<Camera>();
        CameraCtrl look = camera.AddComponent<CameraCtrl>();
        look.cameraCtrl = cameraPad;
        // The camera script is given the same fire pad that the weapon reads, so both respond to
        // one touch.
        look.fireButton = firePad;
        look.playerOBJ = player;
        return camera;
    }

    static GameObject Explosion(string name)
    {
        // Each call makes a separate prefab, so the handgun and rifle scenes never share one
        // explosion template.
        GameObject boom = Host.Prefab(Obj(name, null, 0, 0, 0));
        boom.AddComponent<ParticleSystem>();
        return boom;
    }

    static GameObject Floor(string name, float x, string tag)
    {
        // A flat slab, 10 by 10 across and 0.1 thick; the tag is chosen by the caller.
        GameObject plane = Obj(name, null, x, 0, 0);
        plane.transform.localScale = new Vector3(10, 0.1f, 10);
        plane.tag = tag;
        plane.AddComponent<MeshRenderer>();
        plane.AddComponent<BoxCollider>();
        return plane;
    }

    static void Target(string name, float x, float y, float z)
    {
        GameObject target = Obj(name, null, x, y, z);
        // Targets are half size and always tagged Enemy.
        target.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        target.tag = "Enemy";
        target.AddComponent<MeshRenderer>();
        target.AddComponent<BoxCollider>();
    }
}
