/*
 * Stores one job posting record as a flat set of fields: placement under a navigation entry, the
 * post's text, counts, user and member ids, four timestamps, and generic flag and text slots. Each
 * property is a direct read/write pass-through to its private field, with no checks, conversions
 * or links between fields. The class has no explicit constructor, so a new instance comes from the
 * default one with each string set to "", each number 0, each flag false and each DateTime at
 * DateTime.MinValue.
 */
using System;
namespace EvneTro.Model
{

	/// <summary>
	/// 工作存放实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Job
	{
		#region Model
		private int _id;
		private int _naviid;
		/// <summary>
		/// The string initializers make a new object read non-null text; only an explicit null
		/// assignment through a setter can make one null.
		/// </summary>
		private string _jumplink="";
		private string _place="";
		private string _postname="";
		/// <summary>
		/// t_isbold and t_color are kept independently; nothing here ties the flag to the color
		/// text.
		/// </summary>
		private bool _t_isbold;
		private string _t_color="";
		/// <summary>
		/// clicks and postnumber are plain ints with no range check, so negative values are
		/// accepted as given.
		/// </summary>
		private int _clicks;
		private string _department="";
		private int _postnumber;
		private string _postask="";
		private string _postexplain="";
		/// <summary>
		/// userid and memberid are separate ids held side by side; the class does not require
		/// either to be set.
		/// </summary>
		private int _userid;
		private int _memberid;
		/// <summary>
		/// The four DateTime fields are not initialized, so an unset one reads DateTime.MinValue;
		/// nothing here orders starttime before lasttime or keeps updatetime after addtime.
		/// </summary>
		private DateTime _starttime;
		private DateTime _lasttime;
		private DateTime _addtime;
		private DateTime _updatetime;
		private string _pay="";
		private string _rewrite="";
		/// <summary>
		/// attribute1 to attribute8 are unnamed boolean slots, each false by default; the class
		/// gives them no meaning of its own.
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
		/// expand1 to expand20 are unnamed text slots, each "" by default; callers decide what each
		/// one holds.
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
		/// id reads 0 until a caller assigns it.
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
		public string jumplink
		{
			set{ _jumplink=value;}
			get{return _jumplink;}
		}
		public string place
		{
			set{ _place=value;}
			get{return _place;}
		}
		public string postname
		{
			set{ _postname=value;}
			get{return _postname;}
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
		public int clicks
		{
			set{ _clicks=value;}
			get{return _clicks;}
		}
		public string department
		{
			set{ _department=value;}
			get{return _department;}
		}
		public int postnumber
		{
			set{ _postnumber=value;}
			get{return _postnumber;}
		}
		public string postask
		{
			set{ _postask=value;}
			get{return _postask;}
		}
		public string postexplain
		{
			set{ _postexplain=value;}
			get{return _postexplain;}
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
		public DateTime starttime
		{
			set{ _starttime=value;}
			get{return _starttime;}
		}
		public DateTime lasttime
		{
			set{ _lasttime=value;}
			get{return _lasttime;}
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
		public string pay
		{
			set{ _pay=value;}
			get{return _pay;}
		}
		public string rewrite
		{
			set{ _rewrite=value;}
			get{return _rewrite;}
		}
		/// <summary>
		/// Like every property here, the setter stores the value directly, so reading back returns
		/// exactly what was last assigned.
		/// </summary>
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
