/*
 * Drives the rifle scene's on-screen controls. Start places the aim, fire, side and move controls
 * at the positions of the named layout objects "射击UI", "瞄准UI", "侧键UI" and "移动UI", and hides
 * LoadingUI. The set button pauses the game by zeroing timeScale, swapping itself for the home and
 * continue buttons, and disabling the camera and player scripts; continue undoes those steps, and
 * home loads "LoadingScene". Update writes the player's AssaultCtrl counters b and h into the two
 * text fields every frame. Controls are shown and hidden by scaling them between 0 and 1, not by
 * deactivating them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class AssaultUI : MonoBehaviour
{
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
    public Text buttonused;
    public Text hits;
    public AudioClip click;
    public ETCJoystick moveJoy;

    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global and survives scene loads, and the pause button sets it to 0, so
        // Start sets it back to normal speed.
        Time.timeScale = 1.0f;
        aimbutton.transform.localScale = aimIm.transform.localScale;
        aimoutbutton.transform.localScale = aimoutIm.transform.localScale;
        aimIm.transform.localPosition = aimbutton.transform.localPosition;
        aimoutIm.transform.localPosition = aimoutbutton.transform.localPosition;
        aimoutbutton.transform.localPosition = aimbutton.transform.localPosition;
        setbutton.onClick.AddListener(OnClickH1);
        homebutton.onClick.AddListener(OnClickH2);
        continuebutton.onClick.AddListener(OnClickH3);
        // Scaling LoadingUI to zero hides it without deactivating it, so Find can still reach it
        // later; OnClickH2 scales it back to 1.
        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(0, 0, 0);

        // Each control copies the localPosition of a named layout object, so moving those objects
        // in the scene rearranges the controls. If an object is missing, Find returns null and
        // Start throws here.
        fireIm.transform.localPosition = GameObject.Find("射击UI").transform.localPosition ;
        firebutton.transform.localPosition = GameObject.Find("射击UI").transform.localPosition ;
        aimIm.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition ;
        aimoutIm.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition ;
        aimbutton.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition ;
        aimoutbutton.transform.localPosition = GameObject.Find("瞄准UI").transform.localPosition ;
        fbutton.transform.localPosition = GameObject.Find("侧键UI").transform.localPosition ;
        moveJoy.transform.localPosition= GameObject.Find("移动UI").transform.localPosition;
    }


    private void OnClickH1()
    {
        Debug.Log("设置键按下");
        AudioSource.PlayClipAtPoint(click, GameObject.Find("Assault_Rifle_01_FPSController").transform.localPosition, 1.0f);
        // With timeScale at 0, Time.deltaTime is 0 and frame-based motion stops. Disabling the
        // scripts below also stops their Update calls.
        Time.timeScale = 0;
        setbutton.transform.localScale = new Vector3(0, 0, 0);
        homebutton.transform.localScale = new Vector3(1, 1, 1);
        continuebutton.transform.localScale = new Vector3(1, 1, 1);
        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = false;
        GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<Assaultmove>().enabled = false;
        GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<Zhunxin>().enabled = false;
        GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<AssaultCtrl>().enabled = false;
    }

    private void OnClickH2()
    {
        AudioSource.PlayClipAtPoint(click, GameObject.Find("Assault_Rifle_01_FPSController").transform.localPosition, 1.0f);
        // LoadScene takes effect after the current frame, so the line below still finds LoadingUI
        // and shows it before the switch.
        SceneManager.LoadScene("LoadingScene");

        GameObject.Find("LoadingUI").GetComponent<UICtrl>().transform.localScale = new Vector3(1, 1, 1);
    }


    private void OnClickH3()
    {
        // Restores timeScale and re-enables the scripts that OnClickH1 switched off, the crosshair
        // only when not aiming; the two lists must stay in step.
        Time.timeScale = 1.0f;
        AudioSource.PlayClipAtPoint(click, GameObject.Find("Assault_Rifle_01_FPSController").transform.localPosition, 1.0f);
        setbutton.transform.localScale = new Vector3(1, 1, 1);
        homebutton.transform.localScale = new Vector3(0, 0, 0);
        continuebutton.transform.localScale = new Vector3(0, 0, 0);
        GameObject.Find("Gun Camera").GetComponent<CameraCtrl>().enabled = true;
        GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<Assaultmove>().enabled = true;
        GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<Zhunxin>().enabled = !GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<AssaultCtrl>().IsAim;
        GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<AssaultCtrl>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Both texts are rebuilt every frame from AssaultCtrl's b and h, so they stay current
        // without any event from the shooting code.
        buttonused.text = "子弹消耗：" + GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<AssaultCtrl>().b;
        hits.text = "击中得分：" + GameObject.Find("Assault_Rifle_01_FPSController").GetComponent<AssaultCtrl>().h;
    }
}
