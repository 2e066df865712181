/*
 * Fills the in-game player card from a car data entry.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
public class InGamePlayerIdu : MonoBehaviour {

	public	Image	headImage;
	public	Text	name1;
	public	Text	name2;
	public	Text	otherInfo;
	public	void LoadData(GDECarData data){
		// The icon is loaded from Resources under Icon/ plus the head image name.
		headImage.sprite = Resources.Load<Sprite> ("Icon/"+data.headimage);
		headImage.SetNativeSize ();
		name1.text = data.playerName;
		name2.text = data.playerName;
		// Age and origin are shown on two lines.
		otherInfo.text = "Age:" + data.age + "\nFrom:" + data.comefrom;
	}
}
