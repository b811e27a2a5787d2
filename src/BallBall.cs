/*
 * Animates a pooled target sphere. It appears at a random point and grows while untagged and
 * without collision, then shrinks while red, tagged "Npc" and collidable, and finally hands itself
 * back to GameObjpool. The shrink rate comes from the "难度" slider, which is read once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BallBall : MonoBehaviour
{
    public Color colortou;
    public Color colorred;
    public float R = 0.1f;
    public bool isDis = false;
    public int difficulty;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        R = 0.1f;
        colortou = new Color(200 / 255f, 200 / 255f, 0 / 255f, 50 / 255f);
        colorred = Color.red;
        // Slider values 0 to 4 map to shrink rates of 0.2 to 0.4 per second; any other value
        // leaves speed at its inspector value.
        difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
       if(difficulty == 0)
        {
            speed = 0.2f;
        }
        if (difficulty == 1)
        {
            speed = 0.25f;
        }
        if (difficulty == 2)
        {
            speed = 0.3f;
        }
        if (difficulty == 3)
        {
            speed = 0.35f;
        }
        if (difficulty == 4)
        {
            speed = 0.4f;
        }
        // Spawn is a random world point inside a fixed box: x from 10.35 to 18.6, y from 0.4 to
        // 3.1, z from 12.5 to 13.5.
        transform.position = new Vector3(Random.Range(10.35f, 18.6f), Random.Range(0.4f, 3.1f), Random.Range(12.5f, 13.5f));
        Debug.Log(this.name);
    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = new Vector3(R, R, R);
        // Growth runs at 2 per second, so R goes from 0.1 to 1 in about 0.45 seconds. The scale
        // set just above uses R from the previous frame.
        if (0 < R && R < 1 && !isDis)
        {
            R += Time.deltaTime * 2;
            GetComponent<Renderer>().material.color = colortou;
            GetComponent<SphereCollider>().enabled = false;
            tag = "Untagged";
        }
        if (R >= 1)
        {
            isDis = true;
        }

        // Once isDis is set, shrinking from about 1 to 0 takes 5 seconds at difficulty 0 (0.2 per
        // second) and 2.5 seconds at difficulty 4.
        if (isDis && R > 0)
        {
            R -= Time.deltaTime * speed;
            GetComponent<Renderer>().material.color = Color.red;
            GetComponent<SphereCollider>().enabled = true;
            tag = "Npc";
        }
        else if (isDis && R <= 0)
        {
            StartCoroutine(DelayDisable(0.1f));    
        }
    }
    IEnumerator DelayDisable(float time)
    {
        yield return new WaitForSeconds(time);
        GameObjpool.GetInstance().MyDisable(this.gameObject);
    }
}
