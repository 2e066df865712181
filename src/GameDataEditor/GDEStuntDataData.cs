/*
 * Holds one stunt entry's name and score, read from the data file and then overridden by saved
 * values; StuntInfo.LoadData copies both into the scene's stunt list. Setters save under the entry
 * key, an underscore and the field key, and only on change.
 */
namespace GameDataEditor
{
    /// <summary>
    /// One kind of stunt: the name the scripts send and the score it gives, each saved under
    /// "&lt;entry key&gt;_&lt;field key&gt;".
    /// </summary>
    public class GDEStuntDataData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string nameKey = "name";
        protected static string scoreKey = "score";


        //################################
        // Member Variables.
        //################################

        #region Member Variables
        protected string _name;
        protected int _score;
        #endregion

        #region Properties

        public string name
        {
            get { return _name; }
            // StuntInfo.AddNewOne counts a stunt only when the name sent equals the name copied
            // from here, so changing this changes which stunt the entry scores.
            set { if (_name != value) { _name = value; GDEDataManager.SetString(_key + "_" + nameKey, _name); } }
        }

        public int score
        {
            get { return _score; }
            // This is the score StuntInfo passes to StuntInfoShow for each counted stunt.
            set { if (_score != value) { _score = value; GDEDataManager.SetInt(_key + "_" + scoreKey, _score); } }
        }
		#endregion

		#region Constructors

		public GDEStuntDataData()
        {
            _key = string.Empty;
        }

        public GDEStuntDataData(string key)
        {
            _key = key;
        }
		#endregion

		#region Public Functions
		public override void LoadFromDict (string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict != null) {
				dict.TryGetString (nameKey, out _name);
				dict.TryGetInt (scoreKey, out _score);
			}
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			_name = GDEDataManager.GetString (_key + "_" + nameKey, _name);
			_score = GDEDataManager.GetInt (_key + "_" + scoreKey, _score);
		}
		#endregion
	}
}
