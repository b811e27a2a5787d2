/*
 * Colours its object's material red on start and logs the object's name.
 */
using UnityEngine;

public class SphereCharge : MonoBehaviour {
    private void Start()
    {
        GetComponent<Renderer>().material.color = Color.red;
        Debug.Log(name);
    }
}
