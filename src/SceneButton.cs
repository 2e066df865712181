using UnityEngine;
using GameDataEditor;

/// <summary>
/// One scene in the scene picker. The button of the user's nowScene tells SceneSelect
/// ("FreashInfo") whenever the choice is refreshed ("FreashSceneChoose").
/// </summary>
public class SceneButton : MonoBehaviour
{
	public string key;
	public GDESceneDataData data;

	public void LoadData(string key)
	{
		this.key = key;
		DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), key, out data);
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashSceneChoose");
	}

	public void OnClick()
	{
		Main.Sington().GetUserData().nowScene = key;
		NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
	}

	void FreashSceneChoose(NotificationCenter.Notification note)
	{
		if (key == Main.Sington().GetUserData().nowScene)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashInfo");
		}
	}
}
