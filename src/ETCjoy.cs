/*
 * Moves this object from an ETC joystick, switching the walk and idle animator flags and the
 * footstep sound on or off.
 */
using UnityEngine;

public class ETCjoy : MonoBehaviour {
    public ETCJoystick joystick;
    public float speed;

    private Animator animator;
    public AudioSource walksound;

    void Start()
    {
        // The animator and the walk sound are found by name at start, and the lookup replaces any
        // walksound set in the inspector.
        animator = GameObject.Find("arms_handgun_01").GetComponent<Animator>();
        walksound = GameObject.Find("walksound").GetComponent<AudioSource>();
        speed = 3.0f;
    }

    void Update()
    {
        float x = joystick.axisX.axisValue;
        float z = joystick.axisY.axisValue;
        Vector3 dir = new Vector3(x, 0, z);

        // The gate checks ETCInput's Horizontal and Vertical axes, but the direction comes from
        // the joystick field. Translate works in local space, so full deflection moves 3 units per
        // second.
        if (ETCInput.GetAxis("Horizontal") != 0 || ETCInput.GetAxis("Vertical") != 0)
        {
            transform.Translate(dir * speed * Time.deltaTime);      //位置的移动
            animator.SetBool("IsWalk", true);
            animator.SetBool("IsIdle", false);
            walksound.enabled = true;
        }
        else {
            animator.SetBool("IsWalk", false);
            animator.SetBool("IsIdle", true);
            walksound.enabled = false;
        }
    }
}
