using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Pic_Review:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Pic_Review modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Pic_Review
	{
public Pic_Review()
{}
	#region Model
	private int _id;
	/// <summary>
	/// memberid defaults to 0 when no member is set, as happens with an anonymous review.
	/// </summary>
	private int _memberid;
	private int _naviid;
	private int _picid;
	private string _nickname="";
	private string _content="";
	/// <summary>
	/// ip, os and browser come after addtime in this class; the order of fields does not matter to
	/// the properties.
	/// </summary>
	private DateTime _addtime;
	private string _ip="";
	private string _os="";
	private string _browser="";
	/// <summary>
	/// ishide and isaudit are separate flags and both default to false, so a new review starts out
	/// visible but not yet audited.
	/// </summary>
	private bool _ishide;
	private bool _isaudit;
	/// <summary>
	/// 评论ID
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 会员ID
	/// </summary>
	public int memberid
	{
		set{ _memberid=value;}
		get{return _memberid;}
	}
	/// <summary>
	/// 单页ID
	/// </summary>
	public int naviid
	{
		set{ _naviid=value;}
		get{return _naviid;}
	}
	/// <summary>
	/// 图片ID
	/// </summary>
	public int picid
	{
		set{ _picid=value;}
		get{return _picid;}
	}
	/// <summary>
	/// 匿名|昵称
	/// </summary>
	public string nickname
	{
		set{ _nickname=value;}
		get{return _nickname;}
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
	/// 添加时间
	/// </summary>
	public DateTime addtime
	{
		set{ _addtime=value;}
		get{return _addtime;}
	}
	/// <summary>
	/// 国家,区域,城市|来自IP
	/// </summary>
	public string ip
	{
		set{ _ip=value;}
		get{return _ip;}
	}
	/// <summary>
	/// 操作系统|型号|内核
	/// </summary>
	public string os
	{
		set{ _os=value;}
		get{return _os;}
	}
	/// <summary>
	/// 浏览器|内核|版本
	/// </summary>
	public string browser
	{
		set{ _browser=value;}
		get{return _browser;}
	}
	/// <summary>
	/// 是否隐藏
	/// </summary>
	public bool ishide
	{
		set{ _ishide=value;}
		get{return _ishide;}
	}
	/// <summary>
	/// 是否审核
	/// </summary>
	public bool isaudit
	{
		set{ _isaudit=value;}
		get{return _isaudit;}
	}
	#endregion Model
	}
}
