using UnityEngine;

/// <summary>
/// Gyro-only look: yaw goes on player, pitch on this object. Rates are in radians per second, so
/// each frame adds its deltaTime's turn in degrees.
/// </summary>
public class GyroCtrl : MonoBehaviour {

    public GameObject player;

    public float verRotateRate;
    public float horRotateRate;

    public float rotationX;
    public float rotationY;

    public float sensitivity=1f;

    public float minimumY = -60f;
    public float maximumY = 60f;

    // Use this for initialization
    void Start () {
        Input.gyro.enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
        horRotateRate = Input.gyro.rotationRateUnbiased.y;
        verRotateRate = Input.gyro.rotationRateUnbiased.x;

        rotationX += horRotateRate * sensitivity * Mathf.Rad2Deg * Time.deltaTime;
        rotationY += verRotateRate * sensitivity * Mathf.Rad2Deg * Time.deltaTime;

        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

        // Yaw is negated here rather than when the rate is read, which gives the same result as
        // the sign flip in CameraCtrl. Only pitch is clamped.
        player.transform.localEulerAngles = new Vector3(0, -rotationX, 0);
        transform.localEulerAngles = new Vector3(-rotationY, 0, 0);
    }
}
