/*
 * Carries one review record tied to a member, a navigation entry and a download, plus client
 * details, as plain properties that store whatever they are given.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// download_review:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class DownLoad_Review
	{
		public DownLoad_Review()
		{}
		#region Model
		private int _id;
		private int _memberid;
		private int _naviid;
		private int _downloadid;
		/// <summary>
		/// The string fields start as "" so an unfilled review reads empty text, not null; the
		/// setters do not block null.
		/// </summary>
		private string _nickname= "";
		private string _content= "";
		/// <summary>
		/// Left unset, addtime stays DateTime.MinValue.
		/// </summary>
		private DateTime _addtime;
		private string _ip= "";
		private string _os= "";
		private string _browser= "";
		/// <summary>
		/// Both flags default to false until set; the class itself never reads or changes them.
		/// </summary>
		private bool _ishide;
		private bool _isaudit;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int memberid
		{
			set{ _memberid=value;}
			get{return _memberid;}
		}
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
		}
		public int downloadid
		{
			set{ _downloadid=value;}
			get{return _downloadid;}
		}
		public string nickname
		{
			set{ _nickname=value;}
			get{return _nickname;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string ip
		{
			set{ _ip=value;}
			get{return _ip;}
		}
		public string os
		{
			set{ _os=value;}
			get{return _os;}
		}
		public string browser
		{
			set{ _browser=value;}
			get{return _browser;}
		}
		/// <summary>
		/// 是否隐藏不显示
		/// </summary>
		public bool ishide
		{
			set{ _ishide=value;}
			get{return _ishide;}
		}
		public bool isaudit
		{
			set{ _isaudit=value;}
			get{return _isaudit;}
		}
		#endregion Model

	}
}
