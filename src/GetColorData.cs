/*
 * Builds an "r,g,b,255" string in colordata from nowColor when run from the inspector context
 * menu; channels are truncated, so 0.5 becomes 127.
 */
using UnityEngine;

public class GetColorData : MonoBehaviour {
	public Color nowColor;
	public string colordata;
	[ContextMenu("获取颜色")]
	public void GetColor()
	{
		colordata = string.Empty;
		colordata = (int)(nowColor.r * 255) + ",";
		colordata += (int)(nowColor.g * 255) + ",";
		colordata += (int)(nowColor.b * 255) + ",";
		colordata += "255";
	}
}
