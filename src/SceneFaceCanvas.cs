using UnityEngine;
using UnityEngine.UI;

public class SceneFaceCanvas : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the object keeps turning its forward axis toward the main camera as
        // either one moves.
        transform.LookAt(Camera.main.transform);
    }
}
