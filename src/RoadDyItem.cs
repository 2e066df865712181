/*
 * A prop that plays a hit sound and registers a stunt once on its first collision. It can then
 * destroy itself after a delay.
 */
using UnityEngine;

public class RoadDyItem : MonoBehaviour {
	public	string	itemName;
	public	bool	hasHit;
	public	bool	playSoundOnlyOneTime;
	public	bool	onlyWithPlayer;
	public	float	destoryTime = -1;
	public	string	hitSound = "Smash_Wood";
	void Awake (){
		// Kinematic in Awake, then switched back and put to sleep in Start, so the body stays at
		// rest until something hits it.
		GetComponent<Rigidbody> ().isKinematic = true;
		// Props with this item name are moved onto the DontWithWheel layer.
		if (itemName == "小道具") {
			   gameObject.layer = SRLayers.DontWithWheel.index;
		}
	}
	void Start () {
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody> ().Sleep ();
	}
	
	void OnCollisionEnter(Collision collision){
		// Without the one-time flag, the sound plays on every collision, filtered to the player
		// when onlyWithPlayer is set.
		if(!playSoundOnlyOneTime){
			if(onlyWithPlayer){
				if(collision.transform.root.tag == "Player"){
					MasterAudio.PlaySound3DAndForget(hitSound,transform);
				}
			}else{
				MasterAudio.PlaySound3DAndForget(hitSound,transform);
			}
		}
		if (!hasHit) {
			// With both flags set and a first collision that is not with the player, hasHit is
			// still set. After that, no sound ever plays.
			if(playSoundOnlyOneTime){
				if(onlyWithPlayer){
					if(collision.transform.root.tag == "Player"){
						MasterAudio.PlaySound3DAndForget(hitSound,transform);
					}
				}else{
					MasterAudio.PlaySound3DAndForget(hitSound,transform);
				}
			}

			hasHit = true;
			StuntDetector.single.AddStunts(itemName,gameObject,1f);
			// The default of -1 keeps the prop.
			if(destoryTime > 0){
				Destroy (gameObject,destoryTime);
			}
		}
	}
}
