using UnityEngine;
using GameDataEditor;

/// <summary>
/// The level's rule: sells the customer's good when the truck parks, pays for it, and ends the
/// level. Won or lost happens once, and neither after the other: the truck is empty once the last
/// good is sold, which would otherwise lose a level just won.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
	public static CarParkGameRule single;
	public GoodTriger goodTriger;
	public bool isWin;
	public bool isLose;

	void Awake()
	{
		single = this;
	}

	void Start()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
		NotificationCenter.DefaultCenter.AddObserver(this, "SellOK");
		NotificationCenter.DefaultCenter.AddObserver(this, "DetectMoney");
		NotificationCenter.DefaultCenter.AddObserver(this, "GoodsOver");
		NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
	}

	/// <summary>
	/// The sender is the customer. With the good it asks for in the truck, a purchase prompt comes
	/// up at the good's price; without it, the customer leaves unhappy.
	/// </summary>
	void ParkComplete(NotificationCenter.Notification note)
	{
		SellGoodMission mission = note.sender as SellGoodMission;
		if (goodTriger == null)
		{
			goodTriger = FindObjectOfType<GoodTriger>();
		}
		GameObject goods = goodTriger.FingNeedGoods(mission.goodName);
		if (goods == null)
		{
			mission.SetNoGetGood();
			return;
		}
		GDEGoodInfoData goodInfo;
		DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), mission.goodName, out goodInfo);

		GameObject ui = (GameObject)Instantiate(Resources.Load("SellGoodsUI"));
		SellGoodsUICtrl ctrl = ui.GetComponent<SellGoodsUICtrl>();
		ctrl.goodTriger = goodTriger;
		ctrl.goods = goods;
		ctrl.mission = mission;
		ctrl.money = goodInfo.money;
	}

	/// <summary>
	/// The sender is the purchase prompt; it is closed here, or it would post "ParkComplete" again
	/// once its sold good leaves the truck's list.
	/// </summary>
	void SellOK(NotificationCenter.Notification note)
	{
		SellGoodsUICtrl ctrl = note.sender as SellGoodsUICtrl;
		Main.Sington().GetUserData().money += ctrl.money;
		Destroy(ctrl.gameObject);
		SellLevelMission.single.ChangeNextMission();
	}

	void DetectMoney(NotificationCenter.Notification note)
	{
		Win();
	}

	public void OnFinishTrigger()
	{
		Win();
	}

	void GoodsOver(NotificationCenter.Notification note)
	{
		Lose();
	}

	void OutSide(NotificationCenter.Notification note)
	{
		Lose();
	}

	void Win()
	{
		if (isWin || isLose)
		{
			return;
		}
		isWin = true;
		var nextLevel = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1);
		if (nextLevel != null)
		{
			nextLevel.isunlcok = true;
		}
	}

	/// <summary>
	/// Reloads the level the way SkipLevelButton does: normal time, no sound left over.
	/// </summary>
	void Lose()
	{
		if (isWin || isLose)
		{
			return;
		}
		isLose = true;
		MasterAudio.StopEverything();
		TimeManager.scale = 1;
		Loading.LoadScene(Application.loadedLevelName, "Loading");
	}
}
