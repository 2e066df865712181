/*
 * Fills the player info window's icon, name, origin and age from a car data entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoWindows : MonoBehaviour {

	public	Image head;
	public	Text playerName;
	public	Text comeFrom;
	public	Text age;
	// Use this for initialization
	void Start () {
	}
	public	void	LoadData(GameDataEditor.GDECarData data){
		// Loaded from Resources/Icon by name, then sized to the sprite's own dimensions.
		head.sprite = Resources.Load<Sprite> ("Icon/"+data.headimage);
		head.SetNativeSize ();
		playerName.text = "Name:" + data.playerName;
		comeFrom.text = "From:" + data.comefrom;
		age.text = "Age:  " + data.age;
	}
}
