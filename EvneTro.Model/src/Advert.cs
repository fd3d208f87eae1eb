using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Advert:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Advert modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Advert
	{
public Advert()
{}
	#region Model
	private int _id;
	private string _name="";
	private string _url="";
	/// <summary>
	/// width and height are strings, so values such as "100%" or "300px" fit as well as plain
	/// numbers; nothing here parses or checks them.
	/// </summary>
	private string _width="";
	private string _height="";
	/// <summary>
	/// The advert markup is held as raw text; this class does not escape it.
	/// </summary>
	private string _code="";
	private DateTime _addtime;
	private DateTime _updatetime;
	/// <summary>
	/// No check enforces that starttime comes before endtime, and both default to DateTime.MinValue
	/// when left unset.
	/// </summary>
	private DateTime _starttime;
	private DateTime _endtime;
	/// <summary>
	/// id
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 名字
	/// </summary>
	public string name
	{
		set{ _name=value;}
		get{return _name;}
	}
	/// <summary>
	/// url路径
	/// </summary>
	public string url
	{
		set{ _url=value;}
		get{return _url;}
	}
	/// <summary>
	/// 宽度
	/// </summary>
	public string width
	{
		set{ _width=value;}
		get{return _width;}
	}
	/// <summary>
	/// 高度
	/// </summary>
	public string height
	{
		set{ _height=value;}
		get{return _height;}
	}
	/// <summary>
	/// 广告代码
	/// </summary>
	public string code
	{
		set{ _code=value;}
		get{return _code;}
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
	/// 开始时间
	/// </summary>
	public DateTime starttime
	{
		set{ _starttime=value;}
		get{return _starttime;}
	}
	/// <summary>
	/// 结束时间
	/// </summary>
	public DateTime endtime
	{
		set{ _endtime=value;}
		get{return _endtime;}
	}
	#endregion Model
	}
}
