namespace EvneTro.Model
{
	/// <summary>
	/// 实体类DownLoad_Class，下载分类
	/// </summary>
	public class DownLoad_Class
	{
		#region Model
		/// <summary>
		/// Strings start as "" and ints as 0, so a fresh instance holds no nulls until a setter is
		/// given one.
		/// </summary>
		private int _id;
		private string _name="";
		private int _orderid;
		private int _naviid;
		private string _keyword="";
		private string _description="";
		private int _parent;
		private string _intro="";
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
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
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
		public int parent
		{
			set{ _parent=value;}
			get{return _parent;}
		}
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		#endregion Model
	}
}
