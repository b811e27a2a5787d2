/*
 * Makes a ball that turns red, starts at a random spot and shrinks at a rate set by the "难度"
 * slider. Once its x scale is 0.5 or less it drifts along a direction picked in Start, and at 0.25
 * or less it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallCtrl : MonoBehaviour {
    public float reduceSpeed;
    public float moveSpeed;
    public float creatSpeed;
    public GameObject Sphere;
    public Vector3 dir;
    public float difficulty;
	void Start () {
        difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
        if (difficulty==0)
        {
            reduceSpeed = 0.04f;
            moveSpeed = 0.006f;
            creatSpeed = 6f;
        }
        if (difficulty == 1)
        {
            reduceSpeed = 0.05f;
            moveSpeed = 0.007f;
            creatSpeed = 5.5f;
        }
        if (difficulty == 2)
        {
            reduceSpeed = 0.06f;
            moveSpeed = 0.008f;
            creatSpeed = 5f;
        }
        if (difficulty == 3)
        {
            reduceSpeed = 0.07f;
            moveSpeed = 0.009f;
            creatSpeed = 4.5f;
        }
        if (difficulty == 4)
        {
            reduceSpeed = 0.08f;
            moveSpeed = 0.01f;
            creatSpeed = 4f;
        }

        GetComponent<Renderer>().material.color = Color.red;
        dir = new Vector3(Random.Range(-240f,240f),Random.Range(0f,50f),0f);
        transform.localPosition = new Vector3(Random.Range(-10f,10f), Random.Range(2f, 5f), Random.Range(3,3.5f));
	}
	
	void Update () {
        transform.localScale -= new Vector3(Time.deltaTime* reduceSpeed, Time.deltaTime*reduceSpeed, Time.deltaTime * reduceSpeed);
        // Between 0.5 and 0.25 the ball drifts for 0.25/reduceSpeed seconds, for example 6.25 s at
        // difficulty 0 (0.04) and 3.125 s at difficulty 4 (0.08).
        if (transform.localScale.x<=0.25f)
        {
            Destroy(gameObject);
        }
        if (transform.localScale.x <= 0.5f)
        {
            // Translate uses local axes, and with dir.x up to 240 and moveSpeed 0.006 the sideways
            // speed at difficulty 0 reaches 1.44 units per second.
            transform.Translate(dir * moveSpeed * Time.deltaTime);
        }
    }
}
