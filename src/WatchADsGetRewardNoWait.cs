/*
 * Switches between a watch-ad button and a no-ad button depending on rewarded ad readiness, and
 * raises OnReward when an ad completes. Update polls the SDK only while nowAdState is false, so
 * once an ad is ready polling stops until a completion resets it. A completion within 0.5 seconds
 * of the previous one is ignored, using keepTime, which Update counts down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class WatchADsGetRewardNoWait : SDKComponent
{
    [Header("观看广告的按钮.")]
    public Button watchAdButton;
    [Header("没广告的按钮.")]
    public Button noAdButton;

    public string keyWord = string.Empty;

    [Serializable]
    public class WatchAdEvent : UnityEvent { }
    public WatchAdEvent OnReward = new WatchAdEvent();

    private bool nowAdState;
    private float keepTime = 0f;

    void Start()
    {
        watchAdButton.onClick.AddListener(OnWatchVideo);

        nowAdState = SDKManager.Instance().IsRewardAdReady();
        if (nowAdState)
        {
            watchAdButton.gameObject.SetActive(true);
            noAdButton.gameObject.SetActive(false);
        }
        else
        {
            watchAdButton.gameObject.SetActive(false);
            noAdButton.gameObject.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
        // Even while no ad is ready, the button visibility is set again every frame.
        if (!nowAdState)
        {
            if (SDKManager.Instance().IsRewardAdReady())
            {
                nowAdState = true;
                watchAdButton.gameObject.SetActive(true);
                noAdButton.gameObject.SetActive(false);
            }
            else
            {
                watchAdButton.gameObject.SetActive(false);
                noAdButton.gameObject.SetActive(true);
            }
        }

        if(keepTime > 0f)
        {
            keepTime -= Time.deltaTime;
        }
	}
    public void OnWatchVideo()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        // A second completion arriving, for example, 0.2 seconds after the first returns here
        // without granting another reward.
        if(keepTime > 0)
        {
            return;
        }
        keepTime = 0.5f;
        // Clearing the flag makes Update start polling the SDK again for the next ad.
        nowAdState = false;
        watchAdButton.gameObject.SetActive(false);
        noAdButton.gameObject.SetActive(true);
        if(OnReward != null)
        {
            OnReward.Invoke();
        }

    }

}
