/*
 * Applies default pad positions and slider values on the first launch. A PlayerPrefs marker key
 * tells the first launch apart from later ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartWelcome : MonoBehaviour {

    public ETCTouchPad yidongUI, shejiUI, cejianUI, miaozhunUI;

    public Slider camreaSensitivity, fireSensitivity, gyroSensitivityX, gyroSensitivityY, difficulty;

    void LateUpdate()
    {
        // The marker is written every frame after Start has run, so on the first launch Start sees
        // no key. Later launches find it and skip the defaults.
        PlayerPrefs.SetString("进入游戏", "第一次");
    }

    void Start() {
        if (PlayerPrefs.HasKey("进入游戏"))
        {
            Debug.Log("第N次");
        }
        else
        {
            Initialization();
            
        }
	}

    void Initialization()
    {
        yidongUI.transform.localPosition = new Vector3(-250, -100, 0);
        shejiUI.transform.localPosition = new Vector3(260, -110, 0);
        cejianUI.transform.localPosition = new Vector3(-380, 200, 0);
        miaozhunUI.transform.localPosition = new Vector3(190, 50, 0);

        camreaSensitivity.value = 50f;
        fireSensitivity.value = 50f;
        gyroSensitivityX.value = 50f;
        gyroSensitivityY.value = 50f;
        // Every slider gets 50 except difficulty, which gets 1. None of these values are written
        // to PlayerPrefs here.
        difficulty.value = 1f;
    }
}
