using UnityEngine;

public class GetColorData : MonoBehaviour {
	public Color nowColor;
	public string colordata;
	[ContextMenu("获取颜色")]
	public void GetColor()
	{
		Color t = nowColor;
		colordata = string.Empty;
		// Channels truncate rather than round, e.g. 0.5 gives 127; alpha is always 255.
		colordata = (int)(t.r * 255) + ",";
		colordata += (int)(t.g * 255) + ",";
		colordata += (int)(t.b * 255) + ",";
		colordata += "255";
	}
}
