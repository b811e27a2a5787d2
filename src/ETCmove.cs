/*
 * Moves the character through its CharacterController whenever the joystick named Move reports
 * input, steering relative to the main camera's facing.
 */
using UnityEngine;

public class ETCmove : MonoBehaviour {
    public float WalkSpeed = 5f; //步行速度  
    public float RunSpeed = 8f;//跑步速度  
    public float Speed;
    private Vector2 Dr;
    private Animator anim;
    private CharacterController CCtrl;
    ETCJoystick moveJoy ;

    private Rigidbody playerRigidbody;

    private AudioSource audioSource;
    void Awake()
    {
      playerRigidbody = GetComponent <Rigidbody> ();
        CCtrl= GetComponent<CharacterController>();
        audioSource = GetComponent<AudioSource>();
        // The joystick is fetched once in Awake, so it must already exist by then. Movement is
        // driven by its onMove event rather than polled.
        moveJoy = ETCInput.GetControlJoystick("Move");
        moveJoy.onMove.AddListener(OnMove);
        Speed = WalkSpeed;  
    }
    void OnMove(Vector2 vec)
    {
        if (vec != Vector2.zero)
            Move(vec.x,vec.y);
    }

    private void Move(float h,float v)
    {
        if (h != 0 || v != 0)
        {
             

            Vector3 dir = new Vector3(h, 0, v);
            // Transforming by the camera makes forward input follow the view, and zeroing y keeps
            // the move flat. With the camera pitched 30° down, input (0, 1) leaves a horizontal
            // length of cos 30° ≈ 0.87.
            dir = Camera.main.transform.TransformDirection(dir);
            dir.y = 0;
            // Speed starts as WalkSpeed. At 5 units/s and 60 fps, input (0, 1) moves the character
            // about 0.083 units per frame.
            CCtrl.Move(dir * Speed * Time.deltaTime);
        }
    }
}
