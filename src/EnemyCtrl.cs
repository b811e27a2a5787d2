using UnityEngine;

public class EnemyCtrl : MonoBehaviour {
    public GameObject enemy;

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Sets enemy active every frame, so deactivating it elsewhere only lasts until this runs
        // again.
        enemy.SetActive(true);
	}
}
