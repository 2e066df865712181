/*
 * Fades this sprite's alpha toward 1 while vertical input is held and horizontal input points to
 * this light's side, and toward 0 otherwise. The fade is an eased approach, not linear.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BackLight : MonoBehaviour {

	SpriteRenderer	sprender;
	public	bool		isRight;
	/// <summary>
	/// The sprite renderer must be on the same object; each Update reads and rewrites its colour.
	/// </summary>
	void Start () {
		sprender = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(CrossPlatformInputManager.GetAxis("Vertical")!=0){
			
			// A right light reacts to positive horizontal input and a left light to negative. At
			// zero horizontal input both fade out.
			if(isRight){
				if(CrossPlatformInputManager.GetAxis("Horizontal")>0){
					// A factor of 5*deltaTime is about 0.083 at 60 fps, so alpha goes 0 → 0.083 →
					// 0.16. Each frame closes a fixed share of the remaining gap.
					sprender.color = new Color(sprender.color.r,sprender.color.g,sprender.color.b,
						Mathf.Lerp(sprender.color.a,1,5*Time.deltaTime));
					// Returning skips the fade-out below.
					return;
				}
			}
			else{
				if(CrossPlatformInputManager.GetAxis("Horizontal")<0){
					sprender.color = new Color(sprender.color.r,sprender.color.g,sprender.color.b,
						Mathf.Lerp(sprender.color.a,1,5*Time.deltaTime));
					return;
				}
			}
		}
		sprender.color = new Color(sprender.color.r,sprender.color.g,sprender.color.b,
			Mathf.Lerp(sprender.color.a,0,5*Time.deltaTime));
	}
}
