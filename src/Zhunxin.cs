/*
 * Draws a four-bar crosshair with the crosshair texture on each OnGUI pass, leaving a gap of
 * distance pixels at the centre.
 */
using UnityEngine;

public class Zhunxin : MonoBehaviour 
{
	public Texture2D crosshair;
	private GUIStyle lineStyle;
	private Texture tex;
	public float width = 6.0f;//线段的粗细
	public float length = 10.0f;//线段的长度
	
	public float distance = 8.0f;

	void Start () 
	{
		lineStyle = new GUIStyle();
		lineStyle.normal.background = crosshair;
	}
	void OnGUI()
	{
		// Example at 1920 by 1080 with defaults: the left bar spans x 946 to 956 and the right bar
		// starts at 964, both at y 537 and six pixels tall.
		GUI.Box(new Rect((Screen.width - distance )/2 - length,(Screen.height - width)/2,length,width), tex, lineStyle);
		GUI.Box(new Rect((Screen.width + distance )/2,(Screen.height - width)/2,length,width), tex, lineStyle);
		GUI.Box(new Rect((Screen.width - width)/2,(Screen.height - distance )/2 - length,width,length), tex, lineStyle);
		GUI.Box(new Rect((Screen.width - width)/2,(Screen.height + distance )/2,width,length), tex, lineStyle);
	}
	
}
