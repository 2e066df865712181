/*
 * Connects a button so a click closes the top widget on the WidgetManager stack; when the stack is
 * empty it only logs a message.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

public class MainBackButton : MonoBehaviour {
	public Button backButton;

	public string backSceneName = "Cover";
	// Use this for initialization
	void Start () {
		backButton.onClick.AddListener(OnBackClick);
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added, which fills backButton from the
	/// same object.
	/// </summary>
	void Reset()
	{
		backButton = this.GetComponent<Button>();
	}

	void OnDestroy()
	{
		backButton.onClick.RemoveListener(OnBackClick);
	}

	public void OnBackClick() {
		if(wSingleton<WidgetManager>.Instance.nowStackSize >= 1)
		{
			wSingleton<WidgetManager>.Instance.HideLastOne();
			return;
		}
		Debug.Log("Back To Cover!!");

	}
}
