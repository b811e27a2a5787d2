/*
 * Pulses a UI Text's alpha up and down. c moves at 255 per second, so each fade takes about one
 * second, and jia flips the direction once c passes 0 or 255.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour {
    public float c;
    public bool jia;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<UnityEngine.UI.Text>().color = new Color(GetComponent<UnityEngine.UI.Text>().color.r,GetComponent<UnityEngine.UI.Text>().color.g,GetComponent<UnityEngine.UI.Text>().color.b,c/255);
        if (c <= 0)
        {
            jia = true;
        }
        if (c >= 255)
        {
            jia = false;
        }
        if (jia == true)
        {
            c += Time.deltaTime*255;
        }else
        {
            c -= Time.deltaTime * 255;
        }
    }
}
