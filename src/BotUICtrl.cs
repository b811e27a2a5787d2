/*
 * Runs the in-match HUD: it counts elapsed time, shows time and score every frame, switches
 * between the handgun and the assault weapon on ETC button presses, and drives a pause menu with
 * three buttons. Start lays out the on-screen controls by copying local positions from named scene
 * objects, selects the assault weapon and hides the loading overlay. Weapon selection is stored as
 * a localScale of zero or one. On resume that same scale decides whether BotAssault or BotHandGun
 * is re-enabled, so the scales and the enabled scripts must stay in step. Pausing sets timeScale
 * to zero and disables the look, move, crosshair and weapon scripts on FPSCtrl.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotUICtrl : MonoBehaviour {

    /// <summary>
    /// Accumulated seconds since this component started; Update truncates the value for display, so
    /// 12.9 shows as 12.
    /// </summary>
    private float time;//游戏时间
    public Text timeText;
    public Text scoreText;
    public GameObject handgun;//手枪
    public GameObject assault;//突击步枪
    /// <summary>
    /// Moved to the position of assaultPtr or handgunPtr each time the weapon changes.
    /// </summary>
    public GameObject components;
    public GameObject assaultPtr;
    public GameObject handgunPtr;
    /// <summary>
    /// Displayed every frame; nothing in this class changes it.
    /// </summary>
    public int score;//分数
    public Button setbutton;
    public Button homebutton;
    public Button continuebutton;
    public AudioClip click;

    //发射与准星
    public Image fireIm;
    public Image aimIm;
    public Image aimoutIm;
    public ETCTouchPad firebutton;

    //按钮
    public ETCButton fbutton;
    public Button aimbutton;
    public Button aimoutbutton;
    public ETCJoystick moveJoy;

    private void Start()
    {
        // The match starts on the assault weapon. Its components sit at assaultPtr and the handgun
        // is shrunk to zero scale, which matches the BotAssault script enabled below.
        components.transform.position = assaultPtr.transform.position;
        handgun.transform.localScale = new Vector3(0, 0, 0);
        setbutton.onClick.AddListener(OnClickH1);
        homebutton.onClick.AddListener(OnClickH2);
        continuebutton.onClick.AddListener(OnClickH3);
        GameObject.Find("FPSCtrl").GetComponent<BotAssault>().enabled = true;
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(0, 0, 0);

        // Each control is moved onto the local position of a named layout object, so the on-screen
        // layout comes from the scene and every one of these names must exist when Start runs.
        fireIm.transform.localPosition = GameObject.Find("射击UI").transform.localPosition;
        firebutton.transform.localPosition = GameObject.Find("射击UI").transform.localPosition;
        aimIm.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition;
        aimoutIm.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition;
        aimbutton.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition;
        aimoutbutton.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition;
        fbutton.transform.localPosition = GameObject.Find("侧键UI").transform.localPosition;
        moveJoy.transform.localPosition = GameObject.Find("移动UI").transform.localPosition;

    }
    void OnClickH1()
    {
        Debug.Log("设置键按下");
        AudioSource.PlayClipAtPoint(click, GameObject.Find("FPSCtrl").transform.localPosition, 1.0f);
        // A timeScale of zero freezes deltaTime, which stops the clock in Update. Disabling the
        // scripts stops touch input from turning the view, moving or firing.
        Time.timeScale = 0;
        // Buttons are hidden and shown by setting their scale, not by deactivating them.
        setbutton.transform.localScale = new Vector3(0, 0, 0);
        homebutton.transform.localScale = new Vector3(1, 1, 1);
        continuebutton.transform.localScale = new Vector3(1, 1, 1);
        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = false;
        GameObject.Find("FPSCtrl").GetComponent<ETCmove>().enabled = false;
        GameObject.Find("FPSCtrl").GetComponent<Zhunxin>().enabled = false;
        GameObject.Find("FPSCtrl").GetComponent<BotAssault>().enabled = false;
        GameObject.Find("FPSCtrl").GetComponent<BotHandGun>().enabled = false;
    }
    void OnClickH2()
    {
        AudioSource.PlayClipAtPoint(click, GameObject.Find("FPSCtrl").transform.localPosition, 1.0f);
        // Loads LoadingScene and makes the loading overlay visible again by restoring the scale
        // that Start set to zero.
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(1, 1, 1);
    }
    void OnClickH3()
    {
        // Resuming reverses each effect of OnClickH1, enabling only the weapon that is shown and
        // the crosshair only when not aiming.
        Time.timeScale = 1;
        AudioSource.PlayClipAtPoint(click, GameObject.Find("FPSCtrl").transform.localPosition, 1.0f);
        setbutton.transform.localScale = new Vector3(1, 1, 1);
        homebutton.transform.localScale = new Vector3(0, 0, 0);
        continuebutton.transform.localScale = new Vector3(0, 0, 0);
        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = true;
        GameObject.Find("FPSCtrl").GetComponent<ETCmove>().enabled = true;
        GameObject.Find("FPSCtrl").GetComponent<Zhunxin>().enabled = !GameObject.Find("FPSCtrl").GetComponent<BotAssault>().IsAim;
        GameObject.Find("FPSCtrl").GetComponent<BotAssault>().enabled = assault.transform.localScale != Vector3.zero;
        GameObject.Find("FPSCtrl").GetComponent<BotHandGun>().enabled = handgun.transform.localScale != Vector3.zero;
    }

    private void Update()
    {
        time += Time.deltaTime;
        // The int cast truncates rather than rounds. time only advances while timeScale is
        // non-zero, so the clock stops during a pause.
        timeText.text = "时间：" + (int)time + "s";
        scoreText.text = "得分：" + score;

        // GetButtonDown is true only on the frame a button goes down. If both buttons go down in
        // the same frame, the assault branch runs second and its selection wins.
        if (ETCInput.GetButtonDown("HandGunButton"))
        {
            handgun.transform.localScale = new Vector3(1, 1, 1);
            assault.transform.localScale = new Vector3(0, 0, 0);
            components.transform.position = handgunPtr.transform.position;
            GameObject.Find("FPSCtrl").GetComponent<BotHandGun>().enabled = true;
            GameObject.Find("FPSCtrl").GetComponent<BotAssault>().enabled = false;
        }
        if (ETCInput.GetButtonDown("AssaultButton"))
        {
            handgun.transform.localScale = new Vector3(0, 0, 0);
            assault.transform.localScale = new Vector3(1, 1, 1);
            components.transform.position = assaultPtr.transform.position;
            GameObject.Find("FPSCtrl").GetComponent<BotHandGun>().enabled = false;
            GameObject.Find("FPSCtrl").GetComponent<BotAssault>().enabled = true;
        }
    }
}
