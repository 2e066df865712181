/*
 * Plays the named sound at Start and stops all instances of it when disabled. Enabling the object
 * again does not replay it.
 */
using UnityEngine;

public class SceneSoundPlay : MonoBehaviour 
{
    public string soundName = "Water_OceanLoop";
	// Use this for initialization
	void Start () 
    {
        MasterAudio.PlaySound(soundName);
	}
    void OnDisable()
    {
        MasterAudio.StopAllOfSound(soundName);
     
        
    }
	
}
