/*
 * Logs a fixed debug message whenever any collider enters this trigger.
 */
using UnityEngine;

public class triggrttrrtrt : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("hhhhhh");
    }
}
