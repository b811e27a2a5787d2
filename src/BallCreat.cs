/*
 * Spawns a copy of the Sphere prefab at a fixed interval, picked once in Start from the integer
 * part of the "难度" slider's value and then counted up in Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class BallCreat : MonoBehaviour {
    public GameObject Sphere;
    private float timer;
    public float creatSpeed;
    public float difficulty;
    void Start () {
        difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
        if (difficulty == 0)
        {
            creatSpeed = 6f;
        }
        if (difficulty == 1)
        {
            creatSpeed = 5f;
        }
        if (difficulty == 2)
        {
            creatSpeed = 4f;
        }
        if (difficulty == 3)
        {
            creatSpeed = 3f;
        }
        if (difficulty == 4)
        {
            creatSpeed = 2f;
        }
    }

    // Update is called once per frame
    void Update () {
        timer += Time.deltaTime;
        if (timer>creatSpeed)
        {
            Creat();
            // Resetting to zero drops any overshoot, so at difficulty 2 (4 s) a spawn comes every
            // 4 s plus up to one frame.
            timer = 0;
        }
    }
    private void Creat()
    {
        Instantiate(Sphere);
    }
}
