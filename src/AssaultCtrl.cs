/*
 * Runs a touch-driven first-person gun. Start wires touch pads and buttons to handlers that toggle
 * IsFire and IsAim and show or hide UI elements by setting their scale to zero or one. Update
 * fires a shot each time its cooldown passes while IsFire holds, and each shot calls Hit. Hit
 * casts a ray from the main camera and counts shots in b, "Npc" hits in h and "Enemy" hits in s.
 * The holdonScope flag on the UICtrl of "LoadingUI" chooses between tap-to-toggle aim buttons and
 * a hold-to-aim pad.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AssaultCtrl : MonoBehaviour
{
    public Animator anim;
    public ParticleSystem flash, sflash, smoke;
    public AudioClip shootClip, aimInClip, hitClip;
    public GameObject player, gunCamera;
    public ETCTouchPad camerapad, firebutton, aimPad;
    public ETCButton fbutton;
    public Button aim, aimout;
    public Image fireImage, aimoutImage;

    public Transform ptr;
    public Transform MainCamera;
    public int s;
    public GameObject boom;

    public int b, h;
    /// <summary>
    /// cd and timer both gather frame time in Update; cd limits hip fire and timer limits aimed
    /// fire.
    /// </summary>
    float x, y, cd, timer, ltimer;
    bool IsFire, IsAimFire;
    public bool IsAim;
    void Start()
    {
        camerapad.onTouchStart.AddListener(CameraOnDown);
        camerapad.onTouchUp.AddListener(CameraOnUp);
        firebutton.onTouchStart.AddListener(FireOnDown);
        firebutton.onTouchUp.AddListener(FireOnUp);
        // With holdonScope off, aiming toggles through the aim and aimout buttons; with it on,
        // aimPad is shown at the aimout image's spot and aiming lasts only while it is held.
        if (!GameObject.Find("LoadingUI").GetComponent<UICtrl>().holdonScope)
        {
            aim.onClick.AddListener(AimOnClick);
            aimout.onClick.AddListener(AimOutOnClick);
        }
        else//有没有红点模式
        {
            aimPad.transform.localScale = new Vector3(1, 1, 1);
            aimPad.transform.localPosition = aimoutImage.transform.localPosition;
            aimPad.onTouchStart.AddListener(AimOnDown);
            aimPad.onTouchUp.AddListener(AimOnUp);
        }
    }
    void CameraOnDown()
    {

        // Zero scale hides the control while the camera pad is dragged; CameraOnUp sets it back to
        // one.
        firebutton.transform.localScale = new Vector3(0, 0, 0);
        // The aim controls are hidden only when the aim button sits at local y 100 or lower.
        if (aim.transform.localPosition.y <= 100)
        {
            aim.transform.localScale = new Vector3(0, 0, 0);
            aimout.transform.localScale = new Vector3(0, 0, 0);
            aimPad.transform.localScale = new Vector3(0, 0, 0);
        }
        // While aiming, the aimout image stands in for the aimout button until the drag ends.
        if (IsAim)
        {
            aimoutImage.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    void CameraOnUp()
    {
        firebutton.transform.localScale = new Vector3(1, 1, 1);
        aim.transform.localScale = new Vector3(1, 1, 1);
        if (GameObject.Find("LoadingUI").GetComponent<UICtrl>().holdonScope)
        {
            aimPad.transform.localScale = new Vector3(1, 1, 1);
        }
        if (IsAim)
        {
            aimout.transform.localScale = new Vector3(1, 1, 1);
            aimoutImage.transform.localScale = new Vector3(0, 0, 0);
        }
    }
    void FireOnDown()
    {
        // The fire button takes the camera pad's position, scale and size while held; FireOnUp
        // puts it back.
        firebutton.transform.localPosition = camerapad.transform.localPosition;
        firebutton.transform.localScale = camerapad.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = camerapad.GetComponent<RectTransform>().sizeDelta;
        IsFire = true;
        flash.Play();
        sflash.Play();
    }
    void FireOnUp()
    {
        firebutton.transform.localPosition = fireImage.transform.localPosition;
        firebutton.transform.localScale = new Vector3(1, 1, 1);
        // The resting size of the fire button is 100 by 100.
        firebutton.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        IsFire = false;
        flash.Stop();
        sflash.Stop();
    }
    void AimOnClick()
    {
        aimout.transform.localScale = new Vector3(1, 1, 1);
        AudioSource.PlayClipAtPoint(aimInClip, player.transform.localPosition, 0.5f);
        anim.Play("Aim In");
        anim.SetBool("Aim Out", false);
        IsAim = true;
        // The player's Zhunxin component stays off while aiming and is turned back on by the
        // aim-out handlers.
        player.GetComponent<Zhunxin>().enabled = false;
    }
    void AimOutOnClick()
    {
        aimout.transform.localScale = new Vector3(0, 0, 0);
        anim.Play("Aim Out");
        anim.SetBool("Aim Out", true);
        IsAim = false;
        player.GetComponent<Zhunxin>().enabled = true;
    }

    public void AimOnDown()
    {
        AudioSource.PlayClipAtPoint(aimInClip, player.transform.localPosition, 0.5f);
        anim.Play("Aim In");
        anim.SetBool("Aim Out", false);
        IsAim = true;
        player.GetComponent<Zhunxin>().enabled = false;
    }
    public void AimOnUp()
    {
        anim.Play("Aim Out");
        anim.SetBool("Aim Out", true);
        IsAim = false;
        player.GetComponent<Zhunxin>().enabled = true;
    }
    void Update()
    {
        // A shot needs 0.1 s on its timer, and at most one shot fires per frame; with 0.04 s
        // frames, shots land every third frame (0.12 s), since resetting to 0 drops the extra
        // time.
        cd += Time.deltaTime;
        timer += Time.deltaTime;
        if (IsFire)
        {
            Debug.Log("开火");
            if (!IsAim)
            {
                if (cd >= 0.1f)
                {
                    b += 1;
                    // Passing normalized time 0 restarts the clip on every shot, even if it is
                    // still playing.
                    anim.Play("Fire", 0, 0f);
                    AudioSource.PlayClipAtPoint(shootClip, player.transform.localPosition, 0.2f);
                    cd = 0;
                    Hit();
                }
            }
            else
            {
                if (timer >= 0.1f)
                {
                    b += 1;
                    anim.Play("Aim Fire", 0, 0f);
                    AudioSource.PlayClipAtPoint(shootClip, player.transform.localPosition, 0.2f);
                    timer = 0;
                    Hit();
                }
            }
        }
        // The ETC virtual "FButton" starts and stops firing like FireOnDown and FireOnUp, but
        // leaves the fire button where it is.
        if (ETCInput.GetButtonDown("FButton"))
        {
            IsFire = true;
            flash.Play();
            sflash.Play();
        }
        if (ETCInput.GetButtonUp("FButton"))
        {
            IsFire = false;
            flash.Stop();
            sflash.Stop();
        }
    }
    void Hit()
    {
        Ray ray = new Ray(MainCamera.position, MainCamera.forward);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            Debug.Log("碰撞对象: " + hit.collider.name);
            Debug.DrawLine(ray.origin, hit.point, Color.red);

        }
        // On a miss, hit keeps its default value with no collider, so nothing more is done.
        if (hit.collider == null)
        {
            return;
        }
        if (hit.collider.tag == "Npc")
        {
            AudioSource.PlayClipAtPoint(hitClip, player.transform.localPosition, 1f);
            smoke.Play();
            // Each channel is a random value from 0 to 255 divided by 255, which gives a random
            // opaque colour for the object named "Sphere".
            GameObject.Find("Sphere").GetComponent<Renderer>().material.color = new Color(UnityEngine.Random.Range(0, 255f) / 255f, UnityEngine.Random.Range(0, 255f) / 255f, UnityEngine.Random.Range(0, 255f) / 255f, 1);
            h += 1;
        }
        if (hit.collider.tag == "Enemy")
        {
            s += 1;
            GameObject g = Instantiate(boom);
            GameObjpool pool = GameObjpool.GetInstance();
            pool.MyInstantiate(g);
            g.transform.localPosition = hit.collider.transform.localPosition;
            // The struck enemy moves to a random local spot: x from -3 to 3, y from 1 to 2.5, z
            // from -13 to -10.
            hit.collider.transform.localPosition = new Vector3(UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(1f, 2.5f), UnityEngine.Random.Range(-13f, -10f));
            AudioSource.PlayClipAtPoint(hitClip, transform.localPosition, 1f);
        }else{
            Debug.Log("sheji");
        }
    }

}
