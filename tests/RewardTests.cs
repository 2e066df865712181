/*
 * Tests reward-ad and dialog UI against SDKManager's rewardAdReady flag, which Ready switches
 * between steps. Dialog registers a "Dialog" prefab with every InfoWindowsCtrl field filled in and
 * creates the FWindow root, under which an opened dialog is looked up. Shown turns the visibility
 * of six buttons into a 0/1 string in the order ok, yes, no, buy, watch, close, judged by whether
 * each localScale is exactly one. Target records the methods a dialog calls back by name, one
 * letter per call.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : Scene
{
	/// <summary>
	/// A dialog reaches Yes, No and Two through their names, as in the "Two" argument to AddInfo,
	/// so renaming them breaks what the tests expect.
	/// </summary>
	public class Target : MonoBehaviour
	{
		public string got = "";
		void Yes() { got += "Y"; }
		void No() { got += "N"; }
		void Two() { got += "2"; }
	}

	static void Ready(bool on) { SDKManager.Instance().rewardAdReady = on; }

	static GameObject Child(GameObject p, string n)
	{
		var g = new GameObject(n);
		g.transform.parent = p.transform;
		return g;
	}

	static void Dialog()
	{
		Host.RegisterPrefab("Dialog", Host.Asset(() =>
		{
			var d = new GameObject("Dialog", typeof(RectTransform));
			var c = d.AddComponent<InfoWindowsCtrl>();
			c.info = Child(d, "info").AddComponent<Text>();
			c.price = Child(d, "price").AddComponent<Text>();
			c.ok = Child(d, "ok");
			c.yes = Child(d, "yes");
			c.no = Child(d, "no");
			c.Buy = Child(d, "buy");
			c.close = Child(d, "close");
			c.watchADs = Child(d, "watch");
			c.watchADs.AddComponent<Image>();
			c.watchADsToUnlock = c.watchADs.AddComponent<RewardWatchAdButton>();
			return d;
		}));
		new GameObject("FWindow");
	}

	/// <summary>
	/// Scale stands in for visibility here: any scale other than exactly one, zero included, counts
	/// as hidden.
	/// </summary>
	static string Shown(InfoWindowsCtrl d)
	{
		return string.Concat(new[] { d.ok, d.yes, d.no, d.Buy, d.watchADs, d.close }
			.Select(g => g.transform.localScale == Vector3.one ? "1" : "0"));
	}

	/// <summary>
	/// Unity delays Awake and OnEnable on an inactive object until it is switched on, so the
	/// button's start-up code sees all of these fields already set.
	/// </summary>
	static RewardWatchAdButton AdButton()
	{
		var go = new GameObject("ad");
		go.SetActive(false);
		var b = go.AddComponent<RewardWatchAdButton>();
		b.adStateAvailableText = Make<Text>("on");
		b.adStateNoAvailableText = Make<Text>("off");
		b.adStateImage = Make<Image>();
		b.availableSprite = new Sprite();
		b.noAvailableSprite = new Sprite();
		go.SetActive(true);
		return b;
	}

	[Fact]
	public void AdButtonsFollowReadinessAndDialogWatchAdUnlocks()
	{
		Dialog();
		var deal = Make<ButtonVideoLoadDeal>();
		var skip = Make<SkipLevelButton>();
		var b = AdButton();
		string log = "";
		b.availableAction = () => log += "a";
		b.availableActionButton = x => log += "A";
		b.noAvailableAction = () => log += "n";
		b.noAvailableActionButton = x => log += "N";
		Host.Step();
		// With no ad ready, the deal and skip buttons are shrunk to zero and the ad button shows
		// its no-ad text and sprite. A click runs both no-ad callbacks in order and opens a
		// connection tip that shows only OK.
		Assert.Equal(Vector3.zero, deal.transform.localScale);
		Assert.Equal(Vector3.zero, skip.transform.localScale);
		Assert.True(b.adStateNoAvailableText.gameObject.activeSelf);
		Assert.False(b.adStateAvailableText.gameObject.activeSelf);
		Assert.Same(b.noAvailableSprite, b.adStateImage.sprite);
		b.OnClickWatchVideo();
		Assert.Equal("nN", log);
		var tip = GameObject.Find("FWindow").transform.GetChild(0).GetComponent<InfoWindowsCtrl>();
		Assert.Equal("Please check your internet connection", tip.info.text);
		Assert.Equal("100000", Shown(tip));

		// One step after an ad becomes ready the states flip, and a click adds the two available
		// callbacks, giving "nNaA".
		Ready(true);
		Host.Step();
		Assert.Equal(Vector3.one, deal.transform.localScale);
		Assert.Equal(Vector3.one, skip.transform.localScale);
		Assert.True(b.adStateAvailableText.gameObject.activeSelf);
		Assert.Same(b.availableSprite, b.adStateImage.sprite);
		b.OnClickWatchVideo();
		Assert.Equal("nNaA", log);

		var t = Make<Target>();
		// The unlock dialog's own watch-ad button calls Two on the target once, and the dialog is
		// destroyed within a step.
		var d = InfoWindowsCtrl.AddInfo(t.gameObject, "unlock", "", false, "", true, 0, "Two", true);
		Host.Step();
		d.watchADsToUnlock.OnClickWatchVideo();
		Host.Step();
		Assert.Equal("2", t.got);
		Assert.True(d == null);

		var s = Make<NewSDKShow>();
		s.showMoreGame();
		s.showRateHandle();
		Assert.Contains(Host.Logs, l => l.StartsWith("MoreGameButton"));
		Assert.Contains(Host.Logs, l => l.StartsWith("RatemeButton"));
	}

	[Fact]
	public void SkipLevelAdUnlocksNextLevelAndReloadsThroughLoading()
	{
		// Clicking skip with an ad ready unlocks level 2 and makes it current. It also restores
		// time scale 1 from 0.5 and stops all sound. Loading and then scene1 are loaded within
		// three frames.
		SkipLevelButton skip = null;
		Host.RegisterScene("scene1", () => skip = Make<SkipLevelButton>());
		Host.RegisterScene("Loading", () => Make<Loading>());
		Application.LoadLevel("scene1");
		Host.Step();
		Ready(true);
		TimeManager.scale = 0.5f;
		MasterAudio.PlaySound("Slow");
		skip.OnClick();
		Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
		Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(MasterAudio.Playing);
		Host.Run(3 / 60f);
		Assert.Equal(new[] { "scene1", "Loading", "scene1" }, Host.LoadedLevels);
	}

	[Fact]
	public void WatchAdNoWaitSwapsButtonsAndRewardsOncePerAd()
	{
		var w = Make<WatchADsGetRewardNoWait>();
		w.watchAdButton = Make<Button>("watch");
		w.noAdButton = Make<Button>("none");
		int n = 0;
		w.OnReward.AddListener(() => n++);
		// The buttons start in their no-ad state. A click together with the completion callback
		// gives a single reward and hides the watch button, which is back within 0.6 s; a later
		// click alone raises the count to 2.
		Host.Step();
		Assert.False(w.watchAdButton.gameObject.activeSelf);
		Assert.True(w.noAdButton.gameObject.activeSelf);
		Ready(true);
		Host.Step();
		Assert.True(w.watchAdButton.gameObject.activeSelf);
		Assert.False(w.noAdButton.gameObject.activeSelf);
		w.watchAdButton.onClick.Invoke();
		w.OnRewardAdCompleted();
		Assert.Equal(1, n);
		Assert.False(w.watchAdButton.gameObject.activeSelf);
		Host.Run(0.6f);
		Assert.True(w.watchAdButton.gameObject.activeSelf);
		w.watchAdButton.onClick.Invoke();
		Assert.Equal(2, n);
	}

	[Fact]
	public void AddInfoLayoutsAnswersAndReplacement()
	{
		Dialog();
		var t = Make<Target>().gameObject;
		// A dialog with yes and no labels shows those two buttons. Answering calls Yes or No on
		// the target. With no "No" label, OnNo calls nothing and logs no error, so three dialogs
		// leave "YN".
		var d = InfoWindowsCtrl.AddInfo(t, "q", "Yes", false, "No");
		Assert.Equal("011000", Shown(d));
		d.OnYes();
		InfoWindowsCtrl.AddInfo(t, "q", "Yes", false, "No").OnNo();
		InfoWindowsCtrl.AddInfo(t, "q", "Yes").OnNo();
		Host.Step();
		Assert.Equal("YN", t.GetComponent<Target>().got);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error"));
		// The tip flag shows only OK; a buy with price 5 shows buy, watch and close; an unlock
		// shows watch and close. After a step only the last dialog remains under FWindow, so each
		// new one replaces the previous one.
		Assert.Equal("100000", Shown(InfoWindowsCtrl.AddInfo(t, "tip", "", true)));
		Assert.Equal("000111", Shown(InfoWindowsCtrl.AddInfo(t, "buy", "", false, "", true, 5)));
		var last = InfoWindowsCtrl.AddInfo(t, "unlock", "", false, "", true, 0, "Two", true);
		Assert.Equal("000011", Shown(last));
		Host.Step();
		Assert.Equal(1, GameObject.Find("FWindow").transform.childCount);
		Assert.False(last == null);
	}

	[Fact]
	public void CoinRewardWithAnimAddsMoneyCountsUpAndHides()
	{
		var r = Make<RewardResponses>("panel");
		// Money is 500 before this, so the plain reward of 50 gives 550.
		r.CoinReward(50);
		Assert.Equal(550, Main.Sington().GetUserData().money);
		r.DesiredMoney = Make<Text>();
		r.DesiredMoney.text = "100";
		r.TargetText = Make<Text>();
		r.TargetText.text = "20";
		r.TargetText1 = Make<Text>();
		r.TargetText1.text = "0";
		r.FlyText = Make<Text>();
		r.MoneyImage = Make<UITween>("money").gameObject;
		Host.Step();
		TimeManager.scale = 0.5f;
		// A multiplier of 1 on the desired 100 adds 100 at once (650) and shows "+100". By 0.8 s
		// the money image is hidden and time runs at 1; 0.3 s later the counters read 120 and 200,
		// the panel is hidden and the earlier scale of 0.5 is back.
		r.CoinRewardWithAnim(1);
		Assert.Equal(650, Main.Sington().GetUserData().money);
		Assert.Equal("+100", r.FlyText.text);
		Assert.Contains("GetReward", MasterAudio.Playing);
		Host.Run(0.8f);
		Assert.False(r.MoneyImage.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(r.gameObject.activeSelf);
		Host.Run(0.3f);
		Assert.Equal("120", r.TargetText.text);
		Assert.Equal("200", r.TargetText1.text);
		Assert.False(r.gameObject.activeSelf);
		Assert.Equal(0.5f, Time.timeScale);

		// A desired amount that is not a number throws FormatException before any money is added.
		r.DesiredMoney.text = "abc";
		Assert.Throws<FormatException>(() => r.CoinRewardWithAnim(1));
		Assert.Equal(650, Main.Sington().GetUserData().money);
	}

	[Fact]
	public void AdStateThatFlipsIsShownOncePerFlip()
	{
		// The state is applied only when it changes: a cleared sprite stays cleared while
		// readiness holds, and each flip sets the matching sprite again.
		var b = AdButton();
		var img = b.adStateImage;
		Assert.Same(b.noAvailableSprite, img.sprite);
		img.sprite = null;
		Host.Step();
		Assert.True(img.sprite == null);
		Ready(true);
		Host.Step();
		Assert.Same(b.availableSprite, img.sprite);
		img.sprite = null;
		Host.Step();
		Assert.True(img.sprite == null);
		Ready(false);
		Host.Step();
		Assert.Same(b.noAvailableSprite, img.sprite);
	}
}
