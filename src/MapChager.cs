using UnityEngine;
using UnityEngine.UI;

public class MapChager : MonoBehaviour
{
    //设置关于X轴、Y轴和Z轴的变量
    private float rx;
    private float ry;
    private float rz;
    //设置关于X轴、Y轴和Z轴的角度
    private float rotationX;
    private float rotationY;
    private float rotationZ;

    public float speed;
    void Start()
    {
        Input.gyro.enabled = true;

    }

    // Update is called once per frame
    void Update()
    {
        rx = Input.gyro.rotationRateUnbiased.x;
        ry = Input.gyro.rotationRateUnbiased.y;
        rz = Input.gyro.rotationRateUnbiased.z;
        // Rates are in radians per second, so each frame adds its deltaTime's turn in degrees,
        // scaled by speed.
        rotationX += rx * speed * Mathf.Rad2Deg * Time.deltaTime;
        rotationY += ry * speed * Mathf.Rad2Deg * Time.deltaTime;
        rotationZ += rz * speed * Mathf.Rad2Deg * Time.deltaTime;
        // Gyro y drives the x angle, gyro z the y angle and gyro x the z angle.
        transform.localEulerAngles = new Vector3(rotationY, rotationZ, rotationX);
    }
}
