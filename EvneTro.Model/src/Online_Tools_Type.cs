namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Online_Tools_Type，在线客服类型
	/// </summary>
	public class Online_Tools_Type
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
