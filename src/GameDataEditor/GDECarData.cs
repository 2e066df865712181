/*
 * Holds one car record's values in typed fields and keeps them in step with GDEDataManager, which
 * stores each value under the record key, an underscore and a field name. LoadFromDict fills the
 * fields from a definition dictionary, then LoadFromSavedData overrides them with any saved
 * values, so saved progress takes precedence over definition values. Property setters save only
 * when a value changes, while the three item lists are saved only when their Set_ method is
 * called. The Reset_ methods and ResetAll call ResetToDefault on stored entries and then reread
 * the affected fields, so the object again matches what GDEDataManager holds.
 */
namespace GameDataEditor
{
    /// <summary>
    /// Car record with scalar, string and item-valued fields plus three GDEItemData lists; every
    /// field is addressed in storage as _key + "_" + its key constant.
    /// </summary>
    public class GDECarData : IGDEData
    {
        //################################
        // Constant Members
        //################################

        protected static string isunlcokKey = "isunlcok";
        protected static string moneyKey = "money";
        protected static string nowLanLevelKey = "nowLanLevel";
        protected static string nowLevelKey = "nowLevel";
		protected static string upDateMoneyKey = "upDateMoney";
		protected static string ageKey = "age";
        protected static string speedKey = "speed";
        protected static string handlKey = "handl";
		protected static string speedAddKey = "speedAdd";
        protected static string handlAddKey = "handlAdd";
		protected static string scoreAdKey = "scoreAd";
		protected static string toshowKey = "toshow";
		protected static string fullUpdatekeyKey = "fullUpdatekey";
		protected static string buycarneedrealmoneyKey = "buycarneedrealmoney";
        protected static string buycarkeykeyKey = "buycarkeykey";
		protected static string playerNameKey = "playerName";
		protected static string sexKey = "sex";
		protected static string comefromKey = "comefrom";
		protected static string headimageKey = "headimage";
		protected static string nowpaintKey = "nowpaint";
        protected static string nowwheelKey = "nowwheel";

		/// <summary>
		/// List keys; each list is saved and loaded as a whole through SetCustomList and
		/// GetCustomList, not element by element.
		/// </summary>
		protected static string paint_listKey = "paint_list";
		protected static string wheel_listKey = "wheel_list";
		protected static string borad_listKey = "borad_list";
		//################################
		// Member Variables.
		//################################

		#region Member Variables
		protected bool _isunlcok;
		protected int _money;
		protected int _nowLanLevel;
		protected int _nowLevel;
		protected int _upDateMoney;
		protected int _age;
        protected float _speed;
        protected float _handl;
		protected float _speedAdd;
        protected float _handlAdd;
		protected float _scoreAd;
		protected string _toshow;
		protected string _fullUpdatekey;
		protected string _buycarneedrealmoney;
		protected string _buycarkeykey;
		protected string _playerName;
		protected string _sex;
		protected string _comefrom;
		protected string _headimage;
		/// <summary>
		/// Current paint and wheel items; in the definition dictionary they appear only as a key
		/// string, which LoadFromDict resolves through GDEDataManager.DataDictionary.
		/// </summary>
		protected GDEItemData _nowpaint;
        protected GDEItemData _nowwheel;

        /// <summary>
        /// Public lists with no setter logic: adding, removing or editing elements changes only
        /// memory until Set_paint_list, Set_wheel_list or Set_borad_list is called.
        /// </summary>
        public System.Collections.Generic.List<GDEItemData> paint_list;
        public System.Collections.Generic.List<GDEItemData> wheel_list;
        public System.Collections.Generic.List<GDEItemData> borad_list;
        #endregion

        #region Properties

        public bool isunlcok
        {
            get { return _isunlcok; }
            // Every setter follows this pattern: compare with the current value and, only on a
            // difference, store it and save it. With _key "car1", setting isunlcok from false to
            // true saves under "car1_isunlcok"; setting it to true a second time saves nothing.
            set { if (_isunlcok != value) { _isunlcok = value; GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok); } }
        }

        public int money
        {
            get { return _money; }
            set { if (_money != value) { _money = value; GDEDataManager.SetInt(_key + "_" + moneyKey, _money); } }
        }

        public int nowLanLevel
        {
            get { return _nowLanLevel; }
            set { if (_nowLanLevel != value) { _nowLanLevel = value; GDEDataManager.SetInt(_key + "_" + nowLanLevelKey, _nowLanLevel); } }
        }

        public int nowLevel
        {
            get { return _nowLevel; }
            set { if (_nowLevel != value) { _nowLevel = value; GDEDataManager.SetInt(_key + "_" + nowLevelKey, _nowLevel); } }
        }

        public int upDateMoney
        {
            get { return _upDateMoney; }
            set { if (_upDateMoney != value) { _upDateMoney = value; GDEDataManager.SetInt(_key + "_" + upDateMoneyKey, _upDateMoney); } }
        }

        public int age
        {
            get { return _age; }
            set { if (_age != value) { _age = value; GDEDataManager.SetInt(_key + "_" + ageKey, _age); } }
        }

        public float speed
        {
            get { return _speed; }
            // Float comparison is exact, so even 1.0f against 1.0000001f counts as a change and is
            // saved.
            set { if (_speed != value) { _speed = value; GDEDataManager.SetFloat(_key+"_"+speedKey, _speed); } }
        }

        public float handl
        {
            get { return _handl; }
            set { if (_handl != value) { _handl = value; GDEDataManager.SetFloat(_key + "_" + handlKey, _handl); } }
        }

        public float speedAdd
        {
            get { return _speedAdd; }
            set { if (_speedAdd != value) { _speedAdd = value; GDEDataManager.SetFloat(_key + "_" + speedAddKey, _speedAdd); } }
        }

        public float handlAdd
        {
            get { return _handlAdd; }
            set { if (_handlAdd != value) { _handlAdd = value; GDEDataManager.SetFloat(_key + "_" + handlAddKey, _handlAdd); } }
        }

        public float scoreAd
        {
            get { return _scoreAd; }
            set { if (_scoreAd != value) { _scoreAd = value; GDEDataManager.SetFloat(_key + "_" + scoreAdKey, _scoreAd); } }
        }

        public string toshow
        {
            get { return _toshow; }
            // String != compares content, so assigning an equal string built elsewhere does not
            // save again.
            set { if (_toshow != value) { _toshow = value; GDEDataManager.SetString(_key + "_" + toshowKey, _toshow); } }
        }

        public string fullUpdatekey
        {
            get { return _fullUpdatekey; }
            set { if (_fullUpdatekey != value) { _fullUpdatekey = value; GDEDataManager.SetString(_key + "_" + fullUpdatekeyKey, _fullUpdatekey); } }
        }

        public string buycarneedrealmoney
        {
            get { return _buycarneedrealmoney; }
            set { if (_buycarneedrealmoney != value) { _buycarneedrealmoney = value; GDEDataManager.SetString(_key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney); } }
        }

        public string buycarkeykey
        {
            get { return _buycarkeykey; }
            set { if (_buycarkeykey != value) { _buycarkeykey = value; GDEDataManager.SetString(_key + "_" + buycarkeykeyKey, _buycarkeykey); } }
        }
        
        public string playerName
        {
            get { return _playerName; }
            set { if (_playerName != value) { _playerName = value; GDEDataManager.SetString(_key + "_" + playerNameKey, _playerName); } }
        }

        public string sex
        {
            get { return _sex; }
            set { if (_sex != value) { _sex = value; GDEDataManager.SetString(_key + "_" + sexKey, _sex); } }
        }

        public string comefrom
        {
            get { return _comefrom; }
            set { if (_comefrom != value) { _comefrom = value; GDEDataManager.SetString(_key + "_" + comefromKey, _comefrom); } }
        }

        public string headimage
        {
            get { return _headimage; }
            set { if (_headimage != value) { _headimage = value; GDEDataManager.SetString(_key + "_" + headimageKey, _headimage); } }
        }

        public GDEItemData nowpaint
        {
            get { return _nowpaint; }
            // The item is saved with SetCustom under _key + "_nowpaint"; Reset_nowpaint also
            // assigns through this setter, so it can save during a reset.
            set { if (_nowpaint != value) { _nowpaint = value; GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint); } }
        }

        public GDEItemData nowwheel
        {
            get { return _nowwheel; }
            set { if (_nowwheel != value) { _nowwheel = value; GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel); } }
        }

        /// <summary>
        /// Writes the whole paint_list under _key + "_paint_list"; call it after changing the list
        /// or its items, or the change is not stored.
        /// </summary>
        public void Set_paint_list()
        {
            GDEDataManager.SetCustomList<GDEItemData>(_key+ "_" + paint_listKey, paint_list);
        }

        public void Set_wheel_list()
        {
            GDEDataManager.SetCustomList<GDEItemData>(_key+"_"+wheel_listKey, wheel_list);
        }

        public void Set_borad_list()
        {
            GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
        }
		#endregion

		#region Constructors

		/// <summary>
		/// _key stays empty until LoadFromDict or LoadFromSavedData assigns the record key.
		/// </summary>
		public GDECarData()
        {
            _key = string.Empty;
        }

        public GDECarData(string key)
        {
            _key = key;
        }
		#endregion

		#region Public Functions
		/// <summary>
		/// Sets _key, copies definition values from dict into the fields, then always applies saved
		/// values on top. When dict is null the fields keep what they held before the saved-data
		/// pass.
		/// </summary>
		public override void LoadFromDict (string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict != null) {
				dict.TryGetBool (isunlcokKey, out _isunlcok);
				dict.TryGetInt (moneyKey, out _money);
				dict.TryGetInt (nowLanLevelKey, out _nowLanLevel);
				dict.TryGetInt (nowLevelKey, out _nowLevel);
				dict.TryGetInt (upDateMoneyKey, out _upDateMoney);
				dict.TryGetInt (ageKey, out _age);
				dict.TryGetFloat (speedKey, out _speed);
				dict.TryGetFloat (handlKey, out _handl);
                dict.TryGetFloat (speedAddKey, out _speedAdd);
                dict.TryGetFloat (handlAddKey, out _handlAdd);
				dict.TryGetFloat (scoreAdKey, out _scoreAd);
				dict.TryGetString (toshowKey, out _toshow);
				dict.TryGetString (fullUpdatekeyKey, out _fullUpdatekey);
				dict.TryGetString (buycarneedrealmoneyKey, out _buycarneedrealmoney);
                dict.TryGetString (buycarkeykeyKey, out _buycarkeykey);
				dict.TryGetString (playerNameKey, out _playerName);
				dict.TryGetString (sexKey, out _sex);
				dict.TryGetString (comefromKey, out _comefrom);
				dict.TryGetString (headimageKey, out _headimage);
                // The dictionary holds the key of another record rather than the item itself; that
                // key is looked up in GDEDataManager.DataDictionary to produce the GDEItemData.
                string key_p;
                dict.TryGetString(nowpaintKey, out key_p);
                GDEDataManager.DataDictionary.TryGetCustom<string, object, GDEItemData>(key_p, out _nowpaint);
                string key_w;
                dict.TryGetString(nowwheelKey, out key_w);
                GDEDataManager.DataDictionary.TryGetCustom<string, object, GDEItemData>(key_w, out _nowwheel);
                // Lists come straight from the definition dictionary and are replaced again if
                // saved lists exist.
                dict.TryGetCustomList(paint_listKey, out paint_list);
                dict.TryGetCustomList(wheel_listKey, out wheel_list);
                dict.TryGetCustomList(borad_listKey, out borad_list);
            }
            // Runs even with a null dict, so saved values are applied either way.
            LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Each getter is given the field's current value as its fallback, so a key with no saved
		/// data keeps the value from LoadFromDict. If dict gave money 100 and "car1_money" was
		/// saved as 250, money ends at 250; with nothing saved it stays 100. Called on its own, the
		/// fallbacks are whatever the fields already hold.
		/// </summary>
		public override void LoadFromSavedData (string dataKey)
		{
			_key = dataKey;
			_isunlcok = GDEDataManager.GetBool (_key + "_" + isunlcokKey, _isunlcok);
			_money = GDEDataManager.GetInt (_key + "_" + moneyKey, _money);
			_nowLanLevel = GDEDataManager.GetInt (_key + "_" + nowLanLevelKey, _nowLanLevel);
			_nowLevel = GDEDataManager.GetInt (_key + "_" + nowLevelKey, _nowLevel);
			_upDateMoney = GDEDataManager.GetInt (_key + "_" + upDateMoneyKey, _upDateMoney);
			_age = GDEDataManager.GetInt (_key + "_" + ageKey, _age);
			_speed = GDEDataManager.GetFloat (_key + "_" + speedKey, _speed);
			_handl = GDEDataManager.GetFloat (_key + "_" + handlKey, _handl);
            _speedAdd = GDEDataManager.GetFloat(_key + "_" + speedAddKey, _speedAdd);
            _handlAdd = GDEDataManager.GetFloat(_key + "_" + handlAddKey, _handlAdd);
			_scoreAd = GDEDataManager.GetFloat (_key + "_" + scoreAdKey, _scoreAd);
			_toshow = GDEDataManager.GetString (_key + "_" + toshowKey, _toshow);
			_fullUpdatekey = GDEDataManager.GetString (_key + "_" + fullUpdatekeyKey, _fullUpdatekey);
			_buycarneedrealmoney = GDEDataManager.GetString (_key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney);
			_buycarkeykey = GDEDataManager.GetString (_key + "_" + buycarkeykeyKey, _buycarkeykey);
			_playerName = GDEDataManager.GetString (_key + "_" + playerNameKey, _playerName);
			_sex = GDEDataManager.GetString (_key + "_" + sexKey, _sex);
			_comefrom = GDEDataManager.GetString (_key + "_" + comefromKey, _comefrom);
			_headimage = GDEDataManager.GetString (_key + "_" + headimageKey, _headimage);
			// Saved items and lists are read under the same _key + "_" + name keys that the
			// setters and Set_ methods write.
			_nowpaint = GDEDataManager.GetCustom<GDEItemData> (_key + "_" + nowpaintKey, _nowpaint);
			_nowwheel = GDEDataManager.GetCustom<GDEItemData> (_key + "_" + nowwheelKey, _nowwheel);
			paint_list = GDEDataManager.GetCustomList<GDEItemData> (_key + "_" + paint_listKey, paint_list);
			wheel_list = GDEDataManager.GetCustomList<GDEItemData> (_key + "_" + wheel_listKey, wheel_list);
			borad_list = GDEDataManager.GetCustomList<GDEItemData> (_key + "_" + borad_listKey, borad_list);
		}

		/// <summary>
		/// Each scalar reset calls ResetToDefault for this one field, fetches the record dictionary
		/// for _key with Get, and rereads only this field from it. The field is written directly,
		/// not through the setter, so nothing is saved again.
		/// </summary>
		public void Reset_isunlcok()
		{
			GDEDataManager.ResetToDefault (_key, isunlcokKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetBool (isunlcokKey, out _isunlcok);	
		}

		public void Reset_money()
		{
			GDEDataManager.ResetToDefault (_key, moneyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (moneyKey, out _money);	
		}

		public void Reset_nowLanLevel()
		{
			GDEDataManager.ResetToDefault (_key, nowLanLevelKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (nowLanLevelKey, out _nowLanLevel);	
		}

		public void Reset_nowLevel()
		{
			GDEDataManager.ResetToDefault (_key, nowLevelKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (nowLevelKey, out _nowLevel);	
		}

		public void Reset_upDateMoney()
		{
			GDEDataManager.ResetToDefault (_key, upDateMoneyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (upDateMoneyKey, out _upDateMoney);	
		}

		public void Reset_age()
		{
			GDEDataManager.ResetToDefault (_key, ageKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetInt (ageKey, out _age);	
		}


        public void Reset_speed()
        {
            GDEDataManager.ResetToDefault(_key, speedKey);
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(speedKey, out _speed);
        }

        public void Reset_handl()
        {
            GDEDataManager.ResetToDefault(_key, handlKey);
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(handlKey, out _handl);
        }

		public void Reset_speedAdd()
		{
			GDEDataManager.ResetToDefault (_key, speedAddKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetFloat (speedAddKey, out _speedAdd);	
		}

        public void Reset_handlAdd()
        {
            GDEDataManager.ResetToDefault(_key, handlAddKey);
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(handlAddKey, out _handlAdd);
        }

		public void Reset_scoreAd()
		{
			GDEDataManager.ResetToDefault (_key, scoreAdKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetFloat (scoreAdKey, out _scoreAd);	
		}

		public void Reset_toshow()
		{
			GDEDataManager.ResetToDefault (_key, toshowKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (toshowKey, out _toshow);	
		}

		public void Reset_fullUpdatekey()
		{
			GDEDataManager.ResetToDefault (_key, fullUpdatekeyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (fullUpdatekeyKey, out _fullUpdatekey);	
		}

		public void Reset_buycarneedrealmoney()
		{
			GDEDataManager.ResetToDefault (_key, buycarneedrealmoneyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (buycarneedrealmoneyKey, out _buycarneedrealmoney);	
		}

		public void Reset_buycarkeykey()
		{
			GDEDataManager.ResetToDefault (_key, buycarkeykeyKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (buycarkeykeyKey, out _buycarkeykey);	
		}

		public void Reset_playerName()
		{
			GDEDataManager.ResetToDefault (_key, playerNameKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (playerNameKey, out _playerName);	
		}

		public void Reset_sex()
		{
			GDEDataManager.ResetToDefault (_key, sexKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (sexKey, out _sex);	
		}

		public void Reset_comefrom()
		{
			GDEDataManager.ResetToDefault (_key, comefromKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (comefromKey, out _comefrom);	
		}

		public void Reset_headimage()
		{
			GDEDataManager.ResetToDefault (_key, headimageKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			dict.TryGetString (headimageKey, out _headimage);	
		}

		/// <summary>
		/// Item reset first resolves the item from the key string in the record dictionary. It then
		/// asks for a saved item under _key + "_nowpaint", using the resolved item as fallback. The
		/// result goes through the property, which saves only if it differs from the item just
		/// resolved. Finally ResetAll is called on the item so its own fields are reset as well.
		/// </summary>
		public void Reset_nowpaint()
		{
			GDEDataManager.ResetToDefault (_key, nowpaintKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			string customKey;
			dict.TryGetString (nowpaintKey, out customKey);
			GDEDataManager.DataDictionary.TryGetCustom<string, object, GDEItemData>(customKey, out _nowpaint);	
			// Assigning through the property rather than the field is what lets this step save.
			nowpaint = GDEDataManager.GetCustom<GDEItemData> (_key + "_" + nowpaintKey, _nowpaint);
			// Reset cascades into the nested item's own data.
			nowpaint.ResetAll ();
		}

        public void Reset_nowwheel()
        {
            GDEDataManager.ResetToDefault(_key, nowwheelKey);
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string customKey;
            dict.TryGetString(nowwheelKey, out customKey);
            GDEDataManager.DataDictionary.TryGetCustom<string, object, GDEItemData>(customKey, out _nowwheel);
            nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
            nowwheel.ResetAll();
        }

        /// <summary>
        /// List reset rereads the list from the record dictionary, prefers a saved list when one
        /// exists, then calls ResetAll on each element. Unlike Reset_nowpaint, the result goes to
        /// the field, so no list is saved here.
        /// </summary>
        public void Reset_paint_list()
		{
			GDEDataManager.ResetToDefault (_key, paint_listKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get (_key, out dict);
			// This dictionary list becomes the fallback for the saved-list lookup on the next
			// line.
			dict.TryGetCustomList<string, object, GDEItemData>(paint_listKey, out paint_list);	
			paint_list = GDEDataManager.GetCustomList<GDEItemData> (_key + "_" + paint_listKey, paint_list);
			// ForEach runs ResetAll on every element, so the reset reaches each item's own data.
			paint_list.ForEach (x => {
				x.ResetAll ();
			});
		}

        public void Reset_wheel_list()
        {
            GDEDataManager.ResetToDefault(_key, wheel_listKey);
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<string, object, GDEItemData>(wheel_listKey, out wheel_list);
            wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
            wheel_list.ForEach(x => {
                x.ResetAll();
            });
        }

        public void Reset_borad_list()
        {
            GDEDataManager.ResetToDefault(_key, borad_listKey);
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<string, object, GDEItemData>(borad_listKey, out borad_list);
            borad_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
            borad_list.ForEach(x =>
            {
                x.ResetAll();
            });
        }

        /// <summary>
        /// Calls ResetToDefault for all 24 field keys, runs the item and list resets, then reloads
        /// every field.
        /// </summary>
        public void ResetAll ()
		{
			GDEDataManager.ResetToDefault (_key, isunlcokKey);
			GDEDataManager.ResetToDefault (_key, moneyKey);
			GDEDataManager.ResetToDefault (_key, speedKey);
			GDEDataManager.ResetToDefault (_key, handlKey);
			GDEDataManager.ResetToDefault (_key, nowLanLevelKey);
			GDEDataManager.ResetToDefault (_key, nowLevelKey);
			GDEDataManager.ResetToDefault (_key, nowpaintKey);
            GDEDataManager.ResetToDefault(_key, nowwheelKey);
            GDEDataManager.ResetToDefault (_key, toshowKey);
			GDEDataManager.ResetToDefault (_key, paint_listKey);
            GDEDataManager.ResetToDefault(_key, wheel_listKey);
            GDEDataManager.ResetToDefault (_key, borad_listKey);
			GDEDataManager.ResetToDefault (_key, speedAddKey);
			GDEDataManager.ResetToDefault (_key, handlAddKey);
			GDEDataManager.ResetToDefault (_key, upDateMoneyKey);
			GDEDataManager.ResetToDefault (_key, fullUpdatekeyKey);
			GDEDataManager.ResetToDefault (_key, buycarneedrealmoneyKey);
			GDEDataManager.ResetToDefault (_key, buycarkeykeyKey);
			GDEDataManager.ResetToDefault (_key, playerNameKey);
			GDEDataManager.ResetToDefault (_key, sexKey);
			GDEDataManager.ResetToDefault (_key, ageKey);
			GDEDataManager.ResetToDefault (_key, comefromKey);
			GDEDataManager.ResetToDefault (_key, headimageKey);
			GDEDataManager.ResetToDefault (_key, scoreAdKey);
			// Nested resets run after the key resets, so they resolve the restored keys before
			// resetting each item's own data.
			Reset_nowpaint ();
			Reset_nowwheel ();
			Reset_paint_list ();
			Reset_wheel_list ();
			Reset_borad_list ();
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get (_key, out dict);
			// Reloading last refreshes every field from the fresh definition dictionary;
			// LoadFromDict then reruns LoadFromSavedData, so any saved values still present
			// override those definition values.
			LoadFromDict (_key, dict);

		}
		#endregion
	}
}
