namespace milaTor.Widget
{
	/// <summary>
	/// The ids of the widgets, one WidgetData record each.
	/// </summary>
	public enum WidgetName
	{
		ShopPanle,
		SettingPanel
	}
}
