/*
 * Switches between two buttons by scaling one to zero and the other to one, and records the chosen
 * state in gyroOpen for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data : MonoBehaviour
{
    public Button tuoluoyiKai, tuoluoyiGuan;

    public  bool gyroOpen;

    // Use this for initialization
    void Start()
    {   
        tuoluoyiKai.onClick.AddListener(TuoLuoYiKai);
        tuoluoyiGuan.onClick.AddListener(TuoLuoYiGuan);
    }

    public void TuoLuoYiKai()
    {
        tuoluoyiKai.transform.localScale = new Vector3(0f, 0f, 0f);
        tuoluoyiGuan.transform.localScale = new Vector3(1, 1, 1);
        gyroOpen = false;
    }
    
        public void TuoLuoYiGuan()
    {
        tuoluoyiKai.transform.localScale = new Vector3(1, 1, 1);
        tuoluoyiGuan.transform.localScale = new Vector3(0f, 0f, 0f);
        gyroOpen = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Both fields are looked up again by object name every frame, so those objects must exist
        // and carry a Button. The click listeners stay on the instances that were assigned when
        // Start ran.
        tuoluoyiKai = GameObject.Find("陀螺仪开").GetComponent<Button>();
        tuoluoyiGuan = GameObject.Find("陀螺仪关").GetComponent<Button>();
    }
}
