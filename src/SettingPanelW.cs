/*
 * A widget whose Awake override does nothing; SetColor uses Invoke, which finds DoChange by name,
 * to turn colorImage blue after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
using DG.Tweening;
public class SettingPanelW : Widget
{
	public Image colorImage;

	protected override void Awake ()
	{
		
	}



	void OnDestroy()
	{
		DestroyWidget();
	}

	public void SetColor()
	{
		Invoke ("DoChange",2f);
	}

	public void DoChange()
	{
		colorImage.color = Color.blue;
	}
}
