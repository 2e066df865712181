/*
 * Breaks this prop once the wheels have touched it long enough. On breaking it swaps visuals,
 * plays a sound and particles, and registers a stunt.
 */
using UnityEngine;
using UnityEngine.UI;


using GameDataEditor;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public class CarItem : MonoBehaviour {

	public	GameObject	normalState;
	public	GameObject	breakState;
	/// <summary>
	/// Raised and lowered by the OnWheelHitEnter/Exit messages.
	/// </summary>
	public	int			hitCount;
	public	ParticleSystem	par;
	bool		hasbreak;
	/// <summary>
	/// The countdown runs only while hitCount is above zero and is never reset. With 0.5, contact
	/// totalling 0.5 s across separate touches breaks the car.
	/// </summary>
	public	float		keepTime=0.5f;
	// Use this for initialization
	void Start () {
		breakState.GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Breaking happens only once.
		if(hasbreak)return;
		if(hitCount>0){
			keepTime -= Time.deltaTime;
			if(keepTime <0){
				hasbreak = true;
				transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,3.6f);
				breakState.GetComponent<Renderer>().enabled = true;
				normalState.GetComponent<Renderer>().enabled = false;
				// The integer Range gives a yaw jitter of -20 to 19 degrees.
				breakState.transform.eulerAngles += new Vector3(0,Random.Range(-20,20),0);
				MasterAudio.PlaySound3DAndForget("Explo_Small",transform);
				par.Play();
				StuntDetector.single.AddStunts("汽车",gameObject,1f);
			}
		}
	}
	void OnWheelHitEnter(){
		hitCount++;
	}
	void OnWheelHitExit(){
		hitCount--;
	}
}
