/*
 * Offers a skip-level button while a rewarded ad is ready; a completed ad advances the player one
 * level.
 */
using UnityEngine;

public class SkipLevelButton : SDKComponent {

	// Use this for initialization
	void Start () {
	}

	void Update () {
		if (SDKManager.Instance ().IsRewardAdReady ()) {
			transform.localScale = Vector3.one;
		} else {
			transform.localScale = Vector3.zero;
		}

	}

	public	void	OnClick(){
		SDKManager.Instance ().WatchRewardAd (this);
	}

	public override void OnRewardAdCompleted ()
	{
		// The next level must be unlocked before nowlevel is incremented, because its index is
		// nowlevel+1.
		Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel + 1).isunlcok = true;
		Main.Sington ().GetUserData ().nowlevel++;
		MasterAudio.StopEverything ();
		TimeManager.scale = 1;
		// Stopping audio and resetting the time scale first, then reloading the current scene,
		// starts the new level cleanly.
		Loading.LoadScene (Application.loadedLevelName,"Loading");
	}

}
