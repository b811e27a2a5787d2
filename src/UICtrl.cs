/*
 * Drives a menu screen. Start wires each serialized Button to a private handler, and every handler
 * first plays clickAudio at half volume at this object's position. Four handlers load a named
 * scene and one quits. The rest show or hide panels and buttons by setting their scale to one or
 * zero rather than deactivating them. The two switch handlers flip the public fireWhenOnup and
 * holdonScope flags and recolour their buttons. The gyro pair keeps tuoluoyizhuangtai in step with
 * which of its two buttons is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UICtrl : MonoBehaviour
{
    public Button laqianglianxi;
    public Button genqianglianxi;
    public Button fanyinglianxi;
    public Button jujilainxi;
    public Button shezhi;
    public Button tuichuyouxi;
    public Button tuoluoyiKai;
    public Button tuoluoyiGuan;
    public Button tuichushezhi;
    public Button zidingyianjian;
    public Button tuichuhuaban;
    public Button switch1;
    public Button switch2;
    public AudioClip clickAudio;
    public Image shezhimianban;
    public Image uihuanban;
    public bool tuoluoyizhuangtai;
    //瞄准
    public bool fireWhenOnup;
    public bool holdonScope;
    public float linmin;
    public float qiusu;
    public float chicun;
    void Start()
    {
        // Time.timeScale is a global static that persists across scene loads, so setting it here
        // restores normal speed if an earlier scene left it changed.
        Time.timeScale = 1;
        // Every Button field must be assigned in the Inspector; an unassigned one throws here, and
        // none of the listeners after it are added.
        laqianglianxi.onClick.AddListener(LaQiang);
        genqianglianxi.onClick.AddListener(GenQiang);
        fanyinglianxi.onClick.AddListener(FanYing);
        jujilainxi.onClick.AddListener(JuJi);
        shezhi.onClick.AddListener(SheZhi);
        tuichuyouxi.onClick.AddListener(TuiChuYouXi);
        tuichushezhi.onClick.AddListener(TuiChuSheZhi);
        tuoluoyiKai.onClick.AddListener(TuoLuoYiKai);
        tuoluoyiGuan.onClick.AddListener(TuoLuoYiGuan);
        zidingyianjian.onClick.AddListener(ZiDingYiAnJian);
        tuichuhuaban.onClick.AddListener(TuiChuHuaBan);
        switch1.onClick.AddListener(Switch1Ctrl);
        switch2.onClick.AddListener(Switch2Ctrl);
    }

    private void LaQiang() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        // LoadScene by name needs the scene listed in the build settings, and in its default mode
        // it unloads the current scene, this menu included.
        SceneManager.LoadScene("Handgun_01_Demo");
    }
    private void GenQiang() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        SceneManager.LoadScene("Assault_Rifle_01_Demo");
    }
    private void FanYing() {
        AudioSource.PlayClipAtPoint(clickAudio,transform.position,0.5f);
        SceneManager.LoadScene("BotScene");
    }
    private void JuJi() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        SceneManager.LoadScene("SniperScene");
    }
    private void SheZhi() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        // Scale 1 shows the settings panel and scale 0 in TuiChuSheZhi hides it; the panel object
        // stays active the whole time, so its components keep running while hidden.
        shezhimianban.transform.localScale = new Vector3(1, 1, 1);
    }
    private void TuiChuYouXi() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        Application.Quit();
    }
    private void TuiChuSheZhi() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        shezhimianban.transform.localScale = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// TuoLuoYiKai and TuoLuoYiGuan work as a pair. Each hides its own button, shows the other and
    /// sets tuoluoyizhuangtai: false after Kai and true after Guan. In these handlers the visible
    /// button and the flag change together.
    /// </summary>
    private void TuoLuoYiKai() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        tuoluoyiKai.transform.localScale = new Vector3(0, 0, 0);
        tuoluoyiGuan.transform.localScale = new Vector3(1, 1, 1);
        tuoluoyizhuangtai = false;
    }
    private void TuoLuoYiGuan() {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        tuoluoyiKai.transform.localScale = new Vector3(1, 1, 1);
        tuoluoyiGuan.transform.localScale = new Vector3(0, 0, 0);
        tuoluoyizhuangtai = true;
    }
    private void ZiDingYiAnJian()
    {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        uihuanban.rectTransform.localScale = new Vector3(1, 1, 1);
    }
    private void TuiChuHuaBan()
    {
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        uihuanban.rectTransform.localScale = new Vector3(0, 0, 0);
    }
    private void Switch1Ctrl()
    {
        // temp is a local guard that is 1 at this point on every click. The first matching branch
        // flips the flag and zeroes temp, so the second branch cannot flip it back in the same
        // call. Trace: false becomes true with label 开 and a green button, and the next click
        // makes it false with 关 and red.
        int temp = 0;
        temp++;
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        if (fireWhenOnup==false&&temp!=0)
        {
            fireWhenOnup = true;
            // GameObject.Find runs on every click and returns only an active object with exactly
            // this name; if none is found, the GetComponent call throws.
            GameObject.Find("开关Text1").GetComponent<Text>().text = "开";
            switch1.GetComponent<Image>().color = Color.green;
            temp = 0;
        }
        if(fireWhenOnup==true&&temp!=0)
        {
            fireWhenOnup = false;
            GameObject.Find("开关Text1").GetComponent<Text>().text = "关";
            switch1.GetComponent<Image>().color = Color.red;
            temp = 0;
        }
    }

    private void Switch2Ctrl()
    {
        // Same guarded toggle as Switch1Ctrl, applied to holdonScope, switch2 and the 开关Text2
        // label.
        int temp = 0;
        temp++;
        AudioSource.PlayClipAtPoint(clickAudio, transform.position, 0.5f);
        if (holdonScope == false && temp != 0)
        {
            holdonScope = true;
            GameObject.Find("开关Text2").GetComponent<Text>().text = "开";
            switch2.GetComponent<Image>().color = Color.green;
            temp = 0;
        }
        if (holdonScope == true && temp != 0)
        {
            holdonScope = false;
            GameObject.Find("开关Text2").GetComponent<Text>().text = "关";
            switch2.GetComponent<Image>().color = Color.red;
            temp = 0;
        }
    }
    void Update()
    {
    }
}
