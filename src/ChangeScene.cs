using UnityEngine;

/// <summary>
/// Goes to another scene; type names the transition.
/// </summary>
public class ChangeScene
{
	public static void StartChange(string scene, int type)
	{
		Application.LoadLevel(scene);
	}
}
