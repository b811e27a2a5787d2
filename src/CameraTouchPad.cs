using UnityEngine;

/// <summary>
/// Works like CameraCtrl, except Start fixes both sensitivities at 0.7, replacing any values set in
/// the inspector.
/// </summary>
public class CameraTouchPad : MonoBehaviour
{
    public GameObject player;

    public ETCTouchPad cameraTouchPad;
    public ETCTouchPad fireButton;

    public float sensitivity;
    public float Fsensitivity;
    private float rotationY;
    private float rotationX;

    public float verRotateRate;
    public float horRotateRate;

    public float h;
    public float v;
    public float fh;
    public float fv;

    public float minimumY = -60f;
    public float maximumY = 60f;

    // Use this for initialization
    void Start()
    {
        Input.gyro.enabled = true;
        Fsensitivity = 0.7f;
        sensitivity = 0.7f;
    }

    // Update is called once per frame
    void Update()
    {
        //根据操作手柄操控视角
        if (fireButton.axisX.axisValue != 0 || fireButton.axisY.axisValue != 0)
        {
            // The fire pad takes priority whenever either of its axes is nonzero.
            fh = fireButton.axisX.axisValue;
            fv = fireButton.axisY.axisValue;

            rotationX += fh * Fsensitivity;
            rotationY += fv * Fsensitivity;
        }
        else
        {
            h = cameraTouchPad.axisX.axisValue;
            v = cameraTouchPad.axisY.axisValue;
            rotationX += h * sensitivity;
            rotationY += v * sensitivity;
        }

        // The gyro always contributes here and uses the touch sensitivity; its rates are in radians
        // per second, so each frame adds its deltaTime's turn in degrees. Yaw is sign-flipped, as
        // in CameraCtrl.
        horRotateRate = -1f * Input.gyro.rotationRateUnbiased.y;
        verRotateRate = Input.gyro.rotationRateUnbiased.x;
        rotationX += horRotateRate * sensitivity * Mathf.Rad2Deg * Time.deltaTime;
        rotationY += verRotateRate * sensitivity * Mathf.Rad2Deg * Time.deltaTime;

        // Only pitch is clamped to the range -60 to 60; yaw accumulates without limit.
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

        player.transform.localEulerAngles = new Vector3(0, rotationX, 0);
        transform.localEulerAngles = new Vector3(-rotationY, 0, 0);
    }
}
