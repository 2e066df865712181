/*
 * Shows this object at full scale only while a rewarded ad is ready.
 */
using UnityEngine;

public class ButtonVideoLoadDeal : MonoBehaviour {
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
}
