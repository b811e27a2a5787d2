/*
 * Scores the time spent above a Floor-tagged object by casting a ray straight down every frame.
 * The floor is tinted green while the player is on it and red otherwise.
 */
using UnityEngine;

public class PlayerColl : MonoBehaviour
{
    
    public float j;
    public int i;
    Color hong, bai ,lv;
    // Use this for initialization
    void Start () {

        // All three colours use alpha 150/255 ≈ 0.59.
        hong = new Color(1f, 0f, 0f, 150 / 255f);
         bai = new Color(1f, 1f, 1f, 150 / 255f);
         lv = new Color(0f, 1f, 0f, 150 / 255f);
    }
	
	// Update is called once per frame
	void Update () {
        CheckBarrier();

    }

    void CheckBarrier()
    {
        Ray ray = new Ray(transform.position, Vector3.down);//从目标点向下发射出一条射线
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            Debug.Log("碰撞对象: " + hit.collider.name);

            Debug.DrawLine(ray.origin, hit.point, Color.red);
        }

        // If the ray hits nothing, hit keeps its default value with a null collider, so this takes
        // the red branch.
        if (hit.collider != null && hit.collider.tag == "Floor")
        {
            // j gains 0.5 per second on the floor and i is its whole part, so i rises by 1 every 2
            // seconds.
            j += Time.deltaTime * 0.5f;
            i = (int)j;

            // FindWithTag returns one Floor-tagged object, which need not be the one hit.
            GameObject.FindWithTag("Floor").GetComponent<Renderer>().material.color = lv;

        }

        else
        {
            GameObject.FindWithTag("Floor").GetComponent<Renderer>().material.color = hong;


        }
    }


}
