/*
 * Checks the game data records reached through Main.Sington(). A value set on one record is read
 * back by a fresh TryGetCustom. Reset_ methods restore one field from the data file and ResetAll
 * restores all of them, while list edits are kept only after the matching Set_ call. The other
 * tests drive the GarageUnlockCheck badges from user money and the shown car's state. They also
 * check panels that show the level, next-level unlock, sell state and driver details.
 */
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataGarageTests : Scene
{
	/// <summary>
	/// Gives null for a missing key, as the car9 check below shows.
	/// </summary>
	static GDECarData Car(string key)
	{
		GDECarData c;
		Main.Sington().GetGameDate().TryGetCustom(key, out c);
		return c;
	}

	/// <summary>
	/// Lists are compared by price alone; car1's paint list, for example, reads {0, 100, 300}.
	/// </summary>
	static int[] Prices(List<GDEItemData> items) { return items.Select(i => i.money).ToArray(); }

	static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

	[Fact]
	public void GameData_ReadsFileSavesAndResets()
	{
		Garage garage = Make<Garage>();
		GDECarData car = garage.GetNowCar();
		Assert.Equal(0, car.money);
		Assert.Equal(new[] { 0, 100, 300 }, Prices(car.paint_list));
		Assert.Equal(new[] { 0, 200 }, Prices(car.wheel_list));
		Assert.True(car.nowpaint.isunlcok);
		// A new money value shows through garage.GetNowCar() at once, and Reset_money brings back
		// the file value 0 for both.
		car.money = 250;
		Assert.Equal(250, garage.GetNowCar().money);
		car.Reset_money();
		Assert.Equal(0, car.money);
		Assert.Equal(0, garage.GetNowCar().money);
		// Removing from the list is kept only after Set_paint_list, after which the garage reads
		// {100, 300}. ResetAll brings back all three entries.
		car.paint_list.RemoveAt(0);
		car.Set_paint_list();
		Assert.Equal(new[] { 100, 300 }, Prices(garage.GetNowCar().paint_list));
		car.ResetAll();
		Assert.Equal(new[] { 0, 100, 300 }, Prices(car.paint_list));
		Assert.Equal(new[] { 0, 100, 300 }, Prices(garage.GetNowCar().paint_list));

		var data = Main.Sington().GetGameDate();
		GDEGoodInfoData good;
		Assert.True(data.TryGetCustom("good3", out good));
		Assert.Equal(30, good.money);
		good.money = 5;
		data.TryGetCustom("good3", out good);
		Assert.Equal(5, good.money);
		good.Reset_money();
		data.TryGetCustom("good3", out good);
		Assert.Equal(30, good.money);

		GDECarData none;
		Assert.False(data.TryGetCustom("car9", out none));
		Assert.Null(none);
	}

	/// <summary>
	/// Badges sets these fields and the later helpers read them, so each badge test calls Badges
	/// first.
	/// </summary>
	GarageUnlockCheck check;
	GameObject paint, tyre, upgrade;

	/// <summary>
	/// A garage showing car carIndex and a check with one object per badge; the asserts read each
	/// object's activeSelf.
	/// </summary>
	void Badges(int carIndex)
	{
		Garage garage = Make<Garage>("Garage");
		garage.index = carIndex;
		check = Make<GarageUnlockCheck>("Check");
		check.targetGarage = garage;
		check.paintUnlockAvailable = paint = new GameObject("Paint");
		check.tyreUnlockAvailable = tyre = new GameObject("Tyre");
		check.upgradeAvailable = upgrade = new GameObject("Upgrade");
	}

	void AssertBadges(bool p, bool t, bool u)
	{
		Assert.Equal(new[] { p, t, u }, new[] { paint.activeSelf, tyre.activeSelf, upgrade.activeSelf });
	}

	void Money(int money)
	{
		User.money = money;
		// Runs 0.05 s past one refresh interval, so the check has seen the new money before the
		// badges are read.
		Host.Run(check.freshInterval + 0.05f);
	}

	[Fact]
	public void GarageBadges_FollowMoneyForShownCar()
	{
		Badges(0);
		Host.Step();
		AssertBadges(true, true, true);
		Money(50);
		AssertBadges(false, false, false);
	}

	[Fact]
	public void GarageBadges_NeedPriceUnlockedCarAndLevelUnder5()
	{
		Badges(0);
		// With paints at 0, 100, 300 and wheels at 0, 200, money 150 is expected to show only the
		// paint badge. 200 adds the tyre badge, and the upgrade badge needs 400 here.
		Money(150);
		AssertBadges(true, false, false);
		Money(200);
		AssertBadges(true, true, false);
		Money(400);
		AssertBadges(true, true, true);
		GDECarData car = Car("car1");
		// Level 5 is expected to hide only the upgrade badge, and a locked car to hide all three
		// whatever the money.
		car.nowLevel = 5;
		Money(1000);
		AssertBadges(true, true, false);
		car.isunlcok = false;
		Money(1001);
		AssertBadges(false, false, false);
	}

	[Fact]
	public void GarageBadges_RefreshEveryIntervalUntilNegative()
	{
		Badges(0);
		// The first check sets the badges by 0.05 s. The drop to 50 is still unseen 0.1 s later
		// and shows after a further 0.15 s.
		Host.Step(0.05f);
		AssertBadges(true, true, true);
		User.money = 50;
		Host.Step(0.1f);
		AssertBadges(true, true, true);
		Host.Step(0.15f);
		AssertBadges(false, false, false);
		// A negative freshLeftTime is expected to stop refreshing, so a full second with money 500
		// leaves the badges off.
		check.freshLeftTime = -1;
		User.money = 500;
		Host.Run(1);
		AssertBadges(false, false, false);
	}

	/// <summary>
	/// Adds T to go, or to a new object named ui when go is null.
	/// </summary>
	static T UI<T>(GameObject go = null) where T : Component
	{
		return (go ?? new GameObject("ui")).AddComponent<T>();
	}

	[Fact]
	public void Panels_ShowLevelUnlockAndDriver()
	{
		Text level1 = UI<Text>();
		// Shows the prefix followed by a two-digit level, so level 1 reads "Level 01" and level 7
		// reads "Level 07".
		UI<LevelText>(level1.gameObject).ftx = "Level ";
		GameObject next = UI<NextLevelIsUnlock>().gameObject;
		GameObject sell = new GameObject("Sell");
		sell.SetActive(false);
		UI<TopToSell>().obj = sell;
		Host.Step();
		Assert.Equal("Level 01", level1.text);
		Assert.True(next.activeSelf);
		Assert.True(sell.activeSelf);

		// Once level 2 is unlocked, a NextLevelIsUnlock made afterwards is expected to hide its
		// object.
		Main.Sington().GetNowLevelData(2).isunlcok = true;
		next = UI<NextLevelIsUnlock>().gameObject;
		Host.Step();
		Assert.False(next.activeSelf);

		// At level 7 the sell object is expected to stay hidden, though at level 1 it was shown.
		User.nowlevel = 7;
		Text level7 = UI<Text>();
		UI<LevelText>(level7.gameObject).ftx = "Level ";
		sell = new GameObject("Sell7");
		sell.SetActive(false);
		UI<TopToSell>().obj = sell;
		Host.Step();
		Assert.Equal("Level 07", level7.text);
		Assert.False(sell.activeSelf);

		Garage garage = Make<Garage>();
		garage.index = 1;
		PlayerInfoWindows info = Make<PlayerInfoWindows>();
		info.head = UI<Image>();
		info.playerName = UI<Text>();
		info.comeFrom = UI<Text>();
		info.age = UI<Text>();
		InGamePlayerIdu idu = Make<InGamePlayerIdu>();
		idu.headImage = UI<Image>();
		idu.name1 = UI<Text>();
		idu.name2 = UI<Text>();
		idu.otherInfo = UI<Text>();
		garage.playerInfo = info;
		garage.inGamePlayer = idu;
		Host.Step();
		// Car index 1 is expected to give driver sprite driver2 and the same name, origin and age
		// in both panels. The info window pads its age with two spaces, while the in-game text has
		// none.
		Assert.Equal(new[] { "Name:Lucy", "From:Ohio", "Age:  28" }, new[] { info.playerName.text, info.comeFrom.text, info.age.text });
		Assert.Equal(new[] { "Lucy", "Lucy", "Age:28\nFrom:Ohio" }, new[] { idu.name1.text, idu.name2.text, idu.otherInfo.text });
		Assert.Equal("driver2", info.head.sprite.name);
		Assert.Equal("driver2", idu.headImage.sprite.name);
	}

	[Fact]
	public void CarData_EachFieldKindSetIsReadByFreshRecord()
	{
		// Sets each field kind on one record: bool, int, float, string, a record reference and a
		// list. It then reads them from a record fetched fresh by key.
		GDECarData car = Car("car1");
		car.isunlcok = false;
		car.age = 40;
		car.speed = 80.5f;
		car.playerName = "Max";
		// nowpaint takes the third paint, priced 300, and the fresh record is expected to report
		// that price.
		car.nowpaint = car.paint_list[2];
		car.wheel_list.RemoveAt(1);
		car.Set_wheel_list();
		GDECarData fresh = Car("car1");
		Assert.False(fresh.isunlcok);
		Assert.Equal(40, fresh.age);
		Assert.Equal(80.5f, fresh.speed);
		Assert.Equal("Max", fresh.playerName);
		Assert.Equal(300, fresh.nowpaint.money);
		Assert.Equal(new[] { 0 }, Prices(fresh.wheel_list));
	}

	[Fact]
	public void CarData_ResetOfOneFieldRestoresItAlone()
	{
		GDECarData car = Car("car1");
		car.age = 40;
		car.speed = 80.5f;
		car.paint_list.RemoveAt(0);
		car.Set_paint_list();
		// Reset_age brings back the file age 35 but leaves the speed and the shortened paint list.
		// Reset_paint_list later restores the list and still leaves the speed.
		car.Reset_age();
		Assert.Equal(35, car.age);
		GDECarData fresh = Car("car1");
		Assert.Equal(35, fresh.age);
		Assert.Equal(80.5f, fresh.speed);
		Assert.Equal(2, fresh.paint_list.Count);
		car.Reset_paint_list();
		fresh = Car("car1");
		Assert.Equal(new[] { 0, 100, 300 }, Prices(fresh.paint_list));
		Assert.Equal(80.5f, fresh.speed);
	}
}
