/*
 * Tests stunt scoring. Each test gets a fresh StuntInfoShow with a line prefab, a StuntDetector
 * and a Player-tagged truck collider. Enter delivers the truck's collider to a trigger, and Top
 * reads the text of the newest line. Car builds a CarItem with normal and broken renderers, a
 * particle effect, and a wheel whose ground collider is the car's own box, so the wheel starts out
 * touching it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StuntTests : Scene
{
	readonly StuntInfoShow show;
	readonly Collider truck;

	public StuntTests()
	{
		show = Make<StuntInfoShow>("show");
		show.simpleText = Host.Asset(() => new GameObject("line", typeof(RectTransform), typeof(Text)));
		Make<StuntDetector>("stunts");
		truck = Make<BoxCollider>("truck");
		truck.tag = "Player";
	}

	static StuntTrigger Trigger(string stunt)
	{
		var t = Make<StuntTrigger>(stunt);
		t.stuntName = stunt;
		return t;
	}

	void Enter(Component c) { c.SendMessage("OnTriggerEnter", truck, SendMessageOptions.DontRequireReceiver); }

	string Top() { return show.list[0].info.text; }

	static CarItem Car(out WheelCollider wheel)
	{
		var car = Make<CarItem>("car");
		car.normalState = Make<MeshRenderer>("normal").gameObject;
		car.breakState = Make<MeshRenderer>("broken").gameObject;
		car.par = Effect();
		wheel = Make<WheelCollider>("wheel");
		wheel.gameObject.AddComponent<WheelColiiderEnter>();
		wheel.groundCollider = car.gameObject.AddComponent<BoxCollider>();
		return car;
	}

	static bool Broken(CarItem car)
	{
		return car.breakState.GetComponent<Renderer>().enabled && !car.normalState.GetComponent<Renderer>().enabled;
	}

	[Fact]
	public void StuntsScoreSlowTimeBreakCarsAndFade()
	{
		var slow = Trigger("飞跃");
		slow.slowMode = true;
		var prop = Make<Rigidbody>("prop").gameObject.AddComponent<RoadDyItem>();
		prop.itemName = "小道具";
		prop.playSoundOnlyOneTime = true;
		prop.destoryTime = 2;
		Host.Step();
		// After a step the detector holds four stunt infos. The slow-mode stunt scores +100 and
		// halves the time scale for between 0.9 and 1.1 s.
		Assert.Equal(4, StuntDetector.single.infos.Count);
		Enter(slow);
		Assert.Equal("飞跃+100", Top());
		Text first = show.list[0].info;
		Assert.Equal(0.5f, TimeManager.scale);
		Host.Run(0.9f);
		Assert.Equal(0.5f, TimeManager.scale);
		Host.Run(0.2f);
		Assert.Equal(1f, TimeManager.scale);
		// Two collisions with the prop score +50 once and play its smash sound once.
		for (int i = 0; i < 2; i++) prop.SendMessage("OnCollisionEnter", new Collision(truck.gameObject), SendMessageOptions.DontRequireReceiver);
		Assert.Equal("小道具+50", Top());
		Assert.Equal(2, show.list.Count);
		Assert.Single(MasterAudio.Playing, "Smash_Wood");
		WheelCollider held, brief;
		CarItem car = Car(out held), shortStay = Car(out brief);
		// A wheel kept on a car for 0.8 s breaks it, plays one explosion, starts its effect and
		// scores +200; a wheel taken off at 0.3 s does not. After 3 more seconds every line has
		// faded and the prop, with a destoryTime of 2, is gone.
		Host.Run(0.3f);
		brief.groundCollider = null;
		Host.Run(0.5f);
		Assert.True(Broken(car));
		Assert.False(Broken(shortStay));
		Assert.Single(MasterAudio.Playing, "Explo_Small");
		Assert.True(car.par.isPlaying && !shortStay.par.isPlaying);
		Assert.Equal("汽车+200", Top());
		Assert.True(prop != null);
		Host.Run(3);
		Assert.Empty(show.list);
		Assert.True(first == null && prop == null);
	}

	[Fact]
	public void UnknownStuntScoresNothingAndHeldObjectCountsOnce()
	{
		// An unknown stunt name scores nothing, and entering the same trigger twice counts once. A
		// second trigger with the same name shows the running total +200. After 1.1 s the first
		// trigger counts again, and the same line now reads +300.
		var jump = Trigger("飞跃");
		Host.Step();
		Enter(Trigger("翻滚"));
		Assert.Empty(show.list);
		Enter(jump);
		Enter(jump);
		Assert.Equal("飞跃+100", Top());
		Enter(Trigger("飞跃"));
		Assert.Equal("飞跃+200", Top());
		Host.Run(1.1f);
		Enter(jump);
		Assert.Single(show.list);
		Assert.Equal("飞跃+300", Top());
	}
}
