using UnityEngine;

/// <summary>
/// Start and Update are empty; the class adds no behaviour.
/// </summary>
public class Huaban : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
