/*
 * A top bar widget whose shop and setting buttons push their panels onto WidgetManager. Listeners
 * are added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
public class TopBarW : Widget 
{
	public Button shopButton;
	public Button settingButton;
	protected override void Awake()
	{
		shopButton.onClick.AddListener(OnShopClick);
		settingButton.onClick.AddListener(OnSettingClick);	

	}

	void OnDestroy()
	{
		shopButton.onClick.RemoveListener(OnShopClick);
		settingButton.onClick.RemoveListener(OnSettingClick);
		DestroyWidget();
	}

	public void OnShopClick()
	{
		wSingleton<WidgetManager>.Instance.Push(WidgetName.ShopPanle, true, false);
	}

	public void OnSettingClick()
	{
		wSingleton<WidgetManager>.Instance.Push(WidgetName.SettingPanel, true, false);
		// The as cast gives null if the widget is not a SettingPanelW, and SetColor would then
		// throw; Push runs first so the widget exists.
		var setting = wSingleton<WidgetManager>.Instance.GetWidget(WidgetName.SettingPanel) as SettingPanelW;
		setting.SetColor();
	}
}
