namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Tag，标签
	/// </summary>
	public class Tag
	{
		#region Model
		private int _id;
		private string _name="";
		private string _url="";
		/// <summary>
		/// Both flags default to false and the text fields to "", so an unset tag has isbold and
		/// issearch false.
		/// </summary>
		private bool _isbold;
		private string _color="";
		private bool _issearch;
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
		public string url
		{
			set{ _url=value;}
			get{return _url;}
		}
		public bool isbold
		{
			set{ _isbold=value;}
			get{return _isbold;}
		}
		public string color
		{
			set{ _color=value;}
			get{return _color;}
		}
		public bool issearch
		{
			set{ _issearch=value;}
			get{return _issearch;}
		}
		#endregion Model
	}
}
