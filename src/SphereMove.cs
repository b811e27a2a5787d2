/*
 * Moves a red ball through its CharacterController and makes its size pulse. Its speed, how often
 * it turns and how fast it pulses all come from the "难度" slider in Start. Each Update sets the
 * scale, steers, and then grows or shrinks the size.
 */
using UnityEngine;
using UnityEngine.UI;
public class SphereMove : MonoBehaviour
{
    public float size = 1;
    public Vector3 dir;
    public float Speed = 1;
    public Vector3 Overdir;
    private float timer;
    public float deformationSpeed = 0.1f;
    public CharacterController CC;
    private bool smaller = false;
    public float Ctimer = 0.3f;

    public int difficulty;
    void Start()
    {
        GetComponent<Renderer>().material.color = Color.red;

            CC = gameObject.GetComponent<CharacterController>();
            //设置难度
            difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
            if (difficulty == 0)
            {

                Speed = 0.003f;
                Ctimer = 1f;
                deformationSpeed = 0.1f;

            }
            if (difficulty == 1)
            {
                Speed = 0.004f;
                Ctimer = 0.9f;
                deformationSpeed = 0.2f;
            }
            if (difficulty == 2)
            {
                Speed = 0.005f;
                Ctimer = 0.8f;
                deformationSpeed = 0.3f;
            }
            if (difficulty == 3)
            {
                Speed = 0.006f;
                Ctimer = 0.7f;
                deformationSpeed = 0.4f;

            }
            if (difficulty == 4)
            {
                Speed = 0.007f;
                Ctimer = 0.6f;
                deformationSpeed = 0.5f;

            }
    }

    void Update()
    {
            //人工智能
            transform.localScale = new Vector3(size, size, size);
            timer += Time.deltaTime;
            // The box checks only world x and y, and inside it a new random direction is picked
            // every Ctimer seconds, for example every second at difficulty 0.
            if (transform.position.x < 4.5f && transform.position.x > -4.5f && transform.position.y > 1.25f && transform.position.y < 4.5f)
            {
                if (timer >= Ctimer)
                {
                    dir = new Vector3(UnityEngine.Random.Range(-360f, 360f), UnityEngine.Random.Range(-90f, 90f), 0);
                    timer = 0;
                }
            }
            else
            {
                //反向
                dir = -dir;
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(0, 2.5f, 6), 2f * Time.deltaTime);
            }
            CC.Move(dir * Time.deltaTime * Speed);
            // size swings between 0.4 and 0.6, and between those bounds the flag keeps its last
            // value. At 0.1 per second (difficulty 0) each half swing takes 2 s, and at 0.5
            // (difficulty 4) it takes 0.4 s. From the default of 1, size first shrinks down to
            // 0.4.
            if (size >= 0.6f)
            {
                smaller = true;
            }
            //变形
            if (size <= 0.4f)
            {
                smaller = false;
            }
            if (smaller == true)
            {
                size -= Time.deltaTime * deformationSpeed;
            }
            else
            {
                size += Time.deltaTime * deformationSpeed;
            }
    }
}
