using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The follow camera: stays behind and above its target by the follow setting in use.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public List<FollowData> followDatas;
	public FollowData nowFollowData;
	/// <summary>
	/// How fast, in units a second, distance and height move to a setting chosen with smooth.
	/// </summary>
	public float changeSpeed = 10f;
	/// <summary>
	/// The full-screen overlay that hides a cut made with a fade.
	/// </summary>
	public Image fadeImage;
	float distance;
	float height;
	bool smooth;

	void Awake()
	{
		if (followDatas.Count > 0)
		{
			nowFollowData = followDatas[0];
		}
		distance = nowFollowData.distance;
		height = nowFollowData.height;
	}

	void LateUpdate()
	{
		if (target == null)
		{
			return;
		}
		if (smooth)
		{
			distance = Mathf.MoveTowards(distance, nowFollowData.distance, changeSpeed * Time.deltaTime);
			height = Mathf.MoveTowards(height, nowFollowData.height, changeSpeed * Time.deltaTime);
		}
		else
		{
			distance = nowFollowData.distance;
			height = nowFollowData.height;
		}
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}

	public void ChangeTarget(Transform t)
	{
		target = t;
	}

	/// <summary>
	/// An unknown name leaves the setting in use. With smooth, the camera moves over to the new
	/// distance and height; without it, it jumps.
	/// </summary>
	public void ChangeCameraByName(string name, bool smooth)
	{
		for (int i = 0; i < followDatas.Count; i++)
		{
			if (followDatas[i].name == name)
			{
				nowFollowData = followDatas[i];
				this.smooth = smooth;
				return;
			}
		}
	}

	/// <summary>
	/// The overlay turns opaque over fadeTime, the cut is made, the overlay stays for waitTime, then
	/// clears over fadeTime.
	/// </summary>
	public void ChangeCameraByNameWithFade(string name, float fadeTime, float waitTime)
	{
		StartCoroutine(ChangeAfterFade(name, fadeTime, waitTime));
	}

	IEnumerator ChangeAfterFade(string name, float fadeTime, float waitTime)
	{
		yield return Fade(0, 1, fadeTime);
		ChangeCameraByName(name, false);
		yield return new WaitForSeconds(waitTime);
		yield return Fade(1, 0, fadeTime);
	}

	IEnumerator Fade(float from, float to, float fadeTime)
	{
		for (float t = 0; t < fadeTime; t += Time.deltaTime)
		{
			SetFadeAlpha(Mathf.Lerp(from, to, t / fadeTime));
			yield return null;
		}
		SetFadeAlpha(to);
	}

	void SetFadeAlpha(float alpha)
	{
		Color c = fadeImage.color;
		fadeImage.color = new Color(c.r, c.g, c.b, alpha);
	}
}

[System.Serializable]
public class FollowData
{
	public string name;
	public float distance;
	public float height;
}
