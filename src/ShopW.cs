/*
 * A shop widget with an empty Awake override that calls DestroyWidget when it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class ShopW : Widget
{

	protected override void Awake()
	{

	}


	void OnDestroy()
	{
		DestroyWidget();
	}

}
