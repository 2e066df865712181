/*
 * Shows whether a rewarded ad is ready and passes clicks and ad completion to callbacks. Update
 * asks SDKManager each frame and calls SetAdState only when the answer differs from
 * preAdStateFalg. SetAdState then stores the new value, so the visuals change once per transition.
 * Clicks call the plain Action first and then the Action that takes this button, chosen by the
 * current state.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardWatchAdButton : SDKComponent{
    /// <summary>
    /// Starts false, so the SetAdState call in Awake shows the unavailable look until the first
    /// Update asks the SDK.
    /// </summary>
    public bool adStateFlag;
    public bool preAdStateFalg = true;
    public Text adStateAvailableText;
    public Text adStateNoAvailableText;
    public Image adStateImage;
	public bool showNoVailableAdDialog = true;
    public Sprite availableSprite;
    public Sprite noAvailableSprite;

    public Action availableAction;
    public Action noAvailableAction;
    public Action finishWatchAdAction;

    public Action<RewardWatchAdButton> availableActionButton;
    public Action<RewardWatchAdButton> noAvailableActionButton;
    public Action<RewardWatchAdButton> finishWatchAdActionButton;
    // Use this for initialization
    void Awake()
    {
        SetAdState();
    }

    // Update is called once per frame
    private void Update () {
        adStateFlag = SDKManager.Instance().IsRewardAdReady();
        if (preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if (adStateNoAvailableText != null)
        {
            adStateNoAvailableText.gameObject.SetActive(!adStateFlag);
        }
        if(adStateAvailableText != null)
        {
            adStateAvailableText.gameObject.SetActive(adStateFlag);
        }
        if (adStateImage != null)
        {
            if (adStateFlag)
            {
                adStateImage.sprite = availableSprite;
            }
            else
            {
                adStateImage.sprite = noAvailableSprite;
            }
            // The image is resized to the sprite just assigned, because the two sprites can have
            // different sizes.
            adStateImage.SetNativeSize();
        }
        // Recording the shown state here is what stops Update from calling SetAdState again until
        // readiness changes.
        preAdStateFalg = adStateFlag;
    }

    public void OnClickWatchVideo()
    {
        // Uses the value from the last Update rather than asking the SDK again at click time.
        if (adStateFlag)
        {
            if(availableAction != null)
            {
                availableAction();
            }
            if (availableActionButton != null)
            {
                availableActionButton(this);
            }
        }
        else
        {
            if (noAvailableAction != null)
            {
                noAvailableAction();
            }
            if (noAvailableActionButton != null)
            {
                noAvailableActionButton(this);
            }
			// The connection message comes after both unavailable callbacks have run, and only
			// while showNoVailableAdDialog is true.
			if(showNoVailableAdDialog == true)
			{
				OnClickNoAvailableVideo ();
			}
        }
        
    }

	public void OnClickNoAvailableVideo()
	{
		InfoWindowsCtrl.AddInfo(gameObject, "Please check your internet connection", string.Empty, true);
	}

    /// <summary>
    /// The SDK base class calls this when a rewarded ad finishes; it runs the finish callbacks in
    /// the same order as the click callbacks.
    /// </summary>
    public override void OnRewardAdCompleted()
    {
        if(finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
        if(finishWatchAdActionButton != null)
        {
            finishWatchAdActionButton(this);
        }
    }
}
