/*
 * Holds one site config record as pass-through properties: an int id, ten strings and one bool,
 * with nothing computed or validated. Values live per instance; the class keeps no static copy, so
 * each new Site_Config starts with empty strings.
 */
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Site_Config
	/// </summary>
	public class Site_Config
	{
        public Site_Config()
		{}
		#region Model
		private int _id;
		private string _name="";
		private string _logo="";
		private string _keyword="";
		private string _description="";
		private string _notice="";
		private string _copyright="";
		private string _icp="";
		/// <summary>
		/// _statiscode, like the other strings, starts as "" and is stored exactly as given, with
		/// no escaping or trimming.
		/// </summary>
		private string _statiscode="";
		private string _template="";
		/// <summary>
		/// _suffix is a plain string; no format is enforced on it.
		/// </summary>
		private string _suffix="";
		/// <summary>
		/// _isvisit reads false when never set.
		/// </summary>
		private bool _isvisit;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string logo
		{
			set{ _logo=value;}
			get{return _logo;}
		}
		public string keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public string description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public string notice
		{
			set{ _notice=value;}
			get{return _notice;}
		}
		public string copyright
		{
			set{ _copyright=value;}
			get{return _copyright;}
		}
		public string icp
		{
			set{ _icp=value;}
			get{return _icp;}
		}
		public string statiscode
		{
			set{ _statiscode=value;}
			get{return _statiscode;}
		}
		public string template
		{
			set{ _template=value;}
			get{return _template;}
		}
		public string suffix
		{
			set{ _suffix=value;}
			get{return _suffix;}
		}
		public bool isvisit
		{
			set{ _isvisit=value;}
			get{return _isvisit;}
		}
		#endregion Model

	}
}
