using UnityEngine;
using UnityEngine.UI;

public class BoardSize : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Copied every frame so the board follows the "UI" canvas size after resolution or
        // orientation changes.
        GetComponent<RectTransform>().sizeDelta = GameObject.Find("UI").GetComponent<RectTransform>().sizeDelta;
    }
}
