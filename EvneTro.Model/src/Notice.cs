/*
 * Holds one notice record with title, styling, body text, metadata, click count, user id and two
 * timestamps, each exposed through a plain property that stores exactly what is assigned.
 */
using System;
namespace EvneTro.Model
{

	/// <summary>
	/// 公告存放实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Notice
	{
		#region Model
		private int _id;
		/// <summary>
		/// Text fields begin as "" so a new notice reads empty strings rather than null.
		/// </summary>
		private string _title="";
		private bool _t_isbold;
		private string _t_color="";
		private string _content="";
		private string _keyword="";
		private string _description="";
		/// <summary>
		/// clicks is an int counter with no increment logic here; callers set it directly.
		/// </summary>
		private int _clicks;
		private int _userid;
		/// <summary>
		/// addtime and updatetime stay DateTime.MinValue until set.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public bool t_isbold
		{
			set{ _t_isbold=value;}
			get{return _t_isbold;}
		}
		public string t_color
		{
			set{ _t_color=value;}
			get{return _t_color;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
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
		public int clicks
		{
			set{ _clicks=value;}
			get{return _clicks;}
		}
		public int userid
		{
			set{ _userid=value;}
			get{return _userid;}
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
