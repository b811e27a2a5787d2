/*
 * Runs the handgun scene's HUD: pause, back and resume buttons, a fire pad that hides while the
 * camera pad is held, and three score labels. Start copies the control layout from the objects
 * named 射击UI, 侧键UI and 移动UI onto this scene's controls. Pause freezes Time.timeScale and disables
 * four scripts found by object name. Resume reverses each of those steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HandgunUICtrl : MonoBehaviour {

    public Button zantingjian, fanhuijian, jixujian;
    public ETCButton ceJian;
    public Image fireim;
    public Text textjiqiu, textweiji, texthongqu;

    public AudioClip click;
    public AudioSource audioSource;

    public ETCTouchPad cameraCtrl, firebutton;

    public ETCJoystick moveJoy;

    public int handshootmode;       //UI类型

    void Start()
    {
        zantingjian.onClick.AddListener(OnClickH1);
        fanhuijian.onClick.AddListener(OnClickH2);
        jixujian.onClick.AddListener(OnClickH3);
        cameraCtrl.onTouchStart.AddListener(TouchOnDown);
        cameraCtrl.onTouchUp.AddListener(TouchOnUp);
        // Time.timeScale is global and survives scene loads, so this clears any pause carried
        // over.
        Time.timeScale = 1f;
        // A LoadingUI object with a UICtrl must be present; scaling it to zero hides it.
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(0f, 0f, 0f);

        // The fire image and the fire pad share the saved fire position. GameObject.Find only
        // returns active objects, so the layout objects must be active here.
        fireim.transform.localPosition = GameObject.Find("射击UI").transform.localPosition;
        firebutton.transform.localPosition = GameObject.Find("射击UI").transform.localPosition;
        ceJian.transform.localPosition = GameObject.Find("侧键UI").transform.localPosition;
        moveJoy.transform.localPosition = GameObject.Find("移动UI").transform.localPosition;
    }

    void TouchOnDown()
    {
        Debug.Log("按下");
        // The fire pad is hidden while the camera pad is held, and TouchOnUp restores scale 1.
        firebutton.transform.localScale = new Vector3(0f, 0f, 0f);
    }

    void TouchOnUp()
    {
        firebutton.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    void OnClickH1()       //暂停键
    {
        // At timeScale 0, motion based on deltaTime stops, but Update still runs, so the four
        // scripts below are disabled too.
        Time.timeScale = 0f;
        zantingjian.transform.localScale = new Vector3(0f, 0f, 0f);
        fanhuijian.transform.localScale = new Vector3(1f, 1f, 1f);
        jixujian.transform.localScale = new Vector3(1f, 1f, 1f);

        audioSource.PlayOneShot(click, 0.5f);

        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = false;
        GameObject.Find("Handgun_01_FPSController").GetComponent<ETCjoy>().enabled = false;
        GameObject.Find("Handgun_01_FPSController").GetComponent<Zhunxin>().enabled = false;
        GameObject.Find("arms_handgun_01").GetComponent<WeaponCtrl>().enabled = false;

    }

    void OnClickH2()       //返回键
    {
        // LoadScene completes on the next frame, so the LoadingUI is shown and the click starts
        // before this scene unloads.
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(1f, 1f, 1f);

        audioSource.PlayOneShot(click, 0.5f);
        
    }

    /// <summary>
    /// Mirrors OnClickH1: it restores time, swaps the buttons back and re-enables the same four
    /// scripts.
    /// </summary>
    void OnClickH3()
    {
        Time.timeScale = 1f;
        zantingjian.transform.localScale = new Vector3(1f, 1f, 1f);
        fanhuijian.transform.localScale = new Vector3(0f, 0f, 0f);
        jixujian.transform.localScale = new Vector3(0f, 0f, 0f);

        audioSource.PlayOneShot(click, 0.5f);

        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = true;
        GameObject.Find("Handgun_01_FPSController").GetComponent<ETCjoy>().enabled = true;
        GameObject.Find("Handgun_01_FPSController").GetComponent<Zhunxin>().enabled = true;
        GameObject.Find("arms_handgun_01").GetComponent<WeaponCtrl>().enabled = true;
    }

    void Update()
    {
        // Scores are re-read through name lookups every frame. The third label shows WeaponCtrl.s
        // minus SphereCtrl.n; for example, s = 12 and n = 5 shows 7.
        texthongqu.text = "红区得分：" + GameObject.Find("Handgun_01_FPSController").GetComponent<PlayerColl>().i;
        textjiqiu.text = "击球得分：" + GameObject.Find("arms_handgun_01").GetComponent<WeaponCtrl>().s;
        textweiji.text = "未击球分：" + (GameObject.Find("arms_handgun_01").GetComponent<WeaponCtrl>().s - GameObject.Find("SphereCtrl").GetComponent<SphereCtrl>().n);
    }
}
