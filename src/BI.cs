using UnityEngine;
using UnityEngine.UI;
public class BI : MonoBehaviour
{
    public Button button;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = button.transform.position;
        // Shown only when the button is not at scale 1, so this graphic stands in for the button
        // while it is hidden by scaling.
        if(button.transform.localScale.x == 1)
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
