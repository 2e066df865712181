/*
 * Polls the garage's current car and the player's money, and turns on three indicator objects when
 * a paint, a tyre or an upgrade can be bought now. Update counts freshLeftTime down and calls
 * FreshState when it reaches zero. FreshState resets the timer, so with freshInterval 0.2 and
 * frames of 0.05 seconds a refresh happens every fourth frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class GarageUnlockCheck : MonoBehaviour {

	public Garage targetGarage;
	public float freshInterval = 0.2f;
	public float freshLeftTime;

	public GameObject paintUnlockAvailable;
	public GameObject tyreUnlockAvailable;
	public GameObject upgradeAvailable;

	public GDEUserDataData userData;
	public GDECarData preCarData;
	public int preCoinCount = -1;
	public void FreshState()
	{
		freshLeftTime = freshInterval;
		userData = Main.Sington().GetUserData ();
		preCarData = targetGarage.GetNowCar ();
		preCoinCount = userData.money;
		// Each indicator also needs the car to be unlocked, whatever the money is.
		paintUnlockAvailable.SetActive (CheckItemUnlock (preCarData.paint_list, preCoinCount) && preCarData.isunlcok);
		tyreUnlockAvailable.SetActive (CheckItemUnlock (preCarData.wheel_list, preCoinCount)&& preCarData.isunlcok);
		upgradeAvailable.SetActive (CheckUpgrade(preCarData, preCoinCount)&& preCarData.isunlcok);
	}
	public bool CheckUpgrade(GDECarData targetCar, int coinCount)
	{
		bool result = false;
		// Level 5 counts as the top level, so a car there never shows the upgrade indicator.
		if(targetCar.nowLevel != 5)
		{
			if(coinCount >= targetCar.upDateMoney)
			{
				result = true;
			}
		}
		return result;
	}
	/// <summary>
	/// Returns true if any locked item costs no more than coinCount; an empty list gives false.
	/// </summary>
	bool CheckItemUnlock(List<GDEItemData> itemList, int coinCount)
	{
		bool result = false;
		for(int i = 0; i < itemList.Count; ++i)
		{
            if (!itemList[i].isunlcok)
            {
                if (coinCount >= itemList[i].money)
                {
                    result = true;
                }
            }
		}
		return result;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A freshLeftTime of 0 passes this check, so the very first frame already triggers a
		// refresh.
		if(freshLeftTime >= 0)
		{
			freshLeftTime -= Time.deltaTime;
			if(freshLeftTime <= 0)
			{
				FreshState();
			}
		}
	}
}
