/*
 * Swaps a placeholder object for a random variant from a skin set, or removes it. In the Garage
 * level, Start passes SceneChanger.index as the set index. ChangeSkin reads that set from the
 * ItemSkin on the prefab at Skin/ plus type.
 */
using UnityEngine;
using System;

public class ItemSkin : MonoBehaviour 
{
    public static ItemSkin loadSkinItem;

    public ItemSkinMember[] skinList;

    public string type = "Tree";
	// Use this for initialization
	void Start () 
    {
        if (Application.loadedLevelName == "Garage")
        {
            ChangeSkin(SceneChanger.index);
        }
	}

    public void ChangeSkin (int index)
    {
        loadSkinItem = Resources.Load<GameObject>("Skin/" + type).GetComponent<ItemSkin>();
        // If the roll is above the set's density, the placeholder is removed with nothing in its
        // place. Density 0.3 keeps about 30 percent of placeholders, and density 1 keeps them all.
        if (UnityEngine.Random.Range(0, 1f)> loadSkinItem.skinList[index].density)
        {
            Destroy(gameObject);
            return;
        }
        
        GameObject newObj = Instantiate(loadSkinItem.skinList[index].GetNewItem(), this.transform.position, this.transform.rotation) as GameObject;
        newObj.transform.parent = this.transform.parent;
        newObj.transform.localScale = this.transform.localScale;
        
        Destroy(gameObject);
    }
	
}
