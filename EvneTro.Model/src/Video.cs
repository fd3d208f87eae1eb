/*
 * Holds one video record in private fields, each exposed through a property that writes and reads
 * the value unchanged. It follows much of Article's layout but adds a video path and an autoplay
 * flag and has no valueN group. Instances share nothing and need no call order or setup beyond
 * construction.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Video
	/// </summary>
	public class Video
	{
        /// <summary>
        /// The empty constructor relies on field initializers: strings start as "", ints at 0,
        /// bools at false and both dates at DateTime.MinValue.
        /// </summary>
        public Video()
		{}
		#region Model
		private int _id;
		private int _naviid;
		/// <summary>
		/// _title and the other string fields start as "", not null.
		/// </summary>
		private string _title="";
		private bool _t_isbold;
		private string _t_color="";
		/// <summary>
		/// _videopath is a plain string; the class does not check what it points to.
		/// </summary>
		private string _videopath="";
		/// <summary>
		/// _autoplay defaults to false, so a new Video reports autoplay off until set.
		/// </summary>
		private bool _autoplay;
		private string _content="";
		private string _picpath="";
		private string _keyword="";
		private string _description="";
		private string _rewrite="";
		private string _jumplink="";
		/// <summary>
		/// _clicks is a plain int with no increment logic here; any int is accepted.
		/// </summary>
		private int _clicks;
		private int _userid;
		private int _memberid;
		/// <summary>
		/// Neither date is stamped automatically, and nothing requires _updatetime to be at or
		/// after _addtime.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		/// <summary>
		/// attribute1 to attribute8 are independent flags starting as false.
		/// </summary>
		private bool _attribute1;
		private bool _attribute2;
		private bool _attribute3;
		private bool _attribute4;
		private bool _attribute5;
		private bool _attribute6;
		private bool _attribute7;
		private bool _attribute8;
		/// <summary>
		/// expand1 to expand20 are twenty separate strings starting as "". Assigning null is
		/// allowed and is read back as null.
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
		/// Every property below follows one pattern: set stores the incoming value in its field and
		/// get returns it, with no checks, conversion or notification.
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
		/// <summary>
		/// Setting videopath does not change autoplay or any other field.
		/// </summary>
		public string videopath
		{
			set{ _videopath=value;}
			get{return _videopath;}
		}
		public bool autoplay
		{
			set{ _autoplay=value;}
			get{return _autoplay;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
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
		public string rewrite
		{
			set{ _rewrite=value;}
			get{return _rewrite;}
		}
		public string jumplink
		{
			set{ _jumplink=value;}
			get{return _jumplink;}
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
		/// <summary>
		/// Setting addtime leaves updatetime as it was, and the reverse also holds.
		/// </summary>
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
		public bool attribute1
		{
			set{ _attribute1=value;}
			get{return _attribute1;}
		}
		public bool attribute2
		{
			set{ _attribute2=value;}
			get{return _attribute2;}
		}
		public bool attribute3
		{
			set{ _attribute3=value;}
			get{return _attribute3;}
		}
		public bool attribute4
		{
			set{ _attribute4=value;}
			get{return _attribute4;}
		}
		public bool attribute5
		{
			set{ _attribute5=value;}
			get{return _attribute5;}
		}
		public bool attribute6
		{
			set{ _attribute6=value;}
			get{return _attribute6;}
		}
		public bool attribute7
		{
			set{ _attribute7=value;}
			get{return _attribute7;}
		}
		public bool attribute8
		{
			set{ _attribute8=value;}
			get{return _attribute8;}
		}
		/// <summary>
		/// Reading an expandN property that was never set returns "".
		/// </summary>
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
