/*
 * Fires the handgun when the fire pad is touched: it plays the fire animation, the shot sound and
 * the muzzle effects, then casts a ray forward from MainCamera and reacts to what it hits. Update
 * turns the muzzle effects off on a repeating 0.1 second timer that does not start at the shot, so
 * the flash lasts at most that long. A body hit pushes the robot and plays smoke. A head hit adds
 * to score, pushes the robot, deactivates its fifth ancestor and moves it to a random spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandGunCtrl : MonoBehaviour
{
    public GameObject player;
    public ETCTouchPad fireButton;
    public ETCTouchPad cameraTouchPad;
    public Animator anim;
    public AudioClip shootClip;
    public AudioClip hitClip;
    public AudioClip robothitClip;
    public Image fireImage;

    public Camera gunCamera;
    public ParticleSystem smoke;
    public Transform MainCamera;//射线由主相机发出

    public GameObject bone;//骨头
    public int score;//分数

    float timer;
    float movetimer;
    // Use this for initialization
    void Start()
    {
        fireButton.onTouchStart.AddListener(FireOnTouch);
        fireButton.onTouchUp.AddListener(FireOnUp);
    }

    void FireOnTouch()
    {
        // While touched, the fire pad grows to the look pad's size so the drag can go on as
        // aiming; FireOnUp shrinks it back to fireImage's size.
        fireButton.GetComponent<RectTransform>().sizeDelta = cameraTouchPad.GetComponent<RectTransform>().sizeDelta; 
        anim.Play("Fire", 0, 0);//(动画名，软件层级，播放此名字动画的段数)
        AudioSource.PlayClipAtPoint(shootClip, player.transform.localPosition, 0.2f);
        GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = true;
        GameObject.Find("SparkParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Muzzleflash Particles").GetComponent<ParticleSystem>().Play();
        //射线的发射
        Hit();
    }
    void FireOnUp()
    {
        fireButton.GetComponent<RectTransform>().sizeDelta = fireImage.GetComponent<RectTransform>().sizeDelta;
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 0.1f)
        {
            GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = false;
            GameObject.Find("SparkParticles").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Muzzleflash Particles").GetComponent<ParticleSystem>().Stop();
            timer = 0;
        }
    }

    void Hit()
    {
        Ray ray = new Ray(MainCamera.position, MainCamera.forward);

        RaycastHit hit;
        // The ray has infinite length. When nothing is hit, the hit struct stays at its default
        // value, which the null-collider check below relies on.
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
        {
            Debug.Log("碰撞对象: " + hit.collider.tag);

            Debug.DrawLine(ray.origin, hit.point, Color.red);//画出射线
        }

        if (hit.collider == null)
        {
            return;
        }

        // The impulse is the vector from the camera to the target times 10, so farther targets are
        // pushed harder: a robot 5 units away gets a push of 50.
        if (hit.collider.tag == "RobotBody")
        {
            AudioSource.PlayClipAtPoint(robothitClip, hit.collider.transform.position, 0.5f);
            AudioSource.PlayClipAtPoint(hitClip, player.transform.localPosition, 2.0f);
            //击中后施加力
            hit.collider.GetComponent<Rigidbody>().AddForce((hit.collider.transform.position - MainCamera.position) * 10, ForceMode.Impulse);
            smoke.transform.position = hit.collider.transform.position;
            smoke.Play();
        }
        // Only head hits add to score, and this score is this component's own field.
        if (hit.collider.tag == "RobotHead")
        {
            score++;
            movetimer += Time.deltaTime;
            AudioSource.PlayClipAtPoint(robothitClip, hit.collider.transform.position, 0.5f);
            AudioSource.PlayClipAtPoint(hitClip, player.transform.localPosition, 2.0f);
            //击中后施加力
            hit.collider.GetComponent<Rigidbody>().AddForce((hit.collider.transform.position - MainCamera.position) * 10, ForceMode.Impulse);
            // The robot's root is reached by climbing five parents, so this depends on how deep
            // the head collider sits in the hierarchy. The root is deactivated and then placed at
            // a local x of -7 to 7 and a local z of -12 to -5.
            hit.collider.transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
            //击中后随机生成
            hit.collider.transform.parent.parent.parent.parent.parent.localPosition = new Vector3(Random.Range(-7f, 7f), 0f, Random.Range(-12f, -5f));
        }
    }
}
