namespace EvneTro.Model
{
	/// <summary>
	/// 实体类User_Class，后台用户类别
	/// </summary>
	public class User_Class
	{
		#region Model
		private int _id;
		private string _name="";
		/// <summary>
		/// power starts as "" and stays non-null on a fresh instance unless null is assigned.
		/// </summary>
		private string _power="";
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
		public string power
		{
			set{ _power=value;}
			get{return _power;}
		}
		#endregion Model
	}
}
