/*
 * Represents one single-page record: title, body, the navigation entry it sits under, a picture
 * path, a click count, user and member ids, two timestamps and twenty generic text slots. Every
 * property is a direct get/set over its field with no validation, and the class has no explicit
 * constructor. A new instance reads "" for each string, 0 for each int and DateTime.MinValue for
 * both timestamps.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 单页存放实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Page
	{
		#region Model
		private int _id;
		private string _title="";
		private string _content="";
		/// <summary>
		/// naviid is just an int; nothing here checks it against a navigation record, and 0 is its
		/// default.
		/// </summary>
		private int _naviid;
		/// <summary>
		/// picpath is kept as raw text; the class neither checks that it is a path nor touches any
		/// file.
		/// </summary>
		private string _picpath="";
		private int _clicks;
		/// <summary>
		/// userid and memberid are stored side by side with no rule that one or the other must be
		/// set.
		/// </summary>
		private int _userid;
		private int _memberid;
		/// <summary>
		/// Nothing here keeps updatetime at or after addtime; each is assigned independently.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		/// <summary>
		/// expand1 to expand20 have no fixed meaning in this class; each starts as "" and holds
		/// whatever text a caller puts in.
		/// </summary>
		private string _expand1="";
		private string _expand2="";
		private string _expand3="";
		private string _expand4="";
		private string _expand5="";
		private string _expand6="";
		private string _expand7="";
		private string _expand8="";
		private string _expand9="";
		private string _expand10="";
		private string _expand11="";
		private string _expand12="";
		private string _expand13="";
		private string _expand14="";
		private string _expand15="";
		private string _expand16="";
		private string _expand17="";
		private string _expand18="";
		private string _expand19="";
		private string _expand20="";
		/// <summary>
		/// id reads 0 until assigned.
		/// </summary>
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
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
		}
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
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
		public int memberid
		{
			set{ _memberid=value;}
			get{return _memberid;}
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
		public string expand1
		{
			set{ _expand1=value;}
			get{return _expand1;}
		}
		public string expand2
		{
			set{ _expand2=value;}
			get{return _expand2;}
		}
		public string expand3
		{
			set{ _expand3=value;}
			get{return _expand3;}
		}
		public string expand4
		{
			set{ _expand4=value;}
			get{return _expand4;}
		}
		public string expand5
		{
			set{ _expand5=value;}
			get{return _expand5;}
		}
		public string expand6
		{
			set{ _expand6=value;}
			get{return _expand6;}
		}
		public string expand7
		{
			set{ _expand7=value;}
			get{return _expand7;}
		}
		public string expand8
		{
			set{ _expand8=value;}
			get{return _expand8;}
		}
		public string expand9
		{
			set{ _expand9=value;}
			get{return _expand9;}
		}
		public string expand10
		{
			set{ _expand10=value;}
			get{return _expand10;}
		}
		public string expand11
		{
			set{ _expand11=value;}
			get{return _expand11;}
		}
		public string expand12
		{
			set{ _expand12=value;}
			get{return _expand12;}
		}
		public string expand13
		{
			set{ _expand13=value;}
			get{return _expand13;}
		}
		public string expand14
		{
			set{ _expand14=value;}
			get{return _expand14;}
		}
		public string expand15
		{
			set{ _expand15=value;}
			get{return _expand15;}
		}
		public string expand16
		{
			set{ _expand16=value;}
			get{return _expand16;}
		}
		public string expand17
		{
			set{ _expand17=value;}
			get{return _expand17;}
		}
		public string expand18
		{
			set{ _expand18=value;}
			get{return _expand18;}
		}
		public string expand19
		{
			set{ _expand19=value;}
			get{return _expand19;}
		}
		public string expand20
		{
			set{ _expand20=value;}
			get{return _expand20;}
		}
		#endregion Model

	}
}
