using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmokeTests : Scene
{
	[Fact]
	public void LevelTextShowsLevel()
	{
		Text t = Make<Text>();
		LevelText lt = t.gameObject.AddComponent<LevelText>();
		lt.ftx = "Level ";
		Host.Step();
		Assert.Equal("Level 01", t.text);
	}
}
