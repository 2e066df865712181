/*
 * Walks once through the scene picker. The list makes one button per scene; the test does not set
 * the info texts, and the first scene's text shows by default. A click makes a scene current and
 * shows its text. Sake leaves the selected item's second part at half scale after a step and the
 * other at full size. Back and then next load Cover, Loading and Garage in that order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScenePickerTests : Scene
{
	[Fact]
	public void PickerListsScenesFollowsClickShakesAndLeaves()
	{
		GameObject item = Host.Asset(() =>
		{
			var go = new GameObject("SceneItem");
			go.AddComponent<SceneButton>();
			var a = new GameObject("a").transform;
			var b = new GameObject("b").transform;
			a.parent = b.parent = go.transform;
			go.AddComponent<UnlockAnimate>().list = new[] { a, b };
			return go;
		});
		Host.RegisterScene("Loading", () => Make<Loading>("Loading"));
		var ss = Make<SceneSelect>("SceneSelect");
		ss.sceneCreator = Make<LevelListMaker>("List");
		ss.sceneCreator.item = item;
		ss.info = Make<Text>("Info");
		Host.Step();

		var bs = ss.sceneCreator.GetComponentsInChildren<SceneButton>();
		Assert.Equal(new[] { "Farm road in the sun.", "Mountain road at dusk." }, bs.Select(b => b.data.info));
		Assert.Equal("Farm road in the sun.", ss.info.text);

		bs[1].OnClick();
		Assert.Equal("scene2", Main.Sington().GetUserData().nowScene);
		Assert.Equal("Mountain road at dusk.", ss.info.text);

		ss.Sake();
		Host.Step();
		Assert.Equal(0.5f, bs[1].GetComponent<UnlockAnimate>().list[1].localScale.x);
		Assert.Equal(1f, bs[0].GetComponent<UnlockAnimate>().list[1].localScale.x);

		ss.OnBack();
		Host.Step();
		ss.OnNext();
		Host.Step();
		Host.Step();
		Assert.Equal(new[] { "Cover", "Loading", "Garage" }, Host.LoadedLevels);
	}
}
