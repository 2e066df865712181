/*
 * Holds the player's coins, current level and chosen scene. LoadFromDict takes the file's values
 * and LoadFromSavedData then replaces each with its saved one; each setter saves at once, and only
 * on change.
 */
namespace GameDataEditor
{
    /// <summary>
    /// The player's progress: coins, current level and chosen scene, each saved under
    /// "&lt;entry key&gt;_&lt;field key&gt;".
    /// </summary>
    public class GDEUserDataData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string moneyKey = "money";
        protected static string nowlevelKey = "nowlevel";
        protected static string nowSceneKey = "nowScene";


        //################################
        // Member Variables.
        //################################

        #region Member Variables
        protected int _money;
        protected int _nowlevel;
        protected string _nowScene;
        #endregion

        #region Properties

        public int money
        {
            get { return _money; }
            // CarParkGameRule.SellOK adds to this with +=, which goes through the setter, so every
            // sale is saved as it happens; for example, 120 plus a 30 sale saves 150.
            set { if (_money != value) { _money = value; GDEDataManager.SetInt(_key + "_" + moneyKey, _money); } }
        }

        public int nowlevel
        {
            get { return _nowlevel; }
            // CarParkGameRule.Win unlocks the level numbered nowlevel + 1.
            set { if (_nowlevel != value) { _nowlevel = value; GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel); } }
        }

        public string nowScene
        {
            get { return _nowScene; }
            // SceneButton.OnClick sets this to its key, and each button's FreashSceneChoose
            // compares its own key with it to find the chosen one.
            set { if (_nowScene != value) { _nowScene = value; GDEDataManager.SetString(_key + "_" + nowSceneKey, _nowScene); } }
        }
		#endregion

		#region Constructors

		public GDEUserDataData()
        {
            _key = string.Empty;
        }

        public GDEUserDataData(string key)
        {
            _key = key;
        }
		#endregion

		#region Public Functions
		public override void LoadFromDict (string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict != null) {
				dict.TryGetInt (moneyKey, out _money);
				dict.TryGetInt (nowlevelKey, out _nowlevel);
				dict.TryGetString (nowSceneKey, out _nowScene);
			}
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			// The field's current value is the fallback, so without a saved value the file's value
			// stays.
			_money = GDEDataManager.GetInt (_key + "_" + moneyKey, _money);
			_nowlevel = GDEDataManager.GetInt (_key + "_" + nowlevelKey, _nowlevel);
			_nowScene = GDEDataManager.GetString (_key + "_" + nowSceneKey, _nowScene);
		}
		#endregion
	}
}
