/*
 * Adds the slider's value to the label's starting text each frame; for example, a label Speed with
 * value 50 shows Speed:50.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCtrl : MonoBehaviour {

    public Slider fatherSlider;
    string thisText;

    void Start()
    {
        thisText = GetComponent<Text>().text;
    }

    // Update is called once per frame
    void Update () {
        GetComponent<Text>().text = thisText  + ":"+fatherSlider.value;
	}
}
