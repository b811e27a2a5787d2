/*
 * Fires a handgun one shot per press, from either a touch on the fire pad or an ETCInput "FButton"
 * press. Each shot plays the fire animation and sound and turns on "Muzzleflash Light".
 * CheckBarrier raycasts from MainCamera and, when it hits an "Enemy" collider, raises
 * BotUICtrl.score, spawns smoke and moves the target. cd is reset by every shot and gates only the
 * button path and the flash timing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotHandGun : MonoBehaviour
{
    public int s; //分数
    public GameObject player;
    public GameObject smoke;
    public AudioClip hitClip; //射中声
    public AudioClip shootSound; //射击声
    private float cd;
    public Animator handGunAnim;
    public Transform MainCamera;
    public ETCTouchPad firebutton; //UI射击按钮
    public ETCTouchPad cameraCtrl; //摄像机动轴
    public GameObject fireImage;
    /// <summary>
    /// These listeners are added once and never removed in this script.
    /// </summary>
    private void Awake()
    {
        firebutton.onTouchStart.AddListener(FireOnDown);
        firebutton.onTouchUp.AddListener(FireOnUp);
    }

    private void FireOnDown()
    {
        // Awake adds this listener even while the script is disabled, so a disabled handgun
        // ignores the touch.
        if (!enabled)
        {
            return;
        }
        // During the touch, the fire pad covers the camera pad's area. FireOnUp returns it to
        // fireImage's position and scale at 100 by 100.
        firebutton.transform.localPosition = cameraCtrl.transform.localPosition;
        firebutton.transform.localScale = cameraCtrl.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = cameraCtrl.GetComponent<RectTransform>().sizeDelta;
        handGunAnim.Play("Fire", 0, 0);
        handGunAnim.SetBool("IsWalk", false);
        handGunAnim.SetBool("IsFire", true);
        AudioSource.PlayClipAtPoint(shootSound, player.transform.position, 0.2f);
        GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = true;
        // Touch shots skip the cd check, so taps can fire more often than every 0.1 seconds.
        // Resetting cd here still delays the next FButton shot.
        cd = 0;
        //射线检测
        CheckBarrier();
    }

    private void FireOnUp()
    {
        firebutton.transform.localPosition = fireImage.transform.localPosition;
        firebutton.transform.localScale = fireImage.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = false;
    }
    public void Update()
    {
        cd += Time.deltaTime;
        //射击
        if (cd > 0.1f)//射击冷却
        {
            #region firePad
            if (ETCInput.GetButtonDown("FButton"))
            {
                handGunAnim.Play("Fire", 0, 0);
                handGunAnim.SetBool("IsWalk", false);
                handGunAnim.SetBool("IsFire", true);
                AudioSource.PlayClipAtPoint(shootSound, player.transform.position, 0.2f);
                GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = true;
                cd = 0;
                //射线检测
                CheckBarrier();
            }
            else
            {
                GameObject.Find("Muzzleflash Light").GetComponent<Light>().enabled = false;
            }
            #endregion
        }
        else
        {
            handGunAnim.SetBool("IsIdle", true);
        }
    }
    private void CheckBarrier()
    {
        //射线检测
        Ray ray;
        RaycastHit raycastHit;
        ray = new Ray(MainCamera.position, MainCamera.forward);
        if (Physics.Raycast(ray, out raycastHit, Mathf.Infinity))
        {
            Debug.DrawLine(ray.origin, raycastHit.point, Color.red);
        }
        //击中反馈    
        if (raycastHit.collider != null && raycastHit.collider.tag == "Enemy")
        {
            GameObject.Find("GunUI").GetComponent<BotUICtrl>().score++;
            int difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
            GameObject go = Instantiate(smoke);
            GameObjpool.GetInstance().MyInstantiate(go);
            go.transform.localPosition = raycastHit.collider.transform.localPosition;
            // Here the target's localPosition is set, so the range is relative to its parent. At
            // difficulty 1, x runs from -1.5 to 1.5.
            raycastHit.collider.transform.localPosition = new Vector3(Random.Range(-1f - difficulty * 0.5f, 1f + difficulty * 0.5f), Random.Range(0f, 2.5f), Random.Range(-10f, -7f));
            AudioSource.PlayClipAtPoint(hitClip, player.transform.localPosition, 1.0f);
        }
        else
        {
            Debug.Log("sheji");
        }
    }
}
