using UnityEngine;

/// <summary>
/// Goes to a scene through a loading scene: the Loading component there loads the kept scene.
/// </summary>
public class Loading : MonoBehaviour
{
	static string nextScene;

	public static void LoadScene(string scene, string loadingScene)
	{
		nextScene = scene;
		Application.LoadLevel(loadingScene);
	}

	void Start()
	{
		Application.LoadLevel(nextScene);
	}
}
