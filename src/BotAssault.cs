/*
 * Handles rifle input in the target scene. Touch pads and the ETCInput "FButton" set IsFire, and
 * Update turns a held IsFire into shots, each adding to b and calling Hit. Aiming is either
 * tap-to-toggle through the aim and aimout buttons or hold-to-aim through aimPad; Start chooses
 * between them using UICtrl.holdonScope on LoadingUI. Both modes set IsAim, play the aim
 * animations and toggle the player's Zhunxin script. Hit raycasts from MainCamera and, when it
 * hits an "Enemy" collider, raises BotUICtrl.score, spawns smoke and moves the target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotAssault : MonoBehaviour
{
    public Animator assaultAnim;
    private float x;
    private float y;
    public GameObject smoke;
    public AudioClip shootClip; //射击声音
    public AudioClip aimInClip; //瞄准进入声音
    public AudioClip hitClip; //命中声音
    public GameObject player;
    public GameObject gunCamera;

    public ETCTouchPad cameraCtrl; //摄像机动轴
    public ETCTouchPad firebutton; //UI射击按钮
    public ETCTouchPad aimPad; //UI瞄准按钮
    public ETCButton fbutton;
    public Button aim; //UI瞄准
    public Button aimout; //UI瞄准释放
    public Image fireImage;
    public Image aimoutImage;

    public Transform MainCamera;

    private float cd; //射击冷却
    private float timer;
    private float ltimer;
    public int s; //分数
    public int b;//子弹消耗值
    public int h; //击中加分值
    private bool IsFire; //触屏射击触发
    public bool IsAim; //启动瞄准
    private bool IsAimFire; //启动瞄准射击
    // Start is called before the first frame update
    void Start()
    {
        cameraCtrl.onTouchStart.AddListener(CameraOnDown);
        cameraCtrl.onTouchUp.AddListener(CameraOnUp);
        firebutton.onTouchStart.AddListener(FireOnDown);
        firebutton.onTouchUp.AddListener(FireOnUp);
        // holdonScope is read only once, so changing it later does not switch the aiming mode in
        // this scene. In hold mode aimPad is shown at aimoutImage's position.
        if (!GameObject.Find("LoadingUI").GetComponent<UICtrl>().holdonScope)
        {
            aim.onClick.AddListener(AimOnClick);
            aimout.onClick.AddListener(AimOutOnClick);
        }
        else
        {
          
            aimPad.transform.localScale = new Vector3(1, 1, 1);
            aimPad.transform.localPosition = aimoutImage.transform.localPosition;
            aimPad.onTouchStart.AddListener(AimOnDown);
            aimPad.onTouchUp.AddListener(AimOnUp);
        }
    }

    private void CameraOnDown()
    {
        firebutton.transform.localScale = new Vector3(0, 0, 0);
        // During a camera drag, the aim controls are hidden only when the aim button sits at local
        // y 100 or lower; if it sits higher, they stay visible.
        if (aim.transform.localPosition.y <= 100)
        {
            aim.transform.localScale = new Vector3(0, 0, 0);
            aimout.transform.localScale = new Vector3(0, 0, 0);
            aimPad.transform.localScale = new Vector3(0, 0, 0);
        }
        // While aiming, aimoutImage stands in for the aimout button until CameraOnUp swaps them
        // back.
        if (IsAim)
        {
            aimoutImage.transform.localScale = new Vector3(1, 1, 1);
        }
      
    }

    private void CameraOnUp()
    {
        firebutton.transform.localScale = new Vector3(1, 1, 1);
        if (GameObject.Find("LoadingUI").GetComponent<UICtrl>().holdonScope)
        {
            aimPad.transform.localScale = new Vector3(1, 1, 1);
        }
        aim.transform.localScale = new Vector3(1, 1, 1);
        if (IsAim) {
            aimout.transform.localScale = new Vector3(1, 1, 1);
            aimoutImage.transform.localScale = new Vector3(0, 0, 0);
        }
    }

    private void FireOnDown()
    {
        // While held, the fire pad takes the camera pad's position, scale and size, so it covers
        // that whole area. FireOnUp returns it to fireImage's position at 100 by 100.
        firebutton.transform.localPosition = cameraCtrl.transform.localPosition;
        firebutton.transform.localScale = cameraCtrl.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = cameraCtrl.GetComponent<RectTransform>().sizeDelta;
        IsFire = true;
    }

    private void FireOnUp()
    {
        firebutton.transform.localPosition = fireImage.transform.localPosition;
        firebutton.transform.localScale = new Vector3(1, 1, 1);
        firebutton.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        IsFire = false;
    }

    private void AimOnClick()
    {
        aimout.transform.localScale = new Vector3(1, 1, 1);
        AudioSource.PlayClipAtPoint(aimInClip, player.transform.position, 0.5f);
        assaultAnim.Play("Aim In");
        assaultAnim.SetBool("Aim Out", false);
        IsAim = true;
        player.GetComponent<Zhunxin>().enabled = false;
    }

    private void AimOutOnClick()
    {
        aimout.transform.localScale = new Vector3(0, 0, 0);
        assaultAnim.Play("Aim Out");
        assaultAnim.SetBool("Aim Out", true);
        IsAim = false;
        player.GetComponent<Zhunxin>().enabled = true;
    }
    public void AimOnDown()
    {
        AudioSource.PlayClipAtPoint(aimInClip, player.transform.localPosition, 0.5f);
        assaultAnim.Play("Aim In");
        assaultAnim.SetBool("Aim Out", false);
        IsAim = true;
        player.GetComponent<Zhunxin>().enabled = false;
    }
    public void AimOnUp()
    {

        assaultAnim.Play("Aim Out");
        assaultAnim.SetBool("Aim Out", true);
        IsAim = false;
        player.GetComponent<Zhunxin>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        // cd paces hip fire and timer paces aimed fire. Both grow every frame, so after switching
        // modes the first shot fires at once if the other counter has already passed 0.1.
        cd += Time.deltaTime;
        timer += Time.deltaTime;
        
        
            if (IsFire)
            {
                Debug.Log("开火");
                if(!IsAim)
                {
                // At most one shot per frame, and cd is reset to 0 rather than reduced by 0.1. At
                // 45 frames per second (deltaTime about 0.022), the fifth frame reaches about
                // 0.111, so shots come about 0.111 seconds apart.
                if (cd >= 0.1f)
                {
                    b++;
                    assaultAnim.Play("Fire", 0, 0);
                    AudioSource.PlayClipAtPoint(shootClip, player.transform.position, 0.2f);
                    cd = 0;
                    Hit();
                }
                }else
                {
                    if(timer>=0.1f)
                    {
                        b++;
                    assaultAnim.Play("Aim Fire", 0, 0);
                    AudioSource.PlayClipAtPoint(shootClip, player.transform.position, 0.2f);
                    timer = 0;
                    Hit();
                    }
                }
            }
       

        // The FButton checks run after the firing block, so a press starts shooting on the next
        // frame.
        if (ETCInput.GetButtonDown("FButton"))
        {
            IsFire = true;
        }

        if (ETCInput.GetButtonUp("FButton"))
        {
            IsFire = false;
        }
    }

    private void Hit()
    {
        //射线检测
        Ray ray;
        // On a miss, Raycast leaves raycastHit at its default value with a null collider, and the
        // null check below treats that as no hit.
        RaycastHit raycastHit;
        ray = new Ray(MainCamera.position, MainCamera.forward);
        if (Physics.Raycast(ray, out raycastHit, Mathf.Infinity))
        {
            Debug.DrawLine(ray.origin, raycastHit.point, Color.red);
        }
        //击中反馈    
        if (raycastHit.collider != null && raycastHit.collider.tag=="Enemy")
        {
            GameObject.Find("GunUI").GetComponent<BotUICtrl>().score++;
            int difficulty = (int)GameObject.Find("难度").GetComponent<Slider>().value;
            // The smoke clone is placed at the target's old local position before the target is
            // moved.
            GameObject go = Instantiate(smoke);
            GameObjpool.GetInstance().MyInstantiate(go);
            go.transform.localPosition = raycastHit.collider.transform.localPosition;
            // The target jumps to a random world position whose x range widens by 0.5 on each side
            // per difficulty step. At difficulty 2, x runs from -2 to 2, y from 0 to 2.5 and z
            // from -10 to -7.
            raycastHit.collider.transform.position = new Vector3(Random.Range(-1f- difficulty *0.5f, 1f + difficulty * 0.5f), Random.Range(0f, 2.5f), Random.Range(-10f, -7f));
            AudioSource.PlayClipAtPoint(hitClip, this.transform.position, 1.0f);
        }
        else
        {
            Debug.Log("射击");
        }
    }
}
