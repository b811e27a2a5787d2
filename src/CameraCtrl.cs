/*
 * Turns the player and this camera from touch drags and the device gyroscope, with yaw applied to
 * playerOBJ and pitch to this object. Each frame it reads sensitivities from named sliders and
 * adds the drag from either the fire pad or the look pad. When the loading UI's gyro flag is set,
 * it also adds the gyro turn. Pitch is then clamped to the range minimumY to maximumY.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CameraCtrl : MonoBehaviour {

    public ETCTouchPad cameraCtrl;
    public GameObject playerOBJ;

    public float sensitivity=0.5f;
    public float Fsensitivity=0.5f;

    private float rotationY;
    private float rotationX;

    public ETCTouchPad fireButton;

    public float h;
    public float v;
    public float fh;
    public float fv;

    public float horRotateRate;
    public float verRotateRate;

    public float gyroXsensitivity;
    public float gyroYsensitivity;

    public float minimumY=-60f;
    public float maximumY=60f;

    //镜头灵敏度
    private float scopeSensitivity = 0.25f;

	// Use this for initialization
	void Start () {
        Input.gyro.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {

        // Slider values are scaled by 0.01, so a slider at 50 gives 0.5 degrees per unit of pad
        // axis per frame.
        Fsensitivity = GameObject.Find("开火灵敏度").GetComponent<Slider>().value*0.01f;
        sensitivity = GameObject.Find("滑屏灵敏度").GetComponent<Slider>().value*0.01f;



        /******当开火键被触碰时******/
        if (fireButton.axisX.axisValue != 0 || fireButton.axisY.axisValue != 0) {
            fh = fireButton.axisX.axisValue;
            fv = fireButton.axisY.axisValue;

            rotationX += fh * Fsensitivity;
            rotationY += fv * Fsensitivity;
        }
        /******当开火键没有被触碰时******/
        else {
            h = cameraCtrl.axisX.axisValue;
            v = cameraCtrl.axisY.axisValue;
            rotationX += h * sensitivity;
            rotationY += v * sensitivity;
        }
        /******如果陀螺仪已经开始使用时******/
        if (GameObject.Find("LoadingUI").GetComponent<UICtrl>().tuoluoyizhuangtai == true)
        {
            // Gyro sliders are scaled by 0.02, so a slider at 50 gives 1.0. With the flag off,
            // both sensitivities are zero and the gyro terms below add nothing.
            gyroXsensitivity = GameObject.Find("陀螺仪横向灵敏度").GetComponent<Slider>().value*0.02f;
            gyroYsensitivity = GameObject.Find("陀螺仪纵向灵敏度").GetComponent<Slider>().value*0.02f;
        }
        else
        {
            gyroXsensitivity = 0;
            gyroYsensitivity = 0;
        }
       
            // Gyro rates are in radians per second, so each frame adds its deltaTime's turn in
            // degrees.
            horRotateRate = -1f * Input.gyro.rotationRateUnbiased.y;
            verRotateRate = Input.gyro.rotationRateUnbiased.x;
            rotationX += horRotateRate * gyroXsensitivity * Mathf.Rad2Deg * Time.deltaTime;
            rotationY += verRotateRate * gyroYsensitivity * Mathf.Rad2Deg * Time.deltaTime;
        

        // Only pitch is clamped, so with the defaults the view tilts at most 60 degrees up or
        // down; yaw grows without bound.
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

        /******当不处于狙击状态时******/
        if (SceneManager.GetActiveScene().name != "SniperScene")
        {
            playerOBJ.transform.localEulerAngles = new Vector3(0, rotationX, 0);
            transform.localEulerAngles = new Vector3(-rotationY, 0, 0);
        }
        /******当处于狙击状态时******/
        else
        {
            // In SniperScene the whole accumulated angle is scaled, not just this frame's step, so
            // a stored yaw of 80 is shown as 20 degrees.
            playerOBJ.transform.localEulerAngles = new Vector3(0, rotationX, 0)*scopeSensitivity;
            transform.localEulerAngles = new Vector3(-rotationY, 0, 0)*scopeSensitivity;
        }

	}
}
