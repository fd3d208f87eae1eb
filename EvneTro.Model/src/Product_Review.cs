using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Product_Review:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Product_Review modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Product_Review
	{
public Product_Review()
{}
	#region Model
	private int _id;
	private int _memberid;
	private int _naviid;
	private int _productid;
	/// <summary>
	/// nickname may hold an anonymous label instead of a member name, so it is not tied to
	/// memberid.
	/// </summary>
	private string _nickname="";
	private string _content="";
	private DateTime _addtime;
	private string _ip="";
	private string _os="";
	private string _browser="";
	/// <summary>
	/// ishide and isaudit are independent flags, so a review may be both audited and hidden; both
	/// default to false.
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
	/// 产品ID
	/// </summary>
	public int productid
	{
		set{ _productid=value;}
		get{return _productid;}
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
