/*
 * Holds whether one level is open to play. LoadFromDict reads the file's value, LoadFromSavedData
 * then lets a saved value win, and the setter saves only when the flag actually changes.
 */
namespace GameDataEditor
{
    /// <summary>
    /// One level: whether it is open to play, saved under "&lt;entry key&gt;_isunlcok".
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string isunlcokKey = "isunlcok";


        //################################
        // Member Variables.
        //################################

        #region Member Variables
        protected bool _isunlcok;
        #endregion

        #region Properties

        public bool isunlcok
        {
            get { return _isunlcok; }
            // CarParkGameRule.Win sets this on the record after the current level. Because the
            // setter saves at once, a record fetched later through Main reads the new value.
            set { if (_isunlcok != value) { _isunlcok = value; GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok); } }
        }
		#endregion

		#region Constructors

		public GDELevelDataData()
        {
            _key = string.Empty;
        }

        public GDELevelDataData(string key)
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
			}
			// A null dict skips the file value, but saved data is still read.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			_isunlcok = GDEDataManager.GetBool (_key + "_" + isunlcokKey, _isunlcok);
		}
		#endregion
	}
}
