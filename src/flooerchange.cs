/*
 * Every three seconds it picks one of three planes at random, colours it red at 150/255 alpha and
 * tags it Floor, and resets the other two to white with the tag Plane.
 */
using UnityEngine;

public class flooerchange : MonoBehaviour {
    public GameObject plane1;
    public GameObject plane2;
    public GameObject plane3;
    Color color1;
    Color color2;
    float x;
    float cd;
	// Use this for initialization
	void Start () {
        color1 = new Color(1,0,0, 150f/255);
        color2 = new Color(1, 1, 1, 150f / 255);
    }
	
	// Update is called once per frame
	void Update () {
        // x is drawn every frame but only read when the cooldown passes. Each third of 0 to 90
        // selects one plane, so 45 selects plane2.
        x = Random.Range(0f, 90f);//0-30   30-60   60-90
        cd += Time.deltaTime;
        // cd resets to zero instead of having 3 subtracted, so each cycle lasts slightly over
        // three seconds and the overshoot is dropped.
        if(cd>3f)
        {
            if(x>=0&&x<30)
            {
                // Reading Renderer.material gives this renderer its own material instance, so the
                // colour change does not reach other objects that share the material.
                plane1.GetComponent<Renderer>().material.color = color1;
                plane1.tag = "Floor";
            }
            else
            {
                plane1.GetComponent<Renderer>().material.color = color2;
                plane1.tag = "Plane";
            }
            if (x >= 30 && x < 60)
            {
                plane2.GetComponent<Renderer>().material.color = color1;
                plane2.tag = "Floor";
            }
            else
            {
                plane2.GetComponent<Renderer>().material.color = color2;
                plane2.tag = "Plane";
            }
            if (x >= 60 && x < 90)
            {
                plane3.GetComponent<Renderer>().material.color = color1;
                plane3.tag = "Floor";
            }
            else
            {
                plane3.GetComponent<Renderer>().material.color = color2;
                plane3.tag = "Plane";
            }
            cd = 0;
        }
	}
}
