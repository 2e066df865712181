/*
 * Fills a map preview card with a name and a picture. A locked map shows the lock icon and tints
 * the picture half grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapViewInfo : MonoBehaviour 
{
    public Text  name;
    public Image view;
    public Image lockImage;
	// Use this for initialization
	void Start () 
    {
	
	}

    public void Show (Sprite image,string map,bool lockmap)
    {
        Debug.Log("ggg");
        this.name.text = map;
        this.view.sprite = image;

        if (lockmap)
        {
            lockImage.enabled = true;
            this.view.color = new Color (0.5f,0.5f,0.5f,1);
        }
        else
        {
            lockImage.enabled = false;
            this.view.color = Color.white;
        }
    }

}
