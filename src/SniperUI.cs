/*
 * Runs the sniper scene's HUD. Start resets the time scale, places the aim, fire, side and move
 * controls at the positions of named layout objects, and hides "LoadingUI". Three buttons pause,
 * resume or return to "LoadingScene". Update shows elapsed time, shots and hits read from the
 * SniperCtrl on "Sniper_FPSController".
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SniperUI : MonoBehaviour {

    public Image aimIm;
    public Image aimoutIm;
    public Image fireIm;

    public Button aimbutton;
    public Button aimoutbutton;

    public Button setbutton;
    public Button homebutton;
    public Button continuebutton;
    

    public ETCButton fbutton;
    public ETCTouchPad firebutton;
    public ETCTouchPad cameratouchpad;
    public ETCJoystick moveJoy;

    public AudioClip click;

    public Text timeText;
    public Text scoreText;
    public Text shootText;

    public float timer=0;

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so the first step undoes a pause left by
    /// OnClickH1 before the scene was loaded again.
    /// </summary>
    void Start () {
        //暂停模式关闭
        Time.timeScale = 1;
        //瞄准处理
        aimbutton.transform.localScale = aimIm.transform.localScale;
        aimoutbutton.transform.localScale = aimoutIm.transform.localScale;

        aimIm.transform.localPosition = aimbutton.transform.localPosition;
        aimoutIm.transform.localPosition = aimoutbutton.transform.localPosition;
        aimoutbutton.transform.localPosition = aimbutton.transform.localPosition;


        setbutton.onClick.AddListener(OnClickH1);
        homebutton.onClick.AddListener(OnClickH2);
        continuebutton.onClick.AddListener(OnClickH3);

        // Zero scale hides the object without deactivating it, and OnClickH2 sets it back to one
        // after loading "LoadingScene".
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(0f,0f,0f);

    //ui界面位置更新
    fireIm.transform.localPosition = GameObject.Find("射击UI").transform.localPosition;
    firebutton.transform.localPosition =  GameObject.Find("射击UI").transform.localPosition;

    aimIm.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition;
    aimoutIm.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition;
    aimbutton.transform.localPosition =  GameObject.Find("瞄准UI").transform.localPosition;
    aimoutbutton.transform.localPosition =  GameObject.Find("瞄准UI").transform.localPosition;

    fbutton.transform.localPosition = GameObject.Find("侧键UI").transform.localPosition;
    moveJoy.transform.localPosition = GameObject.Find("移动UI").transform.localPosition;

}

    private void OnClickH1()
    {
        AudioSource.PlayClipAtPoint(click, GameObject.Find("Sniper_FPSController").transform.localPosition, 1f);
        // With time scale 0, Time.deltaTime is 0, so the HUD timer and all deltaTime-driven motion
        // stop. Disabling CameraCtrl, SniperCtrl and ETCmove also stops their Update calls.
        Time.timeScale = 0;
        //暂停按钮隐藏
        setbutton.transform.localScale = new Vector3(0f, 0f, 0f);

        homebutton.transform.localScale = new Vector3(1f, 1f, 1f);
        continuebutton.transform.localScale = new Vector3(1f, 1f, 1f);

        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = false;

        GameObject.Find("Sniper_FPSController").GetComponent<SniperCtrl>().enabled = false;
        GameObject.Find("Sniper_FPSController").GetComponent<ETCmove>().enabled = false;


    }

    private void OnClickH2()
    {
        AudioSource.PlayClipAtPoint(click, GameObject.Find("Sniper_FPSController").transform.localPosition, 1f);
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(1f,1f,1f);
    }

    /// <summary>
    /// Mirrors OnClickH1 step for step: it restores time scale 1, swaps the visible buttons back
    /// and re-enables the three components.
    /// </summary>
    private void OnClickH3()
    {
        Time.timeScale = 1;

        AudioSource.PlayClipAtPoint(click, GameObject.Find("Sniper_FPSController").transform.localPosition, 1f);
        //暂停按钮恢复
        setbutton.transform.localScale = new Vector3(1f, 1f, 1f);

        homebutton.transform.localScale = new Vector3(0f, 0f, 0f);
        continuebutton.transform.localScale = new Vector3(0f, 0f, 0f);

        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = true;

        GameObject.Find("Sniper_FPSController").GetComponent<SniperCtrl>().enabled = true;
        GameObject.Find("Sniper_FPSController").GetComponent<ETCmove>().enabled = true;
    }

    void Update () {

        timer += Time.deltaTime;
        // The cast truncates, so 59.9 s shows as 59 s.
        timeText.text = "时间：" + (int)timer+"s";
        // Both lookups run by name on every frame and show the shoot and score counters as they
        // stand.
        shootText.text = "耗弹："+ GameObject.Find("Sniper_FPSController").GetComponent<SniperCtrl>().shoot;
        scoreText.text = "击中：" + GameObject.Find("Sniper_FPSController").GetComponent<SniperCtrl>().score;

    }
}
