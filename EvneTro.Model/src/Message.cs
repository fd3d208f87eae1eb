/*
 * Holds one message record: ids, text fields, two flags, an add time and twenty spare strings.
 * Each is stored in a private field and exposed through a property that writes and reads it
 * without checks. Instances share no state and need no setup beyond construction.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Message
	/// </summary>
	public class Message
	{
        /// <summary>
        /// The empty constructor leaves starting values to the field initializers: "" for strings,
        /// 0 for ints, false for both flags and DateTime.MinValue for _addtime.
        /// </summary>
        public Message()
		{}
		#region Model
		/// <summary>
		/// The four int ids start at 0 and are independent of one another; the class does not look
		/// any of them up.
		/// </summary>
		private int _id;
		private int _naviid;
		private int _userid;
		private int _memberid;
		private string _nickname="";
		private string _content="";
		private string _contact="";
		/// <summary>
		/// _ip, _os and _browser are plain strings; no parsing or format check happens when they
		/// are set.
		/// </summary>
		private string _ip="";
		private string _os="";
		private string _browser="";
		/// <summary>
		/// There is only an add time here, with no update time, and it is not filled in
		/// automatically.
		/// </summary>
		private DateTime _addtime;
		/// <summary>
		/// _ishide and _isaudit both default to false and are set independently of each other.
		/// </summary>
		private bool _ishide;
		private bool _isaudit;
		/// <summary>
		/// expand1 to expand20 are twenty separate strings starting as "". Assigning null through a
		/// setter is allowed, and null is then returned.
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
		/// Each property below only copies the value into or out of its field.
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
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
		public string contact
		{
			set{ _contact=value;}
			get{return _contact;}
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
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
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
