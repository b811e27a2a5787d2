using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the label every frame with the number of fingers currently touching.
        GetComponent<Text>().text = "数目" + Input.touchCount;
    }
}
