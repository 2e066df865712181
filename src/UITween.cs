using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Scales a UI element between its shown scale (as at Awake) and zero. UITweens sharing an id
/// show and hide together.
/// </summary>
public class UITween : MonoBehaviour
{
	static List<UITween> tweens = new List<UITween>();
	public string id;
	public float time = 0.3f;
	Vector3 showScale;

	void Awake()
	{
		showScale = transform.localScale;
		tweens.Add(this);
	}

	public void Show()
	{
		transform.DOScale(showScale, time);
	}

	public void Hide()
	{
		transform.DOScale(Vector3.zero, time);
	}

	public void SetShow()
	{
		transform.localScale = showScale;
	}

	public static void ShowTween(string id)
	{
		tweens.RemoveAll(t => t == null);
		for (int i = 0; i < tweens.Count; i++)
		{
			if (tweens[i].id == id)
			{
				tweens[i].Show();
			}
		}
	}

	public static void HideTween(string id)
	{
		tweens.RemoveAll(t => t == null);
		for (int i = 0; i < tweens.Count; i++)
		{
			if (tweens[i].id == id)
			{
				tweens[i].Hide();
			}
		}
	}
}
