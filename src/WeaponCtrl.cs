/*
 * Fires the weapon from two inputs: Awake hooks the ETC touch pad's touch-start and touch-up
 * events, and Update polls the 侧键 button once the 0.1 s cooldown in cd has run out. Both fire
 * paths play the same animation, sound and muzzle effects, reset cd and call CheckBarrier.
 * CheckBarrier casts a ray along the camera's forward axis and adds one to s on a hit. Npc hits
 * disable the ball and spawn a pooled explosion carrying WFXDIS; Enemy hits spawn an explosion and
 * move the enemy elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void PlayerShoot();
/// <summary>
/// weapon controller
/// </summary>
public class WeaponCtrl : MonoBehaviour
{
    private float cd;
    private Animator anim;
    private AudioSource audioSource;
    public Transform ptr;
    public AudioClip hitClip;
    public AudioClip shootSound;
    public Transform MainCamera;
    public ETCTouchPad firebutton;
    public ETCTouchPad cameraCtrl;//摄像机控制按钮
    public GameObject fireImage;//UI控制按钮
    public GameObject boom;
    public int s;
    void Awake()
    {
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();//使用unity自带组件进行访问
        // firebutton must be assigned before Awake runs; anim and audioSource come from components
        // on this same object.
        firebutton.onTouchStart.AddListener(FireOnDown);
        firebutton.onTouchUp.AddListener(FireOnUp);
    }
    private void FireOnDown() {
        // While held, the fire pad copies the camera pad's position, scale and size. FireOnUp puts
        // it back at fireImage's position and scale with a fixed 100 by 100 size.
        firebutton.transform.localPosition = cameraCtrl.transform.localPosition;
        firebutton.transform.localScale = cameraCtrl.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = cameraCtrl.GetComponent<RectTransform>().sizeDelta;
        // Playing with normalized time 0 restarts the Fire state on layer 0 even if it is already
        // playing, so each shot starts from the first frame.
        anim.Play("Fire", 0, 0);
        anim.SetBool("IsWalk", false);
        anim.SetBool("IsFire", true);
        audioSource.PlayOneShot(shootSound, 0.2f);
        GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = true;
        GameObject.Find("SparkParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Muzzleflash Particles").GetComponent<ParticleSystem>().Play();
        // Resetting cd also holds off the side-button fire in Update for the next 0.1 s.
        cd = 0;
        CheckBarrier();
    }
    private void FireOnUp() {
        firebutton.transform.localPosition = fireImage.transform.localPosition;
        firebutton.transform.localScale = fireImage.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        GameObject.Find("SparkParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = false;
    }

    public void Update()
    {
        cd += Time.deltaTime;
        // Trace: after a shot at cd 0, IsIdle is set each frame until cd passes 0.1. After that,
        // each frame without the side button turns the sparks and muzzle light off, which also
        // ends the effects of a touch-pad shot still held down.
        if(cd>0.1f)
        {
            if (ETCInput.GetButtonDown("侧键"))//双摄像头按键
            {
                anim.Play("Fire", 0, 0);
                anim.SetBool("IsWalk", false);
                anim.SetBool("IsFire", true);
                audioSource.PlayOneShot(shootSound, 0.2f);
                GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = true;
                GameObject.Find("SparkParticles").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Muzzleflash Particles").GetComponent<ParticleSystem>().Play();
                cd = 0;
                CheckBarrier();
            }
            else
            {
                GameObject.Find("SparkParticles").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = false;
            }
        }
        else
        {
            anim.SetBool("IsIdle", true);
        }
    }

    private void CheckBarrier() {

        Ray ray = new Ray(MainCamera.position, MainCamera.forward);
        if (Physics.Raycast(ray, out RaycastHit hit))
        {
            print("碰撞对象: " + hit.collider.name);
            Debug.DrawLine(ray.origin, hit.point, Color.red);
        }
        // When the ray hits nothing, hit keeps its default value with a null collider, so this
        // returns before any tag is read.
        if (hit.collider == null)
        {
            return;
        }
        //hit.collider是射出射线器碰触到的对象
        if (hit.collider.tag == "Npc")
        {
            s++;
            GameObject ball = GameObject.Find(hit.collider.name);
            // SphereCharge is turned off before the ball goes back to the pool. The explosion is
            // scaled to half size, placed at the ball's local position and given WFXDIS, which
            // plays the blast sound and retires it after 3 s.
            ball.GetComponent<SphereCharge>().enabled = false;
            GameObject explosion = Instantiate(boom);
            GameObjpool.GetInstance().MyInstantiate(explosion);
            explosion.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            explosion.transform.localPosition = GameObject.Find(ball.name).transform.localPosition;
            explosion.AddComponent<WFXDIS>(); 
            GameObjpool.GetInstance().MyDisable(ball);
            AudioSource.PlayClipAtPoint(hitClip, ptr.localPosition, 1.0f);
            Debug.Log("击中了!!!");
        }
        if (hit.collider.tag == "Enemy")
        {
            // Both tags add one to s, so s counts Npc and Enemy hits together.
            s++;
                GameObject explosion = Instantiate(boom);
                GameObjpool.GetInstance().MyInstantiate(explosion);
                explosion.transform.localPosition = hit.collider.transform.localPosition;
            // An Enemy is not removed. The explosion appears where it was hit, then it jumps to a
            // random local position with x in [-3,3], y in [1,2.5] and z in [-13,-10].
            hit.collider.transform.localPosition = new Vector3(Random.Range(-3f, 3f), Random.Range(1f, 2.5f), Random.Range(-13f, -10f));
                AudioSource.PlayClipAtPoint(hitClip, transform.localPosition, 1.0f);    
        }
    }
}
