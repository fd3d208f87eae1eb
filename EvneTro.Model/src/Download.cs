using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Download:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Download modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Download
	{
/// <summary>
/// Parameterless constructor keeps the type usable by serializers and by code that fills the
/// properties one at a time.
/// </summary>
public Download()
{}
	#region Model
	private int _id;
	private int _naviid;
	private int _classid;
	private string _title="";
	/// <summary>
	/// t_isbold and t_color together control how the title is styled when it is displayed.
	/// </summary>
	private bool _t_isbold;
	private string _t_color="";
	private string _content="";
	private string _picpath="";
	/// <summary>
	/// clicks counts page views and clicksdown counts downloads; both are plain int with no
	/// overflow guard and start at 0.
	/// </summary>
	private int _clicks;
	private int _clicksdown;
	private int _memberid;
	private int _userid;
	private string _keyword="";
	private string _description="";
	private string _rewrite="";
	private string _filename="";
	private string _filesuffix="";
	/// <summary>
	/// Kept as a string, so the size is not numeric here and cannot be summed or compared without
	/// parsing first.
	/// </summary>
	private string _filesize="";
	private string _filepath="";
	private string _jumplink="";
	/// <summary>
	/// memberclassid is a member category id kept beside memberid; the class itself does not check
	/// that the two agree.
	/// </summary>
	private int _memberclassid;
	private DateTime _addtime;
	/// <summary>
	/// updatetime is not refreshed automatically; callers must set it on every change, and it stays
	/// at DateTime.MinValue until they do.
	/// </summary>
	private DateTime _updatetime;
	/// <summary>
	/// attribute1..attribute8 are generic flags; their existing comments give the meanings of the
	/// first four (recommend, flash sale, new, hot). The rest carry no meaning in this class.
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
	/// value1..value20 and expand1..expand20 are untyped spare string slots, each initialized to
	/// "". Their meaning is set only by whatever code reads them, so renumbering them changes the
	/// data they map to.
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
	/// 下载Id
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 单页Id
	/// </summary>
	public int naviid
	{
		set{ _naviid=value;}
		get{return _naviid;}
	}
	/// <summary>
	/// 类别ID
	/// </summary>
	public int classid
	{
		set{ _classid=value;}
		get{return _classid;}
	}
	/// <summary>
	/// 标题
	/// </summary>
	public string title
	{
		set{ _title=value;}
		get{return _title;}
	}
	/// <summary>
	/// 标题是否加粗
	/// </summary>
	public bool t_isbold
	{
		set{ _t_isbold=value;}
		get{return _t_isbold;}
	}
	/// <summary>
	/// 文字颜色
	/// </summary>
	public string t_color
	{
		set{ _t_color=value;}
		get{return _t_color;}
	}
	/// <summary>
	/// 内容
	/// </summary>
	public string content
	{
		set{ _content=value;}
		get{return _content;}
	}
	/// <summary>
	/// 图片路径
	/// </summary>
	public string picpath
	{
		set{ _picpath=value;}
		get{return _picpath;}
	}
	/// <summary>
	/// 浏览总量
	/// </summary>
	public int clicks
	{
		set{ _clicks=value;}
		get{return _clicks;}
	}
	/// <summary>
	/// 下载总量
	/// </summary>
	public int clicksdown
	{
		set{ _clicksdown=value;}
		get{return _clicksdown;}
	}
	/// <summary>
	/// 会员Id
	/// </summary>
	public int memberid
	{
		set{ _memberid=value;}
		get{return _memberid;}
	}
	/// <summary>
	/// 管理员Id
	/// </summary>
	public int userid
	{
		set{ _userid=value;}
		get{return _userid;}
	}
	/// <summary>
	/// 关键词
	/// </summary>
	public string keyword
	{
		set{ _keyword=value;}
		get{return _keyword;}
	}
	/// <summary>
	/// 页面描述
	/// </summary>
	public string description
	{
		set{ _description=value;}
		get{return _description;}
	}
	/// <summary>
	/// 自定义访问名
	/// </summary>
	public string rewrite
	{
		set{ _rewrite=value;}
		get{return _rewrite;}
	}
	/// <summary>
	/// 文件名
	/// </summary>
	public string filename
	{
		set{ _filename=value;}
		get{return _filename;}
	}
	/// <summary>
	/// 文件后缀名
	/// </summary>
	public string filesuffix
	{
		set{ _filesuffix=value;}
		get{return _filesuffix;}
	}
	/// <summary>
	/// 文件类型|大小(KB)
	/// </summary>
	public string filesize
	{
		set{ _filesize=value;}
		get{return _filesize;}
	}
	/// <summary>
	/// 文件路径
	/// </summary>
	public string filepath
	{
		set{ _filepath=value;}
		get{return _filepath;}
	}
	/// <summary>
	/// 跳转链接
	/// </summary>
	public string jumplink
	{
		set{ _jumplink=value;}
		get{return _jumplink;}
	}
	/// <summary>
	/// 会员类别
	/// </summary>
	public int memberclassid
	{
		set{ _memberclassid=value;}
		get{return _memberclassid;}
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
	/// 推荐
	/// </summary>
	public bool attribute1
	{
		set{ _attribute1=value;}
		get{return _attribute1;}
	}
	/// <summary>
	/// 抢购
	/// </summary>
	public bool attribute2
	{
		set{ _attribute2=value;}
		get{return _attribute2;}
	}
	/// <summary>
	/// 最新.new
	/// </summary>
	public bool attribute3
	{
		set{ _attribute3=value;}
		get{return _attribute3;}
	}
	/// <summary>
	/// 热门hot
	/// </summary>
	public bool attribute4
	{
		set{ _attribute4=value;}
		get{return _attribute4;}
	}
	/// <summary>
	/// 属性5
	/// </summary>
	public bool attribute5
	{
		set{ _attribute5=value;}
		get{return _attribute5;}
	}
	/// <summary>
	/// 属性6
	/// </summary>
	public bool attribute6
	{
		set{ _attribute6=value;}
		get{return _attribute6;}
	}
	/// <summary>
	/// 属性7
	/// </summary>
	public bool attribute7
	{
		set{ _attribute7=value;}
		get{return _attribute7;}
	}
	/// <summary>
	/// 属性8
	/// </summary>
	public bool attribute8
	{
		set{ _attribute8=value;}
		get{return _attribute8;}
	}
	/// <summary>
	/// 值1
	/// </summary>
	public string value1
	{
		set{ _value1=value;}
		get{return _value1;}
	}
	/// <summary>
	/// 值2
	/// </summary>
	public string value2
	{
		set{ _value2=value;}
		get{return _value2;}
	}
	/// <summary>
	/// 值3
	/// </summary>
	public string value3
	{
		set{ _value3=value;}
		get{return _value3;}
	}
	/// <summary>
	/// 值4
	/// </summary>
	public string value4
	{
		set{ _value4=value;}
		get{return _value4;}
	}
	/// <summary>
	/// 值5
	/// </summary>
	public string value5
	{
		set{ _value5=value;}
		get{return _value5;}
	}
	/// <summary>
	/// 值6
	/// </summary>
	public string value6
	{
		set{ _value6=value;}
		get{return _value6;}
	}
	/// <summary>
	/// 值7
	/// </summary>
	public string value7
	{
		set{ _value7=value;}
		get{return _value7;}
	}
	/// <summary>
	/// 值8
	/// </summary>
	public string value8
	{
		set{ _value8=value;}
		get{return _value8;}
	}
	/// <summary>
	/// 值9
	/// </summary>
	public string value9
	{
		set{ _value9=value;}
		get{return _value9;}
	}
	/// <summary>
	/// 值10
	/// </summary>
	public string value10
	{
		set{ _value10=value;}
		get{return _value10;}
	}
	/// <summary>
	/// 值11
	/// </summary>
	public string value11
	{
		set{ _value11=value;}
		get{return _value11;}
	}
	/// <summary>
	/// 值12
	/// </summary>
	public string value12
	{
		set{ _value12=value;}
		get{return _value12;}
	}
	/// <summary>
	/// 值13
	/// </summary>
	public string value13
	{
		set{ _value13=value;}
		get{return _value13;}
	}
	/// <summary>
	/// 值14
	/// </summary>
	public string value14
	{
		set{ _value14=value;}
		get{return _value14;}
	}
	/// <summary>
	/// 值15
	/// </summary>
	public string value15
	{
		set{ _value15=value;}
		get{return _value15;}
	}
	/// <summary>
	/// 值16
	/// </summary>
	public string value16
	{
		set{ _value16=value;}
		get{return _value16;}
	}
	/// <summary>
	/// 值17
	/// </summary>
	public string value17
	{
		set{ _value17=value;}
		get{return _value17;}
	}
	/// <summary>
	/// 值18
	/// </summary>
	public string value18
	{
		set{ _value18=value;}
		get{return _value18;}
	}
	/// <summary>
	/// 值19
	/// </summary>
	public string value19
	{
		set{ _value19=value;}
		get{return _value19;}
	}
	/// <summary>
	/// 值20
	/// </summary>
	public string value20
	{
		set{ _value20=value;}
		get{return _value20;}
	}
	/// <summary>
	/// 扩展字段1
	/// </summary>
	public string expand1
	{
		set{ _expand1=value;}
		get{return _expand1;}
	}
	/// <summary>
	/// 扩展字段2
	/// </summary>
	public string expand2
	{
		set{ _expand2=value;}
		get{return _expand2;}
	}
	/// <summary>
	/// 扩展字段3
	/// </summary>
	public string expand3
	{
		set{ _expand3=value;}
		get{return _expand3;}
	}
	/// <summary>
	/// 扩展字段4
	/// </summary>
	public string expand4
	{
		set{ _expand4=value;}
		get{return _expand4;}
	}
	/// <summary>
	/// 扩展字段5
	/// </summary>
	public string expand5
	{
		set{ _expand5=value;}
		get{return _expand5;}
	}
	/// <summary>
	/// 扩展字段6
	/// </summary>
	public string expand6
	{
		set{ _expand6=value;}
		get{return _expand6;}
	}
	/// <summary>
	/// 扩展字段7
	/// </summary>
	public string expand7
	{
		set{ _expand7=value;}
		get{return _expand7;}
	}
	/// <summary>
	/// 扩展字段8
	/// </summary>
	public string expand8
	{
		set{ _expand8=value;}
		get{return _expand8;}
	}
	/// <summary>
	/// 扩展字段9
	/// </summary>
	public string expand9
	{
		set{ _expand9=value;}
		get{return _expand9;}
	}
	/// <summary>
	/// 扩展字段10
	/// </summary>
	public string expand10
	{
		set{ _expand10=value;}
		get{return _expand10;}
	}
	/// <summary>
	/// 扩展字段11
	/// </summary>
	public string expand11
	{
		set{ _expand11=value;}
		get{return _expand11;}
	}
	/// <summary>
	/// 扩展字段12
	/// </summary>
	public string expand12
	{
		set{ _expand12=value;}
		get{return _expand12;}
	}
	/// <summary>
	/// 扩展字段13
	/// </summary>
	public string expand13
	{
		set{ _expand13=value;}
		get{return _expand13;}
	}
	/// <summary>
	/// 扩展字段14
	/// </summary>
	public string expand14
	{
		set{ _expand14=value;}
		get{return _expand14;}
	}
	/// <summary>
	/// 扩展字段15
	/// </summary>
	public string expand15
	{
		set{ _expand15=value;}
		get{return _expand15;}
	}
	/// <summary>
	/// 扩展字段16
	/// </summary>
	public string expand16
	{
		set{ _expand16=value;}
		get{return _expand16;}
	}
	/// <summary>
	/// 扩展字段17
	/// </summary>
	public string expand17
	{
		set{ _expand17=value;}
		get{return _expand17;}
	}
	/// <summary>
	/// 扩展字段18
	/// </summary>
	public string expand18
	{
		set{ _expand18=value;}
		get{return _expand18;}
	}
	/// <summary>
	/// 扩展字段19
	/// </summary>
	public string expand19
	{
		set{ _expand19=value;}
		get{return _expand19;}
	}
	/// <summary>
	/// 扩展字段20
	/// </summary>
	public string expand20
	{
		set{ _expand20=value;}
		get{return _expand20;}
	}
	#endregion Model
	}
}
