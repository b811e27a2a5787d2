/*
 * Moves the player across the ground plane from a virtual joystick and switches the arm animation
 * and footstep audio between walking and idle.
 */
using UnityEngine;

public class Assaultmove : MonoBehaviour
{
    public GameObject FpsCtrl;
    public Animator anim;
    public AudioSource AudioS;
    public ETCJoystick assualmove;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // Start replaces any inspector values: speed is fixed at 3 units per second, and every
        // reference is looked up by object name.
        speed = 3;
        FpsCtrl = GameObject.Find("Assault_Rifle_01_FPSController");

        anim = GameObject.Find("arms_assault_rifle_01").GetComponent<Animator>();
        AudioS =GameObject.Find("脚步声").GetComponent<AudioSource>();
        assualmove = GameObject.Find("Assauletjoy").GetComponent<ETCJoystick>();
    }

    // Update is called once per frame
    void Update()
    {
        float x = assualmove.axisX.axisValue;
        float y = assualmove.axisY.axisValue;
        Vector3 dir = new Vector3(x, 0, y);
        // Whether the player moves depends on the ETCInput Horizontal and Vertical axes, but the
        // direction comes from the "Assauletjoy" joystick. Example: joystick values 0.5 and 1 at
        // speed 3 and deltaTime 0.02 move the object 0.03 along local x and 0.06 along local z.
        if (ETCInput.GetAxis("Horizontal") != 0 || ETCInput.GetAxis("Vertical") != 0)
        {
            transform.Translate(dir * Time.deltaTime * speed);
            anim.SetBool("Walk", true);
            anim.SetBool("Idle", false);
            AudioS.enabled = true;
        }
        else
        {
            anim.SetBool("Walk", false);
            anim.SetBool("Idle", true);
            AudioS.enabled = false;
        }
    }
}
