namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Member_Class，会员类别
	/// </summary>
	public class Member_Class
	{
		#region Model
		private int _id;
		/// <summary>
		/// name starts as "", so a new instance returns no null until one is assigned.
		/// </summary>
		private string _name="";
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
		#endregion Model
	}
}
