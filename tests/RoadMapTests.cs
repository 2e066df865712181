/*
 * Tests road map building: RoadMapCreator chains tiles 130 units apart from a start tile to an end
 * tile, and loading a new level rebuilds the same layout from the creator's public fields. D holds
 * the four exit directions clockwise from +z, and A turns one into a yaw of 90 degrees per index.
 * Tables registers direction tables for a straight and a bent road under RoadMapData. CreatMap
 * finds the creator's non-public method whose attribute carries the string "CreatMap" and invokes
 * it.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RoadMapTests : Scene
{
	/// <summary>
	/// Order matters: A((1, 0)) is 90, and Out(true, 0) gives D[1] and D[3], the two turns off +z.
	/// </summary>
	static readonly Vector2[] D = { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) };

	static float A(Vector2 v) { return 90 * Array.IndexOf(D, v); }
	static Vector2[] Out(bool turn, int i) { return turn ? new[] { D[(i + 1) % 4], D[(i + 3) % 4] } : new[] { D[i] }; }
	static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < .01f; }

	static Map Tile(string n, int k = 3)
	{
		return Host.Asset(() =>
		{
			Map m = new GameObject(n).AddComponent<Map>();
			// k sets one difficulty flag, and the default 3 sets none; only medium tiles are
			// bends.
			m.easy = k == 0; m.medium = k == 1; m.hard = k == 2; m.is90 = k == 1;
			return m;
		});
	}

	// Direction tables: a straight road keeps its entry, a bend turns left or right; exit d means angle A(d).
	static void Tables()
	{
		foreach (bool turn in new[] { false, true })
		{
			Map m = Tile(turn ? "90Road" : "0Road");
			m.mapDatas = D.Select((d, i) => new MapData { inMap = d, outMap = Out(turn, i), outRotate = Out(turn, i).Select(A).ToArray() }).ToArray();
			Host.RegisterPrefab("RoadMapData/" + m.name, m.gameObject);
		}
	}

	static void CreatMap(RoadMapCreator c)
	{
		typeof(RoadMapCreator).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
			.Single(m => m.GetCustomAttributesData().Any(a => a.ConstructorArguments.Any(x => "CreatMap".Equals(x.Value)))).Invoke(c, null);
	}

	[Fact]
	public void CreatMapChainsTilesWithinQuotasAndANewLevelRebuildsThem()
	{
		Tables();
		RoadMapCreator c = Make<RoadMapCreator>("Road");
		c.maps = new[] { Tile("E", 0).gameObject, Tile("M", 1).gameObject, Tile("H", 2).gameObject };
		Map s = Tile("S");
		s.outMapVec = D[0];
		c.startMap = s.gameObject;
		c.endMap = Tile("End").gameObject;

		CreatMap(c);
		// With every quota at zero only start and end are placed: the end sits 130 units along +z,
		// turned 180 degrees.
		Assert.Equal(2, c.loadmap.Count);
		Assert.Empty(c.mapsName);
		Assert.True(c.endMapPosition == new Vector3(0, 0, 130) && Near(c.endMapAngle, new Vector3(0, 180, 0)));
		Map old = c.loadmap[1];

		// Quotas 2, 1 and 1 give four middle tiles, six in all, and the earlier tiles are
		// destroyed. The loop retraces each position from the previous exit and checks that each
		// exit is one Out allows for that tile's kind.
		c.easyCount = 2; c.mediumCount = c.hardCount = 1;
		CreatMap(c);
		Assert.True(old == null);
		Assert.Equal(new[] { 2, 1, 1 }, new[] { "E", "M", "H" }.Select(n => c.mapsName.Count(x => x == n)));
		var t = c.loadmap;
		Assert.Equal(6, t.Count);
		Assert.True(t[0].transform.position == Vector3.zero && c.startMapPosition == Vector3.zero);
		Vector2 exit = D[0];
		Vector3 at = Vector3.zero;
		for (int i = 1; i < 6; i++)
		{
			at += new Vector3(exit.x, 0, exit.y) * 130;
			Assert.True(t[i].transform.position == at);
			if (i == 5) break;
			Assert.Contains(t[i].outMapVec, Out(t[i].is90, Array.IndexOf(D, exit)));
			exit = t[i].outMapVec;
			Assert.Equal(A(exit), t[i].transform.eulerAngles.y, 2);
			Assert.True(c.mapsName[i - 1] == t[i].name && c.mapsPosition[i - 1] == at && c.mapsAnlge[i - 1] == t[i].transform.eulerAngles);
		}
		Assert.Equal((A(exit) + 180) % 360, t[5].transform.eulerAngles.y, 2);
		Assert.True(c.endMapPosition == at && c.endMapAngle == t[5].transform.eulerAngles);
		Assert.Equal(52, c.BestTime);
		var want = t.Select(m => (m.transform.position, m.transform.eulerAngles)).ToList();

		// The new scene copies every public field from c into a fresh creator, so the saved names,
		// positions and angles drive the rebuild. Blanking each found name stops a repeated tile
		// name from matching the same clone twice.
		Host.RegisterScene("Level", () =>
		{
			RoadMapCreator n = Make<RoadMapCreator>("Road");
			foreach (FieldInfo f in typeof(RoadMapCreator).GetFields()) f.SetValue(n, f.GetValue(c));
		});
		Application.LoadLevel("Level");
		Host.Step();
		Host.Step();
		for (int i = 0; i < 6; i++)
		{
			GameObject g = GameObject.Find((i == 0 ? "S" : i == 5 ? "End" : c.mapsName[i - 1]) + "(Clone)");
			Assert.True(Near(g.transform.position, want[i].Item1) && Near(g.transform.eulerAngles, want[i].Item2));
			g.name = "";
		}
	}

	[Fact]
	public void MapKeepsItsTurnForAnUnknownEntryAndHidesSceneryNotOfTheIndex()
	{
		Tables();
		SceneChanger.index = 2;
		// The entry (1, 1) is in no direction table, so the tile keeps its 45-degree yaw and its
		// exit. With index 2, only child "2" is still active after a step.
		Map m = (Map)UnityEngine.Object.Instantiate(Tile("T"));
		for (int i = 0; i < 4; i++) new GameObject("" + i).transform.parent = m.transform;
		m.transform.eulerAngles = new Vector3(0, 45, 0);
		m.outMapVec = D[1];
		m.ChooseRotateRandom(new Vector2(1, 1));
		Assert.True(Near(m.transform.eulerAngles, new Vector3(0, 45, 0)) && m.outMapVec == D[1]);
		Host.Step();
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => m.transform.GetChild(i).gameObject.activeSelf));
	}
}
