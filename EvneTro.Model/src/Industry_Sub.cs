namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Industry_Sub 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Industry_Sub
	{
		#region Model
		private int _id ;
		private string _name = "" ;
		/// <summary>
		/// Holds the id of a parent Industry; an unset parent reads as 0, so a sub-item created
		/// without it points at no chosen parent.
		/// </summary>
		private int _parent ;
		/// <summary>
		/// 自增列
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 行业子项名称
		/// </summary>
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 父节点
		/// </summary>
		public int parent
		{
			set{ _parent=value;}
			get{return _parent;}
		}
		#endregion Model

	}
}
