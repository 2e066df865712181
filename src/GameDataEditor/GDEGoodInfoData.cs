/*
 * Holds one goods record, a money amount and three strings, and keeps it in step with
 * GDEDataManager under keys made from the record key, an underscore and a field name. LoadFromDict
 * reads definition values and then lets LoadFromSavedData override them with saved ones. Setters
 * save only on change, and the Reset_ methods call ResetToDefault and then reread the affected
 * fields.
 */
namespace GameDataEditor
{
    /// <summary>
    /// Goods record with four fields, each stored as _key + "_" + its key constant.
    /// </summary>
    public class GDEGoodInfoData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string moneyKey = "money";
        protected static string sceneNameKey = "sceneName";
		protected static string spriteTextureKey = "spriteTexture";
		protected static string englishNameKey = "englishName";


        //################################
        // Member Variables.
        //################################

        #region Member Variables
        protected int _money;
        protected string _sceneName;
        protected string _spriteTexture;
        protected string _englishName;
        #endregion

        #region Properties

        public int money
        {
            get { return _money; }
            // Saves under _key + "_money" only when the value differs; assigning the same amount
            // writes nothing.
            set { if (_money != value) { _money = value; GDEDataManager.SetInt(_key + "_" + moneyKey, _money); } }
        }

        public string sceneName
        {
            get { return _sceneName; }
            set { if (_sceneName != value) { _sceneName = value; GDEDataManager.SetString(_key+"_"+sceneNameKey, _sceneName); } }
        }

        public string spriteTexture
        {
            get { return _spriteTexture; }
            set { if (_spriteTexture != value) { _spriteTexture = value; GDEDataManager.SetString(_key + "_" + spriteTextureKey, _spriteTexture); } }
        }

        public string englishName
        {
            get { return _englishName; }
            set { if (_englishName != value) { _englishName = value; GDEDataManager.SetString(_key + "_" + englishNameKey, _englishName); } }
        }
		#endregion

		#region Constructors

		public GDEGoodInfoData()
        {
            _key = string.Empty;
        }

        public GDEGoodInfoData(string key)
        {
            _key = key;
        }
		#endregion

		#region Public Functions
		/// <summary>
		/// Definition values come first, then saved values; with a null dict only the saved pass
		/// runs, falling back to the current fields.
		/// </summary>
		public override void LoadFromDict (string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict != null) {
				dict.TryGetInt (moneyKey, out _money);
				dict.TryGetString (sceneNameKey, out _sceneName);
				dict.TryGetString (spriteTextureKey, out _spriteTexture);
				dict.TryGetString (englishNameKey, out _englishName);
			}
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			// The current field is the fallback, so a key with no saved data keeps its definition
			// value.
			_money = GDEDataManager.GetInt (_key + "_" + moneyKey, _money);
			_sceneName = GDEDataManager.GetString (_key + "_" + sceneNameKey, _sceneName);
			_spriteTexture = GDEDataManager.GetString (_key + "_" + spriteTextureKey, _spriteTexture);
			_englishName = GDEDataManager.GetString (_key + "_" + englishNameKey, _englishName);
		}

		/// <summary>
		/// Calls ResetToDefault on the stored money entry, then rereads money from the record
		/// dictionary without the setter, so no save follows.
		/// </summary>
		public void Reset_money()
		{
			GDEDataManager.ResetToDefault (_key, moneyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (moneyKey, out _money);	
		}

		public void Reset_sceneName()
		{
			GDEDataManager.ResetToDefault (_key, sceneNameKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (sceneNameKey, out _sceneName);	
		}

		public void Reset_spriteTexture()
		{
			GDEDataManager.ResetToDefault (_key, spriteTextureKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (spriteTextureKey, out _spriteTexture);	
		}

		public void Reset_englishName()
		{
			GDEDataManager.ResetToDefault (_key, englishNameKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (englishNameKey, out _englishName);	
		}

        /// <summary>
        /// Calls ResetToDefault for all four keys, then reloads through LoadFromDict, which reruns
        /// LoadFromSavedData on the refreshed fields.
        /// </summary>
        public void ResetAll ()
		{
			GDEDataManager.ResetToDefault (_key, sceneNameKey);
			GDEDataManager.ResetToDefault (_key, moneyKey);
			GDEDataManager.ResetToDefault (_key, spriteTextureKey);
			GDEDataManager.ResetToDefault (_key, englishNameKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			LoadFromDict (_key, dict);

		}
		#endregion
	}
}
