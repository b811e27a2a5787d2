using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single persistent FPS counter. Any copy that is not the object found as FpsGraphics destroys
/// itself.
/// </summary>
public class GraphicsFps : MonoBehaviour
{
    public Text fpsText;//你想把它放在屏幕的哪里
    //写一个FPS监听类
    //计数器
    int frameCount = 0;
    //给一个时间计数器
    float passedTime = 0;
    // Use this for initialization
    void Start()
    {
        // Asks for up to 1000 fps so the reading is not held down by the default frame-rate
        // target.
        Application.targetFrameRate = 1000;
        DontDestroyOnLoad(this.gameObject);
        if (GameObject.Find("FpsGraphics").gameObject != this.gameObject)
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        frameCount++;//每帧+1
        passedTime += Time.deltaTime;//一秒(假设)
        // Averages over at least 1.5 seconds, e.g. 90 frames in 1.5 seconds shows 60.
        if (passedTime >= 1.5f)
        {
            fpsText.text = "FPS :" + (frameCount / passedTime);
            frameCount = 0;
            passedTime = 0;
        }
    }
}
