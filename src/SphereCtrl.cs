/*
 * Spawns clones of Sp at an interval chosen from the "难度" slider. Each clone is named with the
 * counter n, passed to GameObjpool and given a BallBall component.
 */
using UnityEngine.UI;
using UnityEngine;

public class SphereCtrl : MonoBehaviour
{
    public GameObject Sp;
    public int n;
    public float timer;
    private GameObject cloneSp;
    //创造速度
    public int difficulty;
    public float createSpeed;
    void Start()
    {
            difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
            // Intervals fall from 4 s at difficulty 0 to 0.625 s at difficulty 4, and at
            // difficulty 2 that is about one ball per second, or 60 a minute.
            if (difficulty == 0)
            {
                createSpeed = 4f;
            }
            if (difficulty == 1)
            {
                createSpeed = 2f;
            }
            if (difficulty == 2)
            {
                createSpeed = 1f;
            }
            if (difficulty == 3)
            {
                createSpeed = 0.75f;
            }
            if (difficulty == 4)
            {
                createSpeed = 0.625f;
            }
    }

    void Update()
    {

            timer += Time.deltaTime;
            if (timer >= createSpeed)
            {
                Spawn();
                timer = 0;
                    // n advances after Spawn, so the first ball is named 球0.
                    n++;
        }
    }
    private void Spawn()
    {
        GameObject obj = Instantiate(Sp);
        obj.name = "球" + n;
        GameObjpool.GetInstance().MyInstantiate(obj);
        obj.AddComponent<BallBall>();
    }
}
