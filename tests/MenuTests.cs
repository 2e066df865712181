/*
 * Checks the widget stack and several UI tweens. Prefabs are registered under paths, and the
 * WidgetManager datas map widget names to those paths. Top-bar buttons push the shop and setting
 * panels, and the back button pops them in reverse; once the stack is empty, the back button only
 * logs. Later steps check UITBtnTrigger driving tweens by id, ButtonScaleTween with time stopped,
 * ONOFF switching its two images with a Toggle, and that a second WidgetManager is removed. The
 * last test checks that an unrecorded id only logs and pushes nothing.
 */
using System.Linq;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	static WidgetManager Manager()
	{
		// Each registered path matches the perfabPath of a datas entry below; that link is how a
		// widget name reaches its prefab.
		Host.RegisterPrefab("UI/Shop", Host.Asset(() => new GameObject("Shop").AddComponent<ShopW>().gameObject));
		Host.RegisterPrefab("UI/Setting", Host.Asset(() =>
		{
			var s = new GameObject("Setting").AddComponent<SettingPanelW>();
			s.colorImage = s.gameObject.AddComponent<Image>();
			return s.gameObject;
		}));
		var wm = Make<WidgetManager>("Widgets");
		wm.datas.Add(new WidgetData { Id = WidgetName.ShopPanle, perfabPath = "UI/Shop" });
		wm.datas.Add(new WidgetData { Id = WidgetName.SettingPanel, perfabPath = "UI/Setting" });
		return wm;
	}

	[Fact]
	public void MenusStackPanelsGoBackAndTweenButtons()
	{
		var wm = Manager();
		var bar = new GameObject("TopBar");
		// The bar is filled in while inactive and then activated, so its buttons are set before
		// the component starts.
		bar.SetActive(false);
		var top = bar.AddComponent<TopBarW>();
		top.shopButton = Make<Button>("ShopBtn");
		top.settingButton = Make<Button>("SetBtn");
		bar.SetActive(true);
		var back = Make<MainBackButton>("Back");
		back.backButton = Make<Button>("BackBtn");
		Host.Step();

		top.shopButton.onClick.Invoke();
		var shop = wm.GetWidget(WidgetName.ShopPanle);
		Assert.True(shop is ShopW && shop.gameObject.activeSelf);
		Assert.Equal(1, wm.nowStackSize);
		top.settingButton.onClick.Invoke();
		var set = (SettingPanelW)wm.GetWidget(WidgetName.SettingPanel);
		Assert.True(set.gameObject.activeSelf);
		Assert.Equal(2, wm.nowStackSize);
		// Two seconds of run time are expected to bring the setting panel's image to blue.
		Host.Run(2);
		Assert.Equal(Color.blue, set.colorImage.color);

		// Popping runs in reverse: setting closes and shop shows again, then shop closes, and a
		// third press on an empty stack only writes the log line.
		back.backButton.onClick.Invoke();
		Assert.True(!set.gameObject.activeSelf && shop.gameObject.activeSelf);
		back.backButton.onClick.Invoke();
		Assert.False(shop.gameObject.activeSelf);
		Assert.Equal(0, wm.nowStackSize);
		back.backButton.onClick.Invoke();
		Assert.Contains("Back To Cover!!", Host.Logs);

		// Types OnClick, OnUp, OnDown; the OnClick one shows its hidden tween, the others hide theirs.
		var tr = new UITBtnTrigger[3];
		var tw = new UITween[3];
		for (int i = 0; i < 3; i++)
		{
			tw[i] = Make<UITween>();
			tw[i].id = "t" + i;
			tr[i] = Make<UITBtnTrigger>();
			tr[i].type = (UITBtnTrigger.UITweenButtonEventType)i;
			tr[i].ids = new[] { "t" + i };
			tr[i].useShow = i == 0;
		}
		tw[0].transform.localScale = Vector3.zero;
		var e = new PointerEventData();
		float[] Scales() { Host.Run(0.5f); return tw.Select(t => t.transform.localScale.x).ToArray(); }
		// Each event drives only the triggers of its own type. Down hides t2, up then hides t1,
		// and click shows t0, taking it from scale 0 to 1.
		foreach (var t in tr) t.OnPointerDown(e);
		Assert.Equal(new[] { 0f, 1f, 0f }, Scales());
		foreach (var t in tr) t.OnPointerUp(e);
		Assert.Equal(new[] { 0f, 0f, 0f }, Scales());
		foreach (var t in tr) t.OnPointerClick(e);
		Assert.Equal(new[] { 1f, 0f, 0f }, Scales());

		var btn = Make<ButtonScaleTween>("Btn");
		// With timeScale 0 the button is still expected to reach scaleTarget and come back to one
		// within half a second. Its tween must therefore run on unscaled time.
		Time.timeScale = 0;
		btn.OnPointerDown(e);
		Host.Run(0.5f);
		Assert.Equal(btn.scaleTarget, btn.transform.localScale);
		btn.OnPointerUp(e);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, btn.transform.localScale);

		var onoff = Make<ONOFF>("Toggle");
		var toggle = onoff.gameObject.AddComponent<Toggle>();
		onoff.on = Make<Image>("On");
		onoff.off = Make<Image>("Off");
		Host.Step();
		// A step is needed after each Toggle change before the images are expected to swap.
		Assert.True(!onoff.on.enabled && onoff.off.enabled);
		toggle.isOn = true;
		Host.Step();
		Assert.True(onoff.on.enabled && !onoff.off.enabled);

		var second = Make<WidgetManager>("Widgets2").gameObject;
		Host.Step();
		// A destroyed object is still a reference, so it is checked with Unity-style == null
		// rather than Assert.Null.
		Assert.True(second == null);
	}

	[Fact]
	public void UnrecordedIdOnlyLogsAndUnmadeWidgetIsNull()
	{
		var wm = Make<WidgetManager>("Widgets");
		wm.datas.Add(new WidgetData { Id = WidgetName.ShopPanle, perfabPath = "UI/Shop" });
		// A recorded id whose widget has not been made yet is expected to give null.
		Assert.True(wm.GetWidget(WidgetName.ShopPanle) == null);
		wm.Push(WidgetName.SettingPanel, true, false);
		Assert.Equal(0, wm.nowStackSize);
		Assert.Contains("Error: No WidgetData for widget SettingPanel", Host.Logs);
	}
}
