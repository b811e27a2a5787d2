/*
 * Handles sniper input and shooting. Start binds touch-pad and button listeners according to two
 * flags on the UICtrl of "LoadingUI". The handlers show or hide controls by setting their scale to
 * zero or one, play sounds and animator states, and switch IsAim. Update narrows the gun camera's
 * field of view while IsAim is set and swaps camera and Zhunxin settings at the 0.5 and 30
 * thresholds. Every shot path increments shoot, either leaves the scope or plays Fire, and calls
 * Hit, which raises score; SniperUI reads shoot and score every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SniperCtrl : MonoBehaviour
{
    public Animator anim;

    public AudioClip shootClip;
    public AudioClip aimInClip;
    public AudioClip hitClip;

    public GameObject player;
    //枪
    public GameObject gunCamera;
    //摇杆
    public ETCTouchPad camerapad;
    public ETCTouchPad firebutton;
    public ETCTouchPad aimPad;
    public ETCButton fbutton;
    //UI按键
    public Button aim;
    public Button aimout;
    //UI图片
    public Image fireImage;
    public Image aimoutImage;
    public Image sniperScope;
    //射击坐标
    public Transform ptr;
    //枪口光坐标
    public Transform GunCameraPtr;
    //子弹特效
    public ParticleSystem smoke;
    //player的相机
    public Camera mainCamera;

    public GameObject Sphere;

    private bool IsFire = false;
    private bool IsAim = false;

    public int shoot=0;
    public int score = 0;

    void Start()
    {
        camerapad.onTouchStart.AddListener(CameraOnDown);
        //松开时候
        camerapad.onTouchUp.AddListener(CameraOnUp);
        // The aim mode is fixed here. With holdonScope false, the aim and aimout buttons act as
        // toggles. With it true, aimPad is shown over the aimout image, so aiming lasts only while
        // the pad is held.
        if (!GameObject.Find("LoadingUI").GetComponent<UICtrl>().holdonScope)
        {
            aim.onClick.AddListener(AimOnClick);
            aimout.onClick.AddListener(AimOutOnClick);
        }
        else
        {
            //瞄准状态
            aimPad.transform.localScale = new Vector3(1f,1f,1f);
            aimPad.transform.localPosition = aimoutImage.transform.localPosition;
                  
            aimPad.onTouchStart.AddListener(AimOnDown);
            //松开时候
            aimPad.onTouchUp.AddListener(AimOnUp);
        }


        //长按开火
        if (!GameObject.Find("LoadingUI").GetComponent<UICtrl>().fireWhenOnup)
        {
            // With fireWhenOnup false, a shot fires on touch start (FireOnDown) and release only
            // restores the button. With it true, the press only moves the button and the shot
            // fires on release (FireOnUpMode1).
            firebutton.onTouchStart.AddListener(FireOnDown);
            //松开时候
            firebutton.onTouchUp.AddListener(FireOnUp);
        }
        //按下开火
        else
        {
            firebutton.onTouchStart.AddListener(FireOnDownMode1);
            //松开时候
            firebutton.onTouchUp.AddListener(FireOnUpMode1);
        }
    }
    
    //射击模式-按下视角摇杆
    private void CameraOnDown() {
        //视角摇杆扩大时，射击键缩小
        firebutton.transform.localScale = new Vector3(0,0,0);
        //视角摇杆扩大时，视角摇杆大小时将隐藏射击和瞄准键
        if (aim.transform.localPosition.y <= 100f)
        {
            // Zero scale hides a control, and aim, aimout and aimPad are hidden only when the aim
            // button sits at local y 100 or lower.
            aim.transform.localScale = new Vector3(0,0,0);
            aimout.transform.localScale = new Vector3(0,0,0);
            aimPad.transform.localScale = new Vector3(0, 0, 0);
        }
        if (IsAim)
        {
            //退出瞄准键
            aimoutImage.transform.localScale = new Vector3(1f,1f,1f);
        }
    }

    //射击模式-松开
    private void CameraOnUp() {
        firebutton.transform.localScale = new Vector3(1f, 1f, 1f);
        //松开时射击键和瞄准键都显示
        aim.transform.localScale = new Vector3(1f, 1f, 1f);
        if(GameObject.Find("LoadingUI").GetComponent<UICtrl>().holdonScope)
        {
            aimPad.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (IsAim)
            {
            //还原按钮
            aimout.transform.localScale = new Vector3(1f, 1f, 1f);
            aimoutImage.transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    //射击模式-按下开火
    private void FireOnDownMode1()
    {
        //UI缩小或移动至视角摇杆处
        firebutton.transform.localPosition = camerapad.transform.localPosition;
        //视角摇杆大小时将开火也设置成视角摇杆大小
        firebutton.transform.localScale = camerapad.transform.localScale;
        // Copying the size as well makes the held fire pad cover the camera pad exactly. The
        // release handlers put it back at fireImage with scale 1 and a fixed 100 by 100 size.
        firebutton.GetComponent<RectTransform>().sizeDelta = camerapad.GetComponent<RectTransform>().sizeDelta;
    }

    //射击模式-松开开火
    private void FireOnUpMode1()
    {
        shoot++;
        //还原开火键位置和大小
        firebutton.transform.localPosition = fireImage.transform.localPosition;
        firebutton.transform.localScale = new Vector3(1f,1f,1f);
        firebutton.GetComponent<RectTransform>().sizeDelta = new Vector2(100f,100f);
        //开火发射音效
        AudioSource.PlayClipAtPoint(shootClip, player.transform.localPosition,1f);
        //狙击镜开局为瞄准状态时
        if (IsAim)
        {
            // Firing while aimed leaves the scope instead of playing Fire, since IsAim turns false
            // and Update restores the view on a later frame.
            AimOutOnClick();
        }
        else
        {
            anim.Play("Fire", 0, 0f);
        }
        Hit();
    }

    //射击模式-按下开火
    private void FireOnDown(){
        shoot++;
        //UI缩小或移动至视角摇杆处
        firebutton.transform.localPosition = camerapad.transform.localPosition;
        //视角摇杆大小时将开火也设置成视角摇杆大小
        firebutton.transform.localScale = camerapad.transform.localScale;
        firebutton.GetComponent<RectTransform>().sizeDelta = camerapad.GetComponent<RectTransform>().sizeDelta;

        //开火发射音效
        AudioSource.PlayClipAtPoint(shootClip, player.transform.localPosition,1f);
        //狙击镜开局为瞄准状态时
        if (IsAim)
        {
            AimOutOnClick();
        }
        else
        {
            anim.Play("Fire", 0, 0f);
        }
        Hit();
    }

    //射击模式-松开开火
    private void FireOnUp(){
        //还原开火键位置和大小
        firebutton.transform.localPosition = fireImage.transform.localPosition;
        firebutton.transform.localScale = new Vector3(1f, 1f, 1f);
        firebutton.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
    }

    //射击模式-瞄准界面
    private void AimOnClick(){
        //瞄准按钮隐藏，退出瞄准按钮显示
        aimout.transform.localScale = new Vector3(1f, 1f, 1f);
        //音效
        AudioSource.PlayClipAtPoint(aimInClip, player.transform.localPosition,0.5f);
        //播放瞄准动画
        anim.Play("Aim In");
        anim.SetBool("Aim Out", false);
        //瞄准状态
        IsAim = true;

    }

    //射击模式-瞄准退出界面
    private void AimOutOnClick(){
        //瞄准按钮显示，退出瞄准按钮隐藏
        aimout.transform.localScale = new Vector3(0,0,0);
        //播放瞄准退出动画
        anim.Play("Aim Out");
        anim.SetBool("Aim Out", true);
        //瞄准退出状态
        IsAim = false;
    }

    //保留视野UI-按下开火
    public void AimOnDown()
    {
        //音效
        AudioSource.PlayClipAtPoint(aimInClip, player.transform.localPosition, 0.5f);
        //播放瞄准动画
        anim.Play("Aim In");
        // From here until the zoom reaches 0.5, Zhunxin on the player stays off: the call below
        // disables it, and Update re-enables it with length 1000.
        anim.SetBool("Aim Out", false);
        //瞄准状态
        IsAim = true;

        //关闭视角控制脚本
        player.GetComponent<Zhunxin>().enabled = false;
    }

    //保留视野UI-松开开火
    public void AimOnUp()
    {
        //播放瞄准退出动画
        anim.Play("Aim Out");
        anim.SetBool("Aim Out", true);
        // With IsAim false, Update's restore block disables Zhunxin again on each frame the gun
        // camera is at 30 or less, overriding the enable below.
        IsAim = false;

        //打开视角控制脚本
        player.GetComponent<Zhunxin>().enabled = true;

    }

    void Update()
    {

        ////没松开则狙击镜头越来越近
        if (IsAim) {
            // The view narrows by 90 degrees per second, so starting from 30 it reaches the 0.5
            // threshold in about 0.33 s.
            gunCamera.GetComponent<Camera>().fieldOfView -=  Time.deltaTime * 90f;
        }
        // Runs on every frame while zoomed in: it sets the main camera to 15, enables Zhunxin on
        // "SniperUI" and on the player with length 1000, and shows the scope image.
        if (IsAim && gunCamera.GetComponent<Camera>().fieldOfView <= 0.5)
        {
            mainCamera.fieldOfView = 15;
            //打开视角控制脚本
            GameObject.Find("SniperUI").GetComponent<Zhunxin>().enabled = true;
            player.GetComponent<Zhunxin>().enabled = true;
            player.GetComponent<Zhunxin>().length = 1000f;
            sniperScope.transform.localScale = new Vector3(1f,1f,1f);

        }
        //松开时视野恢复
        if (!IsAim && gunCamera.GetComponent<Camera>().fieldOfView <= 30)
        {
            // This block also runs on every idle frame. It keeps the gun camera at 30 and the main
            // camera at 60, leaves Zhunxin off with length 10, and keeps the scope hidden.
            gunCamera.GetComponent<Camera>().fieldOfView = 30;
            //关闭视角控制脚本
            player.GetComponent<Zhunxin>().length = 10f;
            GameObject.Find("SniperUI").GetComponent<Zhunxin>().enabled = false;
            player.GetComponent<Zhunxin>().enabled = false;
            mainCamera.fieldOfView = 60;
            sniperScope.transform.localScale = new Vector3(0f,0f,0f);
        }
        
        //射击音效
        if (ETCInput.GetButtonDown("FButton"))
        {
            // A third way to shoot, polled each frame through the "FButton" virtual button, which
            // repeats the fire path of FireOnDown without moving the fire pad.
            shoot++;
            AudioSource.PlayClipAtPoint(shootClip, player.transform.localPosition,1f);
            //狙击镜开局为瞄准状态时
            if (IsAim)
            {
                AimOutOnClick();
            }
            else
            {
                anim.Play("Fire", 0, 0f);
			}
            Hit();
        }

      
     
    }
    /// <summary>
    /// Casts an unlimited-range ray from the gun camera along GunCameraPtr's forward axis, and only
    /// a collider tagged "Enemy" adds to score.
    /// </summary>
    void Hit()
    {
        //射线
        Ray ray = new Ray(gunCamera.transform.position, GunCameraPtr.forward);
        RaycastHit hit;
        //碰撞判定
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
        {
            Debug.Log("碰撞对象: " + hit.collider.name);
            //绘制射线  
            Debug.DrawLine(ray.origin, hit.point, Color.red);
        }
        if (hit.collider != null && hit.collider.tag=="Enemy")
        {
            score++;
            smoke.transform.position = hit.collider.transform.position;
            hit.collider.GetComponent<MeshRenderer>().enabled = false;
            // Destroy on the collider removes only that component, so the ball stays in the scene
            // but turns invisible and can no longer be hit.
            Destroy(hit.collider);
            //击中球音效
            AudioSource.PlayClipAtPoint(hitClip, player.transform.localPosition, 1f);

            smoke.Play();
        }
    }


  
}
