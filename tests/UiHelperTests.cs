/*
 * Exercises UI helper components against a scripted scene host. Each test builds objects through
 * Make or new GameObject, sets their public fields directly, drives input or steps frames through
 * Host, then asserts on page indices, positions, colors, vertex lists and active state. The Pager
 * and Drag helpers serve both paging tests, so they share a three-page limit and the anchored
 * start (100, 50).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiHelperTests : Scene
{
	static SelectType1 Pager(bool x, bool y)
	{
		Screen.width = 800;
		GameObject go = new GameObject("Pages", typeof(RectTransform));
		// The object is activated only after every field is set, so any code the host runs on
		// activation sees the final setup.
		go.SetActive(false);
		SelectType1 s = go.AddComponent<SelectType1>();
		s.rectTransfrom = (RectTransform)go.transform;
		s.rectTransfrom.anchoredPosition = new Vector2(100, 50);
		s.maxPage = 3; s.moveX = x; s.moveY = y; s.fixLimit = true; s.moveScale = 1;
		go.SetActive(true);
		return s;
	}

	/// <summary>
	/// One gesture: a press, one OnDrag per value with that delta on both axes, then a release.
	/// </summary>
	static void Drag(SelectType1 s, params float[] d)
	{
		s.OnPointerDown(null);
		foreach (float v in d) s.OnDrag(new PointerEventData { delta = new Vector2(v, v), dragging = true });
		s.OnEndDrag(null);
	}

	static float X(SelectType1 s) { return s.rectTransfrom.anchoredPosition.x; }

	[Fact]
	public void PagerTurnsByDragAndFlickStaysInItsEndsEasesAndPokedexArrowsFollow()
	{
		SelectType1 s = Pager(true, false);
		// A drag of -710 in total still advances exactly one page.
		Drag(s, -700, -10);
		Assert.Equal(1, s.nowPage);
		Drag(s, -60);
		Assert.Equal(2, s.nowPage);
		// After three host frames the pager has eased to its resting x for page 2.
		Host.Run(3);
		Assert.Equal(-2460, X(s), 2);
		// At the last page a further drag changes neither the page nor the position.
		Drag(s, -5000, -10);
		Assert.True(s.nowPage == 2 && X(s) == -2460);
		// A large drag the other way returns to page 0 and the exact starting position.
		Drag(s, 5000, 10);
		Assert.True(s.nowPage == 0 && s.rectTransfrom.anchoredPosition == new Vector2(100, 50));

		Pokedex p = Make<Pokedex>();
		p.pages = s; p.RightButton = Make<Button>("R"); p.LeftButton = Make<Button>("L");
		// Trace: at i=0 only Right is active, and the Left click leaves page 0, so Right gives 1.
		// At i=1 both are active and Right gives 2. At i=2 Right is hidden, and invoking it keeps
		// page 2.
		for (int i = 0; i < 3; i++)
		{
			Host.Step();
			Assert.Equal(i < 2, p.RightButton.gameObject.activeSelf);
			Assert.Equal(i > 0, p.LeftButton.gameObject.activeSelf);
			if (i == 0) p.LeftButton.onClick.Invoke();
			p.RightButton.onClick.Invoke();
			Assert.Equal(Math.Min(i + 1, 2), s.nowPage);
		}
	}

	[Fact]
	public void PagerWithoutMoveXPagesOnYAndWithoutEitherStays()
	{
		SelectType1 s = Pager(false, true);
		Drag(s, -700, -10);
		// With only moveY the y follows the summed deltas: 50 - 700 - 10 = -660, while x stays at
		// 100.
		Assert.True(s.nowPage == 1 && s.rectTransfrom.anchoredPosition == new Vector2(100, -660));
		s = Pager(false, false);
		Drag(s, -700, -60);
		Host.Step();
		Assert.True(s.nowPage == 0 && s.rectTransfrom.anchoredPosition == new Vector2(100, 50));
	}

	[Fact]
	public void MapInfoColorDataAndWireframe()
	{
		MapViewInfo m = Make<MapViewInfo>();
		m.name = Make<Text>(); m.view = Make<Image>(); m.lockImage = Make<Image>();
		Sprite sp = new Sprite();
		m.Show(sp, "map2", true);
		Assert.True(m.name.text == "map2" && m.view.sprite == sp && m.lockImage.enabled);
		// A locked map is tinted mid-grey; an unlocked one is white.
		Assert.Equal(new Color(.5f, .5f, .5f, 1), m.view.color);
		m.Show(sp, "map2", false);
		Assert.True(!m.lockImage.enabled && m.view.color.Equals(Color.white));

		GetColorData c = Make<GetColorData>();
		c.nowColor = new Color(.5f, .25f, 1);
		// The method is found by its context-menu item text rather than by its name.
		typeof(GetColorData).GetMethods().Single(f => f.GetCustomAttribute<ContextMenuAttribute>()?.menuItem == "获取颜色").Invoke(c, null);
		// The channels are truncated, not rounded: 0.5*255 = 127.5 gives 127 and 0.25*255 = 63.75
		// gives 63. Alpha defaults to 1, which gives 255.
		Assert.Equal("127,63,255,255", c.colordata);

		MeshRenderer r = Make<MeshRenderer>(), child = Make<MeshRenderer>();
		child.transform.parent = r.transform;
		r.gameObject.AddComponent<Wireframe>();
		// Each click at (20, 700) needs two frames. The first click hides the renderer and its
		// child, and the second shows them again.
		foreach (bool on in new[] { false, true })
		{
			Event.current = new Event { type = EventType.MouseDown, mousePosition = new Vector2(20, 700) };
			Host.Step();
			Host.Step();
			Assert.True(r.enabled == on && child.enabled == on);
		}
		// Below the expected shader level, Wireframe deactivates its own object.
		SystemInfo.graphicsShaderLevel = 30;
		Wireframe w = Make<Wireframe>();
		Host.Step();
		Assert.False(w.gameObject.activeSelf);
	}

	[Fact]
	public void OutlinesCopyAQuadWithOffsetsScaledByBestFit()
	{
		foreach (bool nicer in new[] { false, true })
			foreach (bool fit in new[] { false, true })
			{
				Text t = Make<Text>();
				t.resizeTextForBestFit = fit; t.resizeTextMaxSize = 41; t.cachedTextGenerator.fontSizeUsedForBestFit = 20;
				BaseVertexEffect e = nicer ? t.gameObject.AddComponent<NicerOutline>() : t.gameObject.AddComponent<BestFitOutline>();
				List<UIVertex> v = new List<UIVertex>();
				for (int i = 0; i < 4; i++) v.Add(new UIVertex { position = new Vector3(i % 2 * 10, i / 2 * 10, 0), color = new Color32(9, 9, 9, 128) });
				e.ModifyVertices(v);
				float k = fit ? .5f : 1;
				// Four input vertices become 20 (four copies plus the originals) or 36 (eight
				// copies plus the originals).
				Assert.Equal(nicer ? 36 : 20, v.Count);
				// Copies come first, at half alpha, and their offset is halved under best fit. The
				// original vertices end the list unchanged.
				Assert.True(v[0].position == new Vector3(k, -k, 0) && v[0].color.a == 64);
				Assert.True(v[v.Count - 1].position == new Vector3(10, 10, 0) && v[v.Count - 1].color.a == 128);
			}
	}

	[Fact]
	public void SceneUIItemFollowsItsTargetOnTheCanvasLayerOrGoes()
	{
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform)), layer = new GameObject("Layer");
		((RectTransform)canvas.transform).rect = new Rect(0, 0, 800, 450);
		layer.transform.parent = canvas.transform;
		Camera cam = Make<Camera>();
		cam.tag = "MainCamera";
		SceneUIItem item = new GameObject("Item", typeof(RectTransform)).AddComponent<SceneUIItem>(), lost = Make<SceneUIItem>();
		item.TargetCanvas = "Canvas"; item.TargetUILayer = "Layer";
		item.target = new GameObject("T").transform;
		item.target.position = new Vector3(2, 1, 10);
		lost.TargetCanvas = "None";
		Host.Step();
		Assert.Equal(layer.transform, item.transform.parent);
		// The expected anchored position is the camera's screen point scaled by 0.625.
		Assert.True((Vector2)(cam.WorldToScreenPoint(item.target.position) * .625f) == ((RectTransform)item.transform).anchoredPosition);
		// Unity's overloaded equality reports a destroyed object as null, so an item whose canvas
		// is not found removes itself.
		Assert.True(lost == null);
	}
}
