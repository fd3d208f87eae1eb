using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Visit_Site:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class Visit_Site
	{
		public Visit_Site()
		{}
		#region Model
		private int _id;
		private string _pagename="";
		private string _pageurl="";
		/// <summary>
		/// Unlike the review classes, ip here is described as the visitor's IP, with no location
		/// suffix.
		/// </summary>
		private string _ip="";
		private string _os="";
		private string _browser="";
		private DateTime _addtime;
		/// <summary>
		/// addtime and updatetime can differ when one record is reused across repeat visits, which
		/// number counts.
		/// </summary>
		private DateTime _updatetime;
		/// <summary>
		/// Visit count is a plain int with no overflow guard; it starts at 0 and whatever updates
		/// it must increment it.
		/// </summary>
		private int _number;
		private int _naviid;
		/// <summary>
		/// ID
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 页面标题
		/// </summary>
		public string pagename
		{
			set{ _pagename=value;}
			get{return _pagename;}
		}
		/// <summary>
		/// 页面链接地址
		/// </summary>
		public string pageurl
		{
			set{ _pageurl=value;}
			get{return _pageurl;}
		}
		/// <summary>
		/// 访问者IP
		/// </summary>
		public string ip
		{
			set{ _ip=value;}
			get{return _ip;}
		}
		/// <summary>
		/// 操作系统
		/// </summary>
		public string os
		{
			set{ _os=value;}
			get{return _os;}
		}
		/// <summary>
		/// 访问者使用的浏览器
		/// </summary>
		public string browser
		{
			set{ _browser=value;}
			get{return _browser;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime updatetime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// 访问次数
		/// </summary>
		public int number
		{
			set{ _number=value;}
			get{return _number;}
		}
		/// <summary>
		/// 单页id
		/// </summary>
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
		}
		#endregion Model

	}
}
