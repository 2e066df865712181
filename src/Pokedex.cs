/*
 * Pages through a PageSelect with left and right buttons. Each button is shown only while a move
 * in its direction is possible. nowPage stays within 0 to maxPage-1.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
public class Pokedex : MonoBehaviour {


	public	PageSelect	pages;
	public	Button		RightButton;
	public	Button		LeftButton;
	void Start () {
		RightButton.onClick.AddListener (OnRight);
		LeftButton.onClick.AddListener (OnLeft);
	}
	
	// Update is called once per frame
	void Update () {
		// With maxPage 3, Right shows on pages 0 and 1, and Left shows on pages 1 and 2.
		if(pages.nowPage<(pages.maxPage-1)){
			RightButton.gameObject.SetActive(true);
		}else{
			RightButton.gameObject.SetActive(false);
		}
		if(pages.nowPage>0){
			LeftButton.gameObject.SetActive(true);
		}else{
			LeftButton.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// The same bound is checked again here, so a click can't move past either end.
	/// </summary>
	void  OnRight(){
		if (pages.nowPage < (pages.maxPage-1)) {
			pages.nowPage++;
		}
	}
	void  OnLeft(){
		if (pages.nowPage > 0) {
			pages.nowPage--;
		}
	
	}
}
