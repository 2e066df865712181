using UnityEngine;
using UnityEngine.UI;

public class ONOFF : MonoBehaviour {

    public Image on;
    public Image off;

    Toggle toggle;

	// Use this for initialization
	void Start () {
        toggle = GetComponent<Toggle>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Polled each frame, so the images also follow changes made to the toggle from code.
        if(toggle.isOn)
        {
            on.enabled = true;
            off.enabled = false;
        }
        else
        {
            on.enabled = false;
            off.enabled = true;
        }
	}
}
