/*
 * Empty behaviour with no-op Start and Update.
 */
using UnityEngine;

public class TestButton : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
    }
}
