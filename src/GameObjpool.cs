/*
 * A singleton pool created on first use. MyInstantiate reuses a parked object or instantiates
 * original at the origin, and MyDisable deactivates an object and parks it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameObjpool : MonoBehaviour
{

    private static GameObjpool instance;
    private List<GameObject> pools = new List<GameObject>();
    private GameObjpool() { }
    public static GameObjpool GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("GameObjectPool").AddComponent<GameObjpool>();
        }
        return instance;
    }
    public GameObject MyInstantiate(GameObject original)
    {
        // An empty pool creates a fresh copy. Otherwise the oldest parked object is reactivated
        // and returned whatever original is passed, so it keeps its last position and prefab.
        if (pools.Count == 0)
        {
            return Instantiate(original, Vector3.zero, Quaternion.identity);
        }
        GameObject obj = pools[0];
        obj.SetActive(true);
        pools.Remove(obj);
        return obj;
    }
    public void MyDisable(GameObject obj)
    {
        obj.SetActive(false);
        pools.Add(obj);
    }
}
