/*
 * Holds one picture record: title, styling, body text, navigation placement, a jump link, click
 * count, user and member ids, metadata, timestamps, picture path and rewrite text, followed by
 * three banks of generic slots. The slots are value1 to value20 and expand1 to expand20 as text
 * and attribute1 to attribute8 as flags, none of which the class interprets. Each property writes
 * straight to its field and returns it unchanged, with no checks or dependencies between
 * properties. With no explicit constructor, a new object reads "" for every string, 0 for every
 * int, false for every flag and DateTime.MinValue for both timestamps.
 */
using System;
namespace EvneTro.Model
{

	/// <summary>
	/// 图片存放实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Pic
	{
		#region Model
		private int _id;
		/// <summary>
		/// The title string and the t_isbold/t_color pair are stored separately; setting one never
		/// alters the others.
		/// </summary>
		private string _title="";
		private bool _t_isbold;
		private string _t_color="";
		private string _content="";
		private int _naviid;
		/// <summary>
		/// jumplink is stored as plain text and is not checked as a link; it is empty by default.
		/// </summary>
		private string _jumplink="";
		/// <summary>
		/// clicks, userid and memberid are ints defaulting to 0 and accept any value, negative
		/// included.
		/// </summary>
		private int _clicks;
		private int _userid;
		private int _memberid;
		private string _keyword="";
		private string _description="";
		/// <summary>
		/// Unset timestamps read DateTime.MinValue, and nothing orders updatetime after addtime.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		/// <summary>
		/// picpath and rewrite are raw strings; the class does not resolve, check or build them.
		/// </summary>
		private string _picpath="";
		private string _rewrite="";
		/// <summary>
		/// value1 to value20 form one bank of text slots, each "" by default; which slot means what
		/// is left to callers, and the class never copies between value and expand slots.
		/// </summary>
		private string _value1="";
		private string _value2="";
		private string _value3="";
		private string _value4="";
		private string _value5="";
		private string _value6="";
		private string _value7="";
		private string _value8="";
		private string _value9="";
		private string _value10="";
		private string _value11="";
		private string _value12="";
		private string _value13="";
		private string _value14="";
		private string _value15="";
		private string _value16="";
		private string _value17="";
		private string _value18="";
		private string _value19="";
		private string _value20="";
		/// <summary>
		/// attribute1 to attribute8 are flags, each false until set, with no meaning assigned here.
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
		/// expand1 to expand20 are a second bank of text slots, separate from value1 to value20
		/// despite the same "" default.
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
		public bool t_isbold
		{
			set{ _t_isbold=value;}
			get{return _t_isbold;}
		}
		/// <summary>
		/// t_color holds text as given, with no format check on the colour value.
		/// </summary>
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
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
		}
		public string rewrite
		{
			set{ _rewrite=value;}
			get{return _rewrite;}
		}
		/// <summary>
		/// A null assigned through any string setter is stored as is, undoing the "" default for
		/// that slot.
		/// </summary>
		public string value1
		{
			set{ _value1=value;}
			get{return _value1;}
		}
		public string value2
		{
			set{ _value2=value;}
			get{return _value2;}
		}
		public string value3
		{
			set{ _value3=value;}
			get{return _value3;}
		}
		public string value4
		{
			set{ _value4=value;}
			get{return _value4;}
		}
		public string value5
		{
			set{ _value5=value;}
			get{return _value5;}
		}
		public string value6
		{
			set{ _value6=value;}
			get{return _value6;}
		}
		public string value7
		{
			set{ _value7=value;}
			get{return _value7;}
		}
		public string value8
		{
			set{ _value8=value;}
			get{return _value8;}
		}
		public string value9
		{
			set{ _value9=value;}
			get{return _value9;}
		}
		public string value10
		{
			set{ _value10=value;}
			get{return _value10;}
		}
		public string value11
		{
			set{ _value11=value;}
			get{return _value11;}
		}
		public string value12
		{
			set{ _value12=value;}
			get{return _value12;}
		}
		public string value13
		{
			set{ _value13=value;}
			get{return _value13;}
		}
		public string value14
		{
			set{ _value14=value;}
			get{return _value14;}
		}
		public string value15
		{
			set{ _value15=value;}
			get{return _value15;}
		}
		public string value16
		{
			set{ _value16=value;}
			get{return _value16;}
		}
		public string value17
		{
			set{ _value17=value;}
			get{return _value17;}
		}
		public string value18
		{
			set{ _value18=value;}
			get{return _value18;}
		}
		public string value19
		{
			set{ _value19=value;}
			get{return _value19;}
		}
		public string value20
		{
			set{ _value20=value;}
			get{return _value20;}
		}
		/// <summary>
		/// Reading an attribute that was never set returns false, so an unset flag and one set to
		/// false look the same.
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
		/// <summary>
		/// expand20 is the last slot; the class has no computed or derived members beyond these
		/// pass-through properties.
		/// </summary>
		public string expand20
		{
			set{ _expand20=value;}
			get{return _expand20;}
		}
		#endregion Model

	}
}
