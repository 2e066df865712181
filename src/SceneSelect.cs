/*
 * The scene selection screen. Start builds one button per SceneData key and loads each with its
 * key, then listens for FreashInfo and posts FreashSceneChoose. The sender of each FreashInfo
 * becomes the current button and its info text is shown. Sake, OnBack and OnNext act on that state
 * or change scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SceneSelect : MonoBehaviour 
{
    public LevelListMaker sceneCreator;
    public SceneButton    nowButton;
    public Text info;
	// Use this for initialization
	void Start () 
    {
        List<string> keys = Main.Sington().GetKeysBySchema("SceneData");
        List<GameObject> ui = sceneCreator.MakeList(keys.Count);
        for (int i = 0; i < ui.Count; i++)
        {
            ui[i].GetComponent<SceneButton>().LoadData(keys[i]);
        }
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashInfo");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
	}

    void FreashInfo (NotificationCenter.Notification note)
    {
        nowButton = note.sender.gameObject.GetComponent<SceneButton>();
        info.text = note.sender.gameObject.GetComponent<SceneButton>().data.info;
    }

    public void Sake ()
    {
        // This needs a FreashInfo to have set nowButton first.
        nowButton.GetComponent<UnlockAnimate>().shake();
    }

    public void OnBack ()
    {
        ChangeScene.StartChange("Cover",2);
    }

    public void OnNext ()
    {
        Loading.LoadScene("Garage" ,"Loading");
    }
}
