/*
 * Turns touch drags into a first-person look: horizontal drag sets playerOBJ's yaw, and vertical
 * drag sets this object's pitch.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

    public ETCTouchPad cameraCtrl;
    public GameObject playerOBJ;
    public float sensitivityX =1f;
    public float sensitivityY =1f;
    public float minimumY = -60f;
    public float maximumY = 60f;

    public float FsensitivityX;
    public float FsensitivityY;

    float rotationY=0F;
    float rotationX = 0f;

    public ETCTouchPad fireButton;

    public float h;
    public float v;
    public float fh;
    public float fv;



    public Vector2 v2;

	// Use this for initialization
	void Start () {

        fireButton =  GameObject.Find("FireButton").GetComponent<ETCTouchPad>();

        // Start replaces any Inspector sensitivities with 0.7.
        FsensitivityX = 0.7f;
        FsensitivityY = 0.7f;

        sensitivityX = 0.7f;
        sensitivityY = 0.7f;
    }
	
	// Update is called once per frame
	void Update () {
        // The fire pad takes priority. While either of its axes is nonzero, the camera pad is
        // ignored for that frame.
        if (fireButton.axisX.axisValue!=0 || fireButton.axisY.axisValue!=0)
        {
            fh = fireButton.axisX.axisValue;
            fv = fireButton.axisY.axisValue;
            // Angles add up per frame without deltaTime. With sensitivity 0.7, an axis of 1 adds
            // 0.7 degrees per frame.
            rotationX += fh * FsensitivityX;
            rotationY += fv * FsensitivityY;
        }
        else {
            h = cameraCtrl.axisX.axisValue;
            v = cameraCtrl.axisY.axisValue;
            rotationX += h * sensitivityX;
            rotationY += v * sensitivityY;
        }
        // Only pitch is clamped, to ±60 by default, while yaw keeps growing. Pitch is negated so
        // that positive vertical input tilts the view up.
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
        playerOBJ.transform.localEulerAngles = new Vector3(0, rotationX, 0);
        transform.localEulerAngles = new Vector3(-rotationY, 0, 0);

    }
}
