/*
 * Holds one scene entry: an item skin number, five texture names, a light value and a picker text.
 * LoadFromDict fills every field from the data file's dictionary, then LoadFromSavedData overrides
 * each one with its saved value, using the file value as the fallback. Each setter saves at once
 * under the entry key, an underscore and the field key, and only when the value differs from the
 * one held.
 */
namespace GameDataEditor
{
    /// <summary>
    /// One scenery choice: the item skin set, the five ground textures, the light and the text
    /// shown in the scene picker, each saved under "&lt;entry key&gt;_&lt;field key&gt;".
    /// </summary>
    public class GDESceneDataData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string itemSkinKey = "itemSkin";
        /// <summary>
        /// The field keys are both the names in the file's dictionary and the suffixes of the saved
        /// keys, so renaming one breaks both lookups.
        /// </summary>
        protected static string roadTextureKey = "roadTexture";
        protected static string cliffTextureKey = "cliffTexture";
        protected static string twoTextureKey = "twoTexture";
        protected static string groundTextureKey = "groundTexture";
        protected static string bottomTextureKey = "bottomTexture";
        protected static string lightKey = "light";
        protected static string infoKey = "info";


        //################################
        // Member Variables.
        //################################

        #region Member Variables
        protected int _itemSkin;
        protected string _roadTexture;
        protected string _cliffTexture;
        protected string _twoTexture;
        protected string _groundTexture;
        protected string _bottomTexture;
        protected float _light;
        protected string _info;
        #endregion

        #region Properties

        public int itemSkin
        {
            get { return _itemSkin; }
            // For an entry "scene1", setting 2 saves "scene1_itemSkin" as 2; setting 2 again saves
            // nothing.
            set { if (_itemSkin != value) { _itemSkin = value; GDEDataManager.SetInt(_key + "_" + itemSkinKey, _itemSkin); } }
        }

        public string roadTexture
        {
            get { return _roadTexture; }
            // String != compares text, so assigning equal text from a different string object does
            // not save again.
            set { if (_roadTexture != value) { _roadTexture = value; GDEDataManager.SetString(_key + "_" + roadTextureKey, _roadTexture); } }
        }

        public string cliffTexture
        {
            get { return _cliffTexture; }
            set { if (_cliffTexture != value) { _cliffTexture = value; GDEDataManager.SetString(_key + "_" + cliffTextureKey, _cliffTexture); } }
        }

        public string twoTexture
        {
            get { return _twoTexture; }
            set { if (_twoTexture != value) { _twoTexture = value; GDEDataManager.SetString(_key + "_" + twoTextureKey, _twoTexture); } }
        }

        public string groundTexture
        {
            get { return _groundTexture; }
            set { if (_groundTexture != value) { _groundTexture = value; GDEDataManager.SetString(_key + "_" + groundTextureKey, _groundTexture); } }
        }

        public string bottomTexture
        {
            get { return _bottomTexture; }
            set { if (_bottomTexture != value) { _bottomTexture = value; GDEDataManager.SetString(_key + "_" + bottomTextureKey, _bottomTexture); } }
        }

        public float light
        {
            get { return _light; }
            // The float is compared exactly, so any difference, however small, is saved.
            set { if (_light != value) { _light = value; GDEDataManager.SetFloat(_key + "_" + lightKey, _light); } }
        }

        public string info
        {
            get { return _info; }
            set { if (_info != value) { _info = value; GDEDataManager.SetString(_key + "_" + infoKey, _info); } }
        }
		#endregion

		#region Constructors

		public GDESceneDataData()
        {
            // The parameterless constructor leaves the key empty; LoadFromDict or
            // LoadFromSavedData sets it before values are read.
            _key = string.Empty;
        }

        public GDESceneDataData(string key)
        {
            _key = key;
        }
		#endregion

		#region Public Functions
		public override void LoadFromDict (string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict != null) {
				// Each read uses the matching field key above. Adding a field means adding a key,
				// a read here and a read in LoadFromSavedData.
				dict.TryGetInt (itemSkinKey, out _itemSkin);
				dict.TryGetString (roadTextureKey, out _roadTexture);
				dict.TryGetString (cliffTextureKey, out _cliffTexture);
				dict.TryGetString (twoTextureKey, out _twoTexture);
				dict.TryGetString (groundTextureKey, out _groundTexture);
				dict.TryGetString (bottomTextureKey, out _bottomTexture);
				dict.TryGetFloat (lightKey, out _light);
				dict.TryGetString (infoKey, out _info);
			}
			// This is called last so that saved values win over the file's.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			// The current field is the default, so an unsaved field keeps the file value just
			// read.
			_itemSkin = GDEDataManager.GetInt (_key + "_" + itemSkinKey, _itemSkin);
			_roadTexture = GDEDataManager.GetString (_key + "_" + roadTextureKey, _roadTexture);
			_cliffTexture = GDEDataManager.GetString (_key + "_" + cliffTextureKey, _cliffTexture);
			_twoTexture = GDEDataManager.GetString (_key + "_" + twoTextureKey, _twoTexture);
			_groundTexture = GDEDataManager.GetString (_key + "_" + groundTextureKey, _groundTexture);
			_bottomTexture = GDEDataManager.GetString (_key + "_" + bottomTextureKey, _bottomTexture);
			_light = GDEDataManager.GetFloat (_key + "_" + lightKey, _light);
			_info = GDEDataManager.GetString (_key + "_" + infoKey, _info);
		}
		#endregion
	}
}
