/*
 * Lets the player rearrange four on-screen touch pads and tune five sliders, and saves both
 * through PlayerPrefs. Start wires the button and touch listeners, then restores saved pad
 * positions and slider values. Touching a pad selects it as draggedPad, and Update moves it each
 * frame by that pad's own axis values until startCustom is cleared. The three close handlers write
 * the sliders, the pad positions, or both back under the same keys Start reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonCtrl : MonoBehaviour {

    /// <summary>
    /// Draggable pads. Each one has a touch-start handler that selects it for dragging, and its
    /// localPosition is stored under its own pair of x/y keys.
    /// </summary>
    public ETCTouchPad yidongUI, shejiUI, cejianUI, miaozhunUI;
    public Button quitGame, quitshezhi, quithuaban;
    /// <summary>
    /// Each slider is read from and written to PlayerPrefs under one key. Start, QuitSheZhi and
    /// QuitGame all use the same keys.
    /// </summary>
    public Slider camreaSensitivity, fireSensitivity, gyroSensitivityX, gyroSensitivityY, difficulty;

    /// <summary>
    /// Axis values last read from the dragged pad. They are recomputed every frame while a drag is
    /// active.
    /// </summary>
    public float X, Y;
    public AudioClip clickAudio;

    /// <summary>
    /// The pad being moved. It stays assigned after dragging stops, so touching another pad simply
    /// replaces it.
    /// </summary>
    ETCTouchPad draggedPad;
    /// <summary>
    /// True while a pad is being dragged. The four touch-start handlers set it; QuitUIHuBan and the
    /// edge check in Update clear it.
    /// </summary>
    public bool startCustom;

    // Use this for initialization
    void Start () {

        // Listeners are added in Start, so every button and pad must be assigned before the scene
        // starts.
        quitGame.onClick.AddListener(QuitGame);
        quitshezhi.onClick.AddListener(QuitSheZhi);
        quithuaban.onClick.AddListener(QuitUIHuBan);
        yidongUI.onTouchStart.AddListener(YD);
        shejiUI.onTouchStart.AddListener(SJ);
        cejianUI.onTouchStart.AddListener(CJ);
        miaozhunUI.onTouchStart.AddListener(MZ);

        // GetFloat returns 0 for a missing key. Before anything is saved, each pad sits at its
        // parent's origin and each slider gets 0, which the slider clamps to its minimum.
        yidongUI.transform.localPosition = new Vector3(PlayerPrefs.GetFloat("移动x"), PlayerPrefs.GetFloat("移动y"), 0);
        shejiUI.transform.localPosition = new Vector3(PlayerPrefs.GetFloat("射击x"), PlayerPrefs.GetFloat("射击y"), 0);
        cejianUI.transform.localPosition = new Vector3(PlayerPrefs.GetFloat("侧键x"), PlayerPrefs.GetFloat("侧键y"), 0);
        miaozhunUI.transform.localPosition = new Vector3(PlayerPrefs.GetFloat("瞄准x"), PlayerPrefs.GetFloat("瞄准y"), 0);
        
        camreaSensitivity.value = PlayerPrefs.GetFloat("滑屏灵敏度");
        fireSensitivity.value = PlayerPrefs.GetFloat("开火灵敏度");
        gyroSensitivityX.value = PlayerPrefs.GetFloat("陀螺仪灵敏度x");
        gyroSensitivityY.value = PlayerPrefs.GetFloat("陀螺仪灵敏度y");
        difficulty.value = PlayerPrefs.GetFloat("难度");
    }

    /// <summary>
    /// The four touch-start handlers differ only in which pad they select. Each one plays the click
    /// sound at half volume at this object's position.
    /// </summary>
    void YD()          //移动
    {
        draggedPad = yidongUI;
        startCustom = true;
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
    }

    void SJ()          //射击
    {
        draggedPad = shejiUI;
        startCustom = true;
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
    }

    void CJ()          //侧键
    {
        draggedPad = cejianUI;
        startCustom = true;
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
    }

    void MZ()          //瞄准
    {
        draggedPad = miaozhunUI;
        startCustom = true;
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
    }

    /// <summary>
    /// Saves only the five slider values; QuitUIHuBan saves the pad positions.
    /// </summary>
    void QuitSheZhi()   //退出设置界面
    {

        PlayerPrefs.SetFloat("滑屏灵敏度", camreaSensitivity.value);
        PlayerPrefs.SetFloat("开火灵敏度", fireSensitivity.value);
        PlayerPrefs.SetFloat("陀螺仪灵敏度x", gyroSensitivityX.value);
        PlayerPrefs.SetFloat("陀螺仪灵敏度y", gyroSensitivityY.value);
        PlayerPrefs.SetFloat("难度", difficulty.value);
    }
    /// <summary>
    /// Saves local x/y only, since Start always loads z as 0. Clearing startCustom stops Update
    /// from moving the pad.
    /// </summary>
    void QuitUIHuBan()      //退出UI画板
    {

        PlayerPrefs.SetFloat("移动x", yidongUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("移动y", yidongUI.transform.localPosition.y);
        PlayerPrefs.SetFloat("射击x", shejiUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("射击y", shejiUI.transform.localPosition.y);
        PlayerPrefs.SetFloat("侧键x", cejianUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("侧键y", cejianUI.transform.localPosition.y);
        PlayerPrefs.SetFloat("瞄准x", miaozhunUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("瞄准y", miaozhunUI.transform.localPosition.y);

        startCustom = false;

    }

    /// <summary>
    /// Saves both the sliders and the pad positions under the same keys as the two handlers above,
    /// and leaves startCustom unchanged.
    /// </summary>
    void QuitGame()
    {

        PlayerPrefs.SetFloat("滑屏灵敏度", camreaSensitivity.value);
        PlayerPrefs.SetFloat("开火灵敏度", fireSensitivity.value);
        PlayerPrefs.SetFloat("陀螺仪灵敏度x", gyroSensitivityX.value);
        PlayerPrefs.SetFloat("陀螺仪灵敏度y", gyroSensitivityY.value);
        PlayerPrefs.SetFloat("难度", difficulty.value);

        PlayerPrefs.SetFloat("移动x", yidongUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("移动y", yidongUI.transform.localPosition.y);
        PlayerPrefs.SetFloat("射击x", shejiUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("射击y", shejiUI.transform.localPosition.y);
        PlayerPrefs.SetFloat("侧键x", cejianUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("侧键y", cejianUI.transform.localPosition.y);
        PlayerPrefs.SetFloat("瞄准x", miaozhunUI.transform.localPosition.x);
        PlayerPrefs.SetFloat("瞄准y", miaozhunUI.transform.localPosition.y);
        
    }
	
	// Update is called once per frame
	void Update () {
        // When the shooting pad reaches local x = 0 or less, any drag is stopped. The pad is then
        // pushed right in world space at 50 units per second, about 0.83 per frame at 60 fps,
        // until x is positive again.
        if (shejiUI.transform.localPosition.x <= 0)
        {
            startCustom = false;
            shejiUI.transform.position += new Vector3(Time.deltaTime*50f, 0, 0);
        }
        // startCustom is set only together with draggedPad, so the pad is never null here.
        if (startCustom)
        {
            // Axis values are added straight to the world position each frame, so speed follows
            // frame rate. For example, an axis of (0.5, -0.2) at 60 fps moves the pad 30 units
            // right and 12 down per second.
            X = draggedPad.axisX.axisValue;
            Y = draggedPad.axisY.axisValue;
            draggedPad.transform.position += new Vector3(X, Y, 0);
        }
	}
}
