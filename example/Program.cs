// The start: plays the host's part for one selling level. Unity would load the scene file and its prefabs
// and send physics' messages; here the objects are built in code, the game's own components put on them,
// and the truck's arrivals sent as triggers. Every job of the game is done by the scripts in src/.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Names matter here: EasyParkTrigger reacts only to a collider whose object is named "ParkArea".
/// </summary>
static class Program
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// The customer prefab that SellLevelMission loads as "Mission".
	static GameObject MissionPrefab()
	{
		GameObject mission = new GameObject("Mission");
		SellGoodMission sell = mission.AddComponent<SellGoodMission>();
		GameObject person = Child(mission, "People");
		person.AddComponent<Animator>();
		Child(person, "Body").AddComponent<SkinnedMeshRenderer>();
		person.SetActive(false);
		sell.peopleList = new[] { person };
		sell.skins = new[] { new Texture() };
		// These are ten sprites named good1 to good10, the same form as the GoodItem keys the
		// truck carries below.
		sell.flist = Enumerable.Range(1, 10).Select(i => new Sprite { name = "good" + i }).ToArray();
		// The loop in Main tells a served customer from a refused one by comparing
		// peopleThink.sprite with happyFaceSprite.
		sell.happyFaceSprite = new Sprite { name = "happy" };
		sell.sadFaceSprite = new Sprite { name = "sad" };
		sell.peopleThink = Child(mission, "Think").AddComponent<Image>();
		sell.parkTriger = Child(mission, "ParkTrigger").AddComponent<EasyParkTrigger>();
		sell.getTarget = Child(mission, "GetTarget").transform;
		sell.geteffect = Child(mission, "Effect").AddComponent<ParticleSystem>();
		return mission;
	}

	// The purchase prompt that CarParkGameRule loads as "SellGoodsUI".
	static GameObject PromptPrefab()
	{
		GameObject prompt = new GameObject("SellGoodsUI");
		prompt.AddComponent<Image>();
		SellGoodsUICtrl ctrl = prompt.AddComponent<SellGoodsUICtrl>();
		ctrl.tip = Child(prompt, "Tip");
		ctrl.arrows = Child(prompt, "Arrows");
		return prompt;
	}

	static void Main()
	{
		Host.Reset();
		// CarParkGameRule.ParkComplete creates the prompt with Resources.Load("SellGoodsUI"), so
		// the registered name must match that load.
		Host.RegisterPrefab("Mission", Host.Asset(MissionPrefab));
		Host.RegisterPrefab("SellGoodsUI", Host.Asset(PromptPrefab));
		GameObject stuntText = Host.Asset(() => new GameObject("StuntText", typeof(RectTransform)).AddComponent<Text>().gameObject);

		new GameObject("Rule").AddComponent<CarParkGameRule>();
		new GameObject("Stunts").AddComponent<StuntDetector>();
		new GameObject("StuntPanel", typeof(RectTransform)).AddComponent<StuntInfoShow>().simpleText = stuntText;
		GameObject level = new GameObject("Level");
		// These are the good numbers of the three customers' markers. The truck below carries
		// good2 and good7, so only the middle marker's number has no matching cargo.
		int[] wants = { 2, 5, 7 };
		for (int i = 0; i < wants.Length; i++)
		{
			GameObject marker = Child(level, "Marker" + i);
			marker.transform.position = new Vector3(0, 0, 100 * (i + 1));
			marker.AddComponent<SellMissionChanger>().good = wants[i];
		}
		Child(level, "CarCreatPoint");
		level.AddComponent<SellLevelMission>();

		GameObject truck = new GameObject("Truck");
		truck.tag = "Player";
		truck.AddComponent<Rigidbody>();
		Collider body = truck.AddComponent<BoxCollider>();
		// Parking sends this child's collider, and its name must stay "ParkArea" for
		// EasyParkTrigger to set parkOk.
		Collider parkArea = Child(truck, "ParkArea").AddComponent<BoxCollider>();
		GoodTriger cargo = Child(truck, "Cargo").AddComponent<GoodTriger>();
		foreach (string key in new[] { "good2", "good7" })
		{
			GameObject good = Child(truck, "good");
			good.AddComponent<GoodItem>().key = key;
			good.AddComponent<Rigidbody>();
			// Each good's collider reaches the cargo's GoodTriger as an arrival. ParkComplete
			// later asks that GoodTriger, through FingNeedGoods, for the customer's good.
			cargo.SendMessage("OnTriggerEnter", good.AddComponent<BoxCollider>());
		}
		StuntTrigger jump = new GameObject("Jump").AddComponent<StuntTrigger>();
		jump.stuntName = "飞跃";
		FinishTrigger finish = new GameObject("Finish").AddComponent<FinishTrigger>();
		Host.Step();

		// Inside Program the name Main means the method Main, so global:: is needed to reach the
		// Main class.
		global::Main game = global::Main.Sington();
		// This is kept so the final line can show the change. Each sale adds the prompt's money
		// through the money setter, which saves it.
		int moneyBefore = game.GetUserData().money;
		Console.WriteLine("Level " + game.GetUserData().nowlevel + ", money " + moneyBefore);
		for (int i = 0; i < wants.Length; i++)
		{
			// SellOK calls ChangeNextMission after each sale, so a served customer is replaced by
			// the next one on the following pass.
			SellGoodMission customer = SellLevelMission.single.GetNowMission().GetComponent<SellGoodMission>();
			truck.transform.position = customer.transform.position;
			customer.SendMessage("OnTriggerEnter", parkArea);
			customer.parkTriger.SendMessage("OnTriggerEnter", parkArea);
			Host.Run(0.1f);
			// The prompt exists only when ParkComplete found the good in the truck. Otherwise
			// ParkComplete called SetNoGetGood and created no prompt.
			SellGoodsUICtrl prompt = UnityEngine.Object.FindObjectOfType<SellGoodsUICtrl>();
			if (prompt != null)
			{
				Console.WriteLine("Customer " + (i + 1) + " asks for " + customer.goodName + ": the prompt offers it for " + prompt.money);
				// A completed sale reaches CarParkGameRule.SellOK, which pays prompt.money,
				// destroys this prompt and moves on to the next mission.
				prompt.OnBuy();
				Host.Run(1);
			}
			bool served = customer.peopleThink.sprite == customer.happyFaceSprite;
			Console.WriteLine("Customer " + (i + 1) + " asks for " + customer.goodName + ": " + (served ? "served" : "refused"));
			customer.SendMessage("OnTriggerExit", parkArea);
			// The truck's body passes the jump trigger only after the first customer.
			if (i == 0) jump.SendMessage("OnTriggerEnter", body);
		}
		// Win runs at most once and not after Lose, so if GoodsOver or OutSide came first, isWin
		// stays false here.
		finish.SendMessage("OnTriggerEnter", body);
		Host.Step();

		StuntInfoShow shown = UnityEngine.Object.FindObjectOfType<StuntInfoShow>();
		Console.WriteLine("Stunts shown: " + string.Join(", ", shown.list.Select(s => s.info.text)));
		Console.WriteLine("Money: " + moneyBefore + " -> " + game.GetUserData().money);
		// Win sets isunlcok on the record for nowlevel + 1, and the setter saves it. With a start
		// level of 1, this freshly built level2 record reads true.
		Console.WriteLine("Level won: " + CarParkGameRule.single.isWin + "; level 2 unlocked: " + game.GetNowLevelData(2).isunlcok);
	}
}
