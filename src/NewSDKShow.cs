using UnityEngine;

public class NewSDKShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Button hooks that forward to static calls and hold no state.
	/// </summary>
	public void showMoreGame()
	{
		MoreGameButton.OpenMoreGames (false, string.Empty);
	}
	public void showRateHandle()
	{
        RatemeButton.ShowGameRatePage();
	}
}
