/*
 * Describes one navigation node: its module, its parent node, display names, link and target,
 * ordering, visibility, page size, rewrite text, metadata and template names, and two timestamps.
 * Properties only store and return values; nothing here checks that parent refers to an existing
 * node or that orderid is unique.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// NaviBar:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class NaviBar
	{
		public NaviBar()
		{}
		#region Model
		private int _id;
		private int _moduleid;
		/// <summary>
		/// parent and orderid start at 0 and accept any int, including negative values.
		/// </summary>
		private int _parent;
		private string _name= "";
		private string _en_name= "";
		private string _jumplink= "";
		/// <summary>
		/// target and ishide are booleans defaulting to false.
		/// </summary>
		private bool _target;
		private int _orderid;
		private bool _ishide;
		/// <summary>
		/// pagesize is stored as given; a value of 0 or below is not rejected here.
		/// </summary>
		private int _pagesize;
		private string _rewrite= "";
		private string _keyword= "";
		private string _description= "";
		private string _templatelist= "";
		private string _templateinfo= "";
		/// <summary>
		/// Unset timestamps read DateTime.MinValue.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int moduleid
		{
			set{ _moduleid=value;}
			get{return _moduleid;}
		}
		public int parent
		{
			set{ _parent=value;}
			get{return _parent;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string en_name
		{
			set{ _en_name=value;}
			get{return _en_name;}
		}
		public string jumplink
		{
			set{ _jumplink=value;}
			get{return _jumplink;}
		}
		public bool target
		{
			set{ _target=value;}
			get{return _target;}
		}
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public bool ishide
		{
			set{ _ishide=value;}
			get{return _ishide;}
		}
		public int pagesize
		{
			set{ _pagesize=value;}
			get{return _pagesize;}
		}
		public string rewrite
		{
			set{ _rewrite=value;}
			get{return _rewrite;}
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
		public string templatelist
		{
			set{ _templatelist=value;}
			get{return _templatelist;}
		}
		public string templateinfo
		{
			set{ _templateinfo=value;}
			get{return _templateinfo;}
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
