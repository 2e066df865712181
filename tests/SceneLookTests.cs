/*
 * Tests scene looks driven by the user's chosen scene. A SceneChanger, when instantiated, loads
 * per-scene textures into five materials, sets the directional light and sets a static index.
 * ItemSkin reads that index to pick a skin list. It replaces placeholders in the Garage scene but
 * leaves them alone in a plain scene.
 */
using UnityEngine;
using Xunit;

public class SceneLookTests : Scene
{
	[Fact]
	public void SceneChangerTexturesLightsAndIndexesByTheUsersScene()
	{
		Light light = Make<Light>("Directional light");
		Material[] m = { new Material(), new Material(), new Material(), new Material(), new Material() };
		SceneChanger p = Host.Asset(() => new GameObject("Look").AddComponent<SceneChanger>());
		p.road = m[0]; p.cliff = m[1]; p.two = m[2]; p.ground = m[3]; p.bottom = m[4];
		string[] tex = { "road", "cliff", "two", "ground", "bottom" };
		// For scene i each texture is named after its material field plus i. Intensity goes from 5
		// to 1 for scene1 and to 0.6 for scene2, and the index becomes i - 1.
		for (int i = 1; i <= 2; i++)
		{
			Main.Sington().GetUserData().nowScene = "scene" + i;
			light.intensity = 5;
			Object.Instantiate(p);
			for (int j = 0; j < 5; j++) Assert.Equal(tex[j] + i, m[j].GetTexture("_MainTex").name);
			Assert.Equal(i == 1 ? 1 : .6f, light.intensity);
			Assert.Equal(i - 1, SceneChanger.index);
		}
	}

	static GameObject A(string n) { return Host.Asset(() => new GameObject(n)); }

	/// <summary>
	/// Entry 0 holds a "wrong" item, so a swap that ignored the index would show; entry 1 holds the
	/// density and items that index 1 selects.
	/// </summary>
	static void Skin(string type, float density, params GameObject[] items)
	{
		GameObject w = A("wrong");
		Host.RegisterPrefab("Skin/" + type, Host.Asset(() =>
		{
			ItemSkin s = new GameObject(type).AddComponent<ItemSkin>();
			s.skinList = new[] { new ItemSkinMember { skinList = new[] { w } }, new ItemSkinMember { density = density, skinList = items } };
			return s.gameObject;
		}));
	}

	static ItemSkin Place(string type, Transform parent)
	{
		ItemSkin s = Make<ItemSkin>(type);
		s.type = type;
		s.transform.parent = parent;
		s.transform.position = new Vector3(3, 0, 7);
		s.transform.localScale = new Vector3(2, 2, 2);
		return s;
	}

	[Fact]
	public void ItemSkinSwapsInTheGarageByTheIndexsDensity()
	{
		// With index 1, Tree has density 1 and Rock density 0. Outside the garage the placeholder
		// is left alone. In the garage both placeholders go: Tree becomes a or b at the same
		// position and scale, and Rock leaves nothing, so the parent has one child.
		SceneChanger.index = 1;
		Skin("Tree", 1, A("a"), A("b"));
		Skin("Rock", 0, A("c"));
		ItemSkin other = Place("Tree", null);
		Host.Step();
		Host.Step();
		Assert.True(other != null && GameObject.Find("a(Clone)") == null && GameObject.Find("b(Clone)") == null);

		ItemSkin tree = null, rock = null;
		Transform parent = null;
		Host.RegisterScene("Garage", () =>
		{
			parent = new GameObject("P").transform;
			parent.position = new Vector3(1, 0, 1);
			tree = Place("Tree", parent);
			rock = Place("Rock", parent);
		});
		Application.LoadLevel("Garage");
		Host.Step();
		Host.Step();
		Assert.True(tree == null && rock == null);
		Assert.Equal(1, parent.childCount);
		Transform item = parent.GetChild(0);
		Assert.Contains(item.name, new[] { "a(Clone)", "b(Clone)" });
		Assert.True(item.position == new Vector3(3, 0, 7) && item.localScale == new Vector3(2, 2, 2));
	}
}
