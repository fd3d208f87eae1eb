/*
 * Holds one page item record in private fields behind properties that store and return values
 * unchanged; nothing is derived or validated.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Page_Item
	/// </summary>
	public class Page_Item
	{
        public Page_Item()
		{}
		#region Model
		private int _id;
		private int _pageid;
		private string _name="";
		private string _content="";
		/// <summary>
		/// _orderid is only stored; the class does not sort or renumber items by it.
		/// </summary>
		private int _orderid;
		/// <summary>
		/// Both dates stay DateTime.MinValue until set.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int pageid
		{
			set{ _pageid=value;}
			get{return _pageid;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public DateTime updatetime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		#endregion Model

	}
}
