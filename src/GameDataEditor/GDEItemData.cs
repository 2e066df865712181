/*
 * Holds one item entry's unlock flag and price. LoadFromDict takes the values from the data file's
 * dictionary, then LoadFromSavedData replaces each with a saved value when one exists, passing the
 * file value as the fallback. The setters write back only on a real change, so assigning the value
 * already held saves nothing.
 */
namespace GameDataEditor
{
    /// <summary>
    /// One unlockable item (a paint, a wheel or a board) and its price, each saved under
    /// "&lt;entry key&gt;_&lt;field key&gt;".
    /// </summary>
    public class GDEItemData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string isunlcokKey = "isunlcok";
        protected static string moneyKey = "money";


        //################################
        // Member Variables.
        //################################

        #region Member Variables
        protected bool _isunlcok;
        protected int _money;
        #endregion

        #region Properties

        public bool isunlcok
        {
            get { return _isunlcok; }
            // This saves under the entry key plus "_isunlcok"; for an entry "item3" that is
            // "item3_isunlcok".
            set { if (_isunlcok != value) { _isunlcok = value; GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok); } }
        }

        public int money
        {
            get { return _money; }
            set { if (_money != value) { _money = value; GDEDataManager.SetInt(_key + "_" + moneyKey, _money); } }
        }
		#endregion

		#region Constructors

		public GDEItemData()
        {
            _key = string.Empty;
        }

        public GDEItemData(string key)
        {
            _key = key;
        }
		#endregion

		#region Public Functions
		public override void LoadFromDict (string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict != null) {
				dict.TryGetBool (isunlcokKey, out _isunlcok);
				dict.TryGetInt (moneyKey, out _money);
			}
			// This runs even when dict is null, so saved values still load over the fields'
			// current contents.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			_isunlcok = GDEDataManager.GetBool (_key + "_" + isunlcokKey, _isunlcok);
			_money = GDEDataManager.GetInt (_key + "_" + moneyKey, _money);
		}

        /// <summary>
        /// Clears both saved values, then reloads so the fields show the entry's defaults again.
        /// </summary>
        public void ResetAll ()
		{
			// Clearing comes before the reload. In the other order, LoadFromSavedData would read
			// the old saved values straight back.
			GDEDataManager.ResetToDefault (_key, isunlcokKey);
			GDEDataManager.ResetToDefault (_key, moneyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			LoadFromDict (_key, dict);

		}
		#endregion
	}
}
