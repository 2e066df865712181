/*
 * Tests the truck delivery level. Level registers the Mission and SellGoodsUI prefabs and adds a
 * rule object. It builds a level with three markers for customers wanting goods 2, 5 and 7 at P(0)
 * to P(2), and a Player truck whose Box trigger is given two goods through Hit. Park sends the
 * park area into a customer's triggers and steps, and Prompt finds the sale dialog if one is open.
 * Money starts at 500, and level 2's unlock flag marks a win.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SellingTests : Scene
{
	GameObject truck, park;
	GoodTriger box;
	SellLevelMission lvl;

	/// <summary>
	/// Customers stand 20 units apart along z at x 20; for example, P(2) is (20, 0, 40).
	/// </summary>
	static Vector3 P(int i) { return new Vector3(20, 0, 20 * i); }
	static int Money { get { return Main.Sington().GetUserData().money; } }
	static bool Unlocked { get { return Main.Sington().GetNowLevelData(2).isunlcok; } }

	static T Child<T>(GameObject p, string n) where T : Component
	{
		T c = new GameObject(n).AddComponent<T>();
		c.transform.parent = p.transform;
		return c;
	}

	static void Hit(Component to, GameObject what, string msg = "OnTriggerEnter")
	{
		to.SendMessage(msg, what.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	// Truck with goods good2, good7; customers wanting goods 2, 5, 7; the prefabs the rule loads.
	void Level()
	{
		Host.RegisterPrefab("Mission", Host.Asset(() => {
			GameObject go = new GameObject("Mission");
			SellGoodMission m = go.AddComponent<SellGoodMission>();
			Animator man = Child<Animator>(go, "man");
			Child<SkinnedMeshRenderer>(man.gameObject, "skin");
			man.gameObject.SetActive(false);
			m.peopleList = new[] { man.gameObject };
			m.skins = new[] { new Texture() };
			m.flist = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
			m.happyFaceSprite = new Sprite { name = "happy" };
			m.sadFaceSprite = new Sprite { name = "sad" };
			m.peopleThink = Child<Image>(go, "think");
			m.parkTriger = Child<EasyParkTrigger>(go, "park");
			m.getTarget = Child<BoxCollider>(go, "target").transform;
			m.getTarget.localPosition = new Vector3(0, 1, 2);
			m.geteffect = Child<ParticleSystem>(go, "fx");
			return go;
		}));
		Host.RegisterPrefab("SellGoodsUI", Host.Asset(() => {
			SellGoodsUICtrl c = new GameObject("SellGoodsUI", typeof(Image)).AddComponent<SellGoodsUICtrl>();
			c.tip = Child<Image>(c.gameObject, "tip").gameObject;
			c.arrows = Child<Image>(c.gameObject, "arrows").gameObject;
			return c.gameObject;
		}));
		Make<CarParkGameRule>("Rule");
		lvl = Make<SellLevelMission>("Level");
		int[] want = { 2, 5, 7 };
		for (int i = 0; i < 3; i++)
		{
			SellMissionChanger m = Child<SellMissionChanger>(lvl.gameObject, "m");
			m.good = want[i];
			m.transform.position = P(i);
		}
		new GameObject("CarCreatPoint").transform.parent = lvl.transform;
		truck = Make<BoxCollider>("Truck").gameObject;
		truck.tag = "Player";
		park = Child<BoxCollider>(truck, "ParkArea").gameObject;
		box = Child<GoodTriger>(truck, "Box");
		// Each good is named "good", has a collider and a rigidbody, and is counted by entering
		// the Box trigger.
		foreach (string k in new[] { "good2", "good7" })
		{
			GoodItem g = Child<GoodItem>(truck, "good");
			g.key = k;
			g.gameObject.AddComponent<BoxCollider>();
			g.gameObject.AddComponent<Rigidbody>();
			Hit(box, g.gameObject);
		}
	}

	SellGoodMission Park(int i)
	{
		SellGoodMission m = lvl.list[i];
		Hit(m, park);
		Hit(m.parkTriger, park);
		Host.Step();
		return m;
	}

	static SellGoodsUICtrl Prompt() { return Object.FindObjectOfType<SellGoodsUICtrl>(); }

	[Fact]
	public void SellingRunServesCustomersInTurnAndWinsAfterTheLast()
	{
		Level();
		MissionArrow arrow = Make<MissionArrow>("Arrow");
		arrow.target = truck.transform;
		Host.Step();
		// After a step each marker has become a customer; CarCreatPoint is the fourth child. Only
		// the first customer is active, and the arrow points toward it.
		Assert.Equal(4, lvl.transform.childCount);
		Assert.Empty(lvl.GetComponentsInChildren<SellMissionChanger>());
		Assert.True(Enumerable.Range(0, 3).All(i => lvl.list[i].transform.position == P(i)));
		Assert.Equal(new[] { true, false, false }, lvl.list.Select(m => m.gameObject.activeSelf));
		Vector3 f = arrow.transform.forward;
		Assert.True(Vector3.Angle(new Vector3(f.x, 0, f.z), P(0)) < 1);

		SellGoodMission c0 = Park(0);
		SellGoodsUICtrl ui = Prompt();
		GameObject good = ui.goods;
		Assert.Equal("good2", good.GetComponent<GoodItem>().key);
		Assert.Equal(20, ui.money);
		// Selling good2 for 20 leaves the good and the money unchanged at 0.25 s. By 0.55 s the
		// good and the dialog are gone, money is 520, the face is happy and the next customer is
		// active.
		ui.OnBuy();
		Host.Run(0.25f);
		Assert.True(good != null && Money == 500);
		Host.Run(0.3f);
		Assert.True(good == null && ui == null);
		Assert.Equal(520, Money);
		Assert.Equal("happy", c0.peopleThink.sprite.name);
		Assert.True(lvl.list[1].gameObject.activeSelf);

		// The arrow shows while the truck is far from the next customer at (20, 0, 20) and hides
		// at (18, 0, 18) beside it.
		truck.transform.position = new Vector3(18, 0, 3);
		Host.Step();
		Assert.Equal(Vector3.one, arrow.transform.localScale);
		truck.transform.position = new Vector3(18, 0, 18);
		Host.Step();
		Assert.Equal(Vector3.zero, arrow.transform.localScale);

		// The truck has no good 5, so customer 1 gets a sad face and no dialog, and customer 2
		// becomes active. Selling good7 there adds 70 and wins the level.
		Assert.Equal("sad", Park(1).peopleThink.sprite.name);
		Assert.Null(Prompt());
		Assert.True(lvl.list[2].gameObject.activeSelf);

		Park(2);
		Prompt().OnBuy();
		Host.Run(0.55f);
		Assert.Equal(590, Money);
		Assert.True(Unlocked);
	}

	[Fact]
	public void LevelWonOnceAtFinishAndLostOutsideOrWithoutGoods()
	{
		Level();
		Host.Step();
		FinishTrigger fin = Make<FinishTrigger>("Finish");
		// The finish wins only once: after the flag is reset, a second hit leaves it false.
		Hit(fin, truck);
		Assert.True(Unlocked);
		Main.Sington().GetNowLevelData(2).isunlcok = false;
		Hit(fin, truck);
		Assert.False(Unlocked);

		Host.RegisterScene("L", Level);
		Host.RegisterScene("Loading", () => Make<Loading>("Loading"));
		Application.LoadLevel("L");
		Host.Run(2 / 60f);
		// Leaving the area loads Loading and then the level again within three frames.
		Hit(Make<OutSideTriger>("Out"), truck);
		Host.Run(3 / 60f);
		Assert.Equal(new[] { "L", "Loading", "L" }, Host.LoadedLevels);

		// Losing a good restarts the level after more than 3.9 s and by 4.1 s, again through
		// Loading.
		Hit(box, box.goods[0], "OnTriggerExit");
		Object.Destroy(box.goods[0]);
		Host.Run(3.9f);
		Assert.Equal(3, Host.LoadedLevels.Count);
		Host.Run(0.2f);
		Host.Run(2 / 60f);
		Assert.Equal(new[] { "L", "Loading", "L", "Loading", "L" }, Host.LoadedLevels);
	}

	[Fact]
	public void GoodTrigerCountsOnlyObjectsNamedGood()
	{
		Level();
		// An object not named "good" is ignored even with a matching key. With the real good2
		// gone, customer 0 turns sad without a dialog.
		GoodItem fake = Make<GoodItem>("crate");
		fake.key = "good2";
		fake.gameObject.AddComponent<BoxCollider>();
		Hit(box, fake.gameObject);
		Hit(box, box.goods[0], "OnTriggerExit");
		Host.Step();
		Assert.Equal("sad", Park(0).peopleThink.sprite.name);
		Assert.Null(Prompt());
	}

	[Fact]
	public void PromptStaysIfGoodReturnsWithin2sElseParkFlowRunsAgain()
	{
		Level();
		Host.Step();
		SellGoodMission c0 = Park(0);
		SellGoodsUICtrl ui = Prompt();
		GameObject good = ui.goods;
		// A good that leaves and returns within 1.8 s keeps the dialog open. Out for 2.1 s, the
		// dialog closes, the good is destroyed, the customer turns sad and the next one is active.
		Hit(box, good, "OnTriggerExit");
		Host.Run(1.8f);
		Hit(box, good);
		Host.Run(1f);
		Assert.True(ui != null);
		Hit(box, good, "OnTriggerExit");
		Host.Run(2.1f);
		Assert.True(ui == null && good == null);
		Assert.Equal("sad", c0.peopleThink.sprite.name);
		Assert.True(lvl.list[1].gameObject.activeSelf);
	}
}
