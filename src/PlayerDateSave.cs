/*
 * Copies the positions of three named UI objects, and three values from the UICtrl on "UI", into
 * public fields each frame. It writes those fields to PlayerPrefs when the quit button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDateSave : MonoBehaviour
{
    UICtrl uiData;
    //保存的对象
    GameObject fireB;
    GameObject pauseB;
    GameObject touchB;
    //记录数据
    public float fBX;
    public float fBY;
    public float pBX;
    public float pBY;
    public float tBX;
    public float tBY;
    public float lm;
    public float cc;
    public float qs;

    public Button quit;

    void Start()
    {
        //加载数据
        uiData = GameObject.Find("UI").GetComponent<UICtrl>();
        fireB = GameObject.Find("开火键UI");
        pauseB = GameObject.Find("侧键UI");
        touchB = GameObject.Find("视角控制板UI");
        //退出时保存
        quit.onClick.AddListener(QuitSave);
        Debug.Log("数据正在保存");
    }

    private void QuitSave()
    {
        SaveData();
    }

    /// <summary>
    /// The snapshot is refreshed every frame, and SaveData only reads these fields, so it stores
    /// the state as of the last Update before the click.
    /// </summary>
    void Update()
    {
        //记录数据
         fBX = fireB.transform.localPosition.x;
         fBY = fireB.transform.localPosition.y;
         pBX = pauseB.transform.localPosition.x;
         pBY = pauseB.transform.localPosition.y;
         tBX = touchB.transform.localPosition.x;
         tBY = touchB.transform.localPosition.y;
         lm = uiData.linmin;
         cc = uiData.chicun;
         qs = uiData.qiusu;
    }

    /// <summary>
    /// The key strings are used as they stand, and changing one stores the value under a different
    /// PlayerPrefs entry.
    /// </summary>
    private void SaveData()
    {
        //保存数据
        PlayerPrefs.SetFloat("灵敏度", lm);
        PlayerPrefs.SetFloat("尺寸", cc);
        PlayerPrefs.SetFloat("球速", qs);
        PlayerPrefs.SetFloat("开火键位置X", fBX);
        PlayerPrefs.SetFloat("开火键位置Y", fBY);
        PlayerPrefs.SetFloat("暂停键位置X", pBX);
        PlayerPrefs.SetFloat("暂停键位置Y", pBY);
        PlayerPrefs.SetFloat("触摸板位置X", tBX);
        PlayerPrefs.SetFloat("触摸板位置Y", tBY);
        Debug.Log("数据保存成功");
    }



}
