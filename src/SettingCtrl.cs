/*
 * Defines a component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingCtrl : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
