using UnityEngine;

/// <summary>
/// The engine's time scale (slow motion is 0.5).
/// </summary>
public class TimeManager
{
	public static float scale
	{
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}
}
