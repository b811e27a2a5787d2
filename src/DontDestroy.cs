/*
 * Keeps one LoadingUI canvas across scene loads and shows it only while LoadingScene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        // Any copy that is not the object Find returns for that name destroys itself, so copies
        // created when the scene loads again remove themselves.
        if (GameObject.Find("LoadingUI").gameObject != this.gameObject)
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name != "LoadingScene")
        {
            GetComponent<Canvas>().enabled = false;
        }else
        {
            GetComponent<Canvas>().enabled = true;
        }
    }
}
