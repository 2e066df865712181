/*
 * Applies the current scene's look at level start. Awake resets loadIndex, and FreashScene sets
 * five shared material textures and the light intensity from the scene record for the user's
 * nowScene. The record's itemSkin is then stored in the static index that Map and ItemSkin read in
 * their Start.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour 
{
    public static int loadIndex;
    public Material road;
    public Material cliff;
    public Material two;
    public Material ground;
    public Material bottom;
    
    
    public static int index = 0;
    
    
    	// Use this for initialization
	void Awake () 
    {
        loadIndex = 0;
        FreashScene();

        GameDataEditor.GDESceneDataData sceneData;

        GameDataEditor.DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), Main.Sington().GetUserData().nowScene, out sceneData);
        
        // This is set in Awake, so it is ready before the Start of the objects loaded with the
        // scene.
        index = sceneData.itemSkin;
	}


    public void FreashScene ()
    {
        GameDataEditor.GDESceneDataData sceneData;

        GameDataEditor.DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), Main.Sington().GetUserData().nowScene, out sceneData);

        road.SetTexture("_MainTex",Resources.Load(sceneData.roadTexture) as Texture);
        cliff.SetTexture("_MainTex", Resources.Load(sceneData.cliffTexture) as Texture);
        two.SetTexture("_MainTex", Resources.Load(sceneData.twoTexture) as Texture);
        ground.SetTexture("_MainTex", Resources.Load(sceneData.groundTexture) as Texture);
        bottom.SetTexture("_MainTex", Resources.Load(sceneData.bottomTexture) as Texture);

        GameObject.Find("Directional light").GetComponent<Light>().intensity = sceneData.light;

    }
}
