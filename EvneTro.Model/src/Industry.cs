namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Industry 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Industry
	{
		#region Model
		/// <summary>
		/// Industry_Sub rows point here through their parent field, which holds this id.
		/// </summary>
		private int _id ;
		private string _name = "" ;
		/// <summary>
		/// ID
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 行业类名
		/// </summary>
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		#endregion Model

	}
}
