/*
 * Builds a modal dialog from the Dialog prefab in Resources, places it under the object named
 * FWindow and keeps at most one open through a static reference. Button choices go back by method
 * name through SendMessage on the caller's target object, and then the dialog destroys itself.
 * Which buttons appear is chosen by scaling each one to one or to zero rather than deactivating
 * it. On the watch-ad path, Start hooks the reward button: a click asks SDKManager for a rewarded
 * ad, and a finished ad sends the second yes message.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl : MonoBehaviour
{
    /// <summary>
    /// Holds the latest dialog opened by AddInfo. Once that dialog is destroyed, Unity's overloaded
    /// null check treats it as null, so ClearInfo skips it.
    /// </summary>
    static InfoWindowsCtrl sington;

    public Text info;
    public Transform body;

    public GameObject messTarget;
    public string messFunction;
    public string messFunction2;

    public string noFunction;

    public GameObject ok;
    public GameObject yes;
    public GameObject no;
    public GameObject Buy;
    public GameObject watchADs;
    public GameObject close;

    public Text price;
    public RewardWatchAdButton watchADsToUnlock;

    public Sprite WatchADUnlockLevelSprite;

    void Start()
    {
        if (watchADsToUnlock != null)
        {
            // A finished ad unlocks through messFunction2, not messFunction.
            watchADsToUnlock.finishWatchAdAction = SuccessFullyUnlock;
            watchADsToUnlock.availableActionButton = OnClickWatchVideo;
        }
    }

    void OnClickWatchVideo(RewardWatchAdButton target)
    {
        SDKManager.Instance().WatchRewardAd(target);
    }

    void SuccessFullyUnlock()
    {
        messTarget.SendMessage(messFunction2);
        Destroy(gameObject);
    }

    public void OnYes()
    {
        messTarget.SendMessage(messFunction);
        Destroy(gameObject);
    }
    public void OnNo()
    {
        // Without a no method name, the dialog just closes.
        if (noFunction != string.Empty)
        {
            messTarget.SendMessage(noFunction);
        }
        Destroy(gameObject);
    }

    public static InfoWindowsCtrl AddInfo(GameObject target, string info, string yesFunction = "", bool isTip = false, 
        string nofunction = "", bool canWatchADs = false, float price = 0, string yesFunction2 = "", bool isUnlockLevel = false)
    {
        // Destroys any dialog still open, so a new call replaces it.
        ClearInfo();
        sington = (Instantiate(Resources.Load("Dialog")) as GameObject).GetComponent<InfoWindowsCtrl>();
        // The dialog is parented through transform.parent, so its scale and position are reset
        // right after to fit the new parent.
        sington.transform.parent = GameObject.Find("FWindow").transform;
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.info.text = info;
        sington.messTarget = target;
        sington.messFunction = yesFunction;
        sington.messFunction2 = yesFunction2;
        sington.noFunction = nofunction;
        sington.price.text = price.ToString();
        // There are four layouts: a tip shows only ok, a plain question shows yes and no, an ad
        // offer shows Buy, watch ad and close, and a level unlock shows watch ad and close.
        if (!canWatchADs)
        {
            if (isTip)
            {
                sington.ok.transform.localScale = new Vector3(1, 1, 1);
                sington.yes.transform.localScale = new Vector3(0, 0, 0);
                sington.no.transform.localScale = new Vector3(0, 0, 0);
                sington.Buy.transform.localScale = new Vector3(0, 0, 0);
                sington.watchADs.transform.localScale = new Vector3(0, 0, 0);
                sington.close.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                sington.ok.transform.localScale = new Vector3(0, 0, 0);
                sington.yes.transform.localScale = new Vector3(1, 1, 1);
                sington.no.transform.localScale = new Vector3(1, 1, 1);
                sington.Buy.transform.localScale = new Vector3(0, 0, 0);
                sington.watchADs.transform.localScale = new Vector3(0, 0, 0);
                sington.close.transform.localScale = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (!isUnlockLevel)
            {
                sington.ok.transform.localScale = new Vector3(0, 0, 0);
                sington.yes.transform.localScale = new Vector3(0, 0, 0);
                sington.no.transform.localScale = new Vector3(0, 0, 0);
                sington.Buy.transform.localScale = new Vector3(1, 1, 1);
                sington.watchADs.transform.localScale = new Vector3(1, 1, 1);
                sington.close.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                sington.ok.transform.localScale = new Vector3(0, 0, 0);
                sington.yes.transform.localScale = new Vector3(0, 0, 0);
                sington.no.transform.localScale = new Vector3(0, 0, 0);
                sington.Buy.transform.localScale = new Vector3(0, 0, 0);
                sington.watchADs.transform.localScale = new Vector3(1, 1, 1);
                sington.watchADs.GetComponent<Image>().sprite = sington.WatchADUnlockLevelSprite;
                sington.watchADs.GetComponent<Image>().SetNativeSize();
                // Moves the watch ad button 105 units left. Each call works on a fresh instance,
                // so the shift does not build up.
                sington.watchADs.transform.localPosition = new Vector3(sington.watchADs.transform.localPosition.x - 105, sington.watchADs.transform.localPosition.y, sington.watchADs.transform.localPosition.z);
                sington.close.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        

        
        return sington;
    }

    public static void ClearInfo()
    {
        if (sington != null)
        {
            sington.DestroyInfo();
        }
    }
    
    public void DestroyInfo()
    {
		Destroy(gameObject);
	}
}
