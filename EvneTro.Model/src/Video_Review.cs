using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Video_Review:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Video_Review modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Video_Review
	{
public Video_Review()
{}
	#region Model
	private int _id;
	/// <summary>
	/// videoid and naviid locate the video reviewed; nothing here checks that they belong together.
	/// </summary>
	private int _videoid;
	private int _naviid;
	private int _memberid;
	/// <summary>
	/// nickname may be an anonymous label instead of a member name.
	/// </summary>
	private string _nickname="";
	private string _content="";
	private DateTime _addtime;
	private string _ip="";
	private string _os="";
	private string _browser="";
	/// <summary>
	/// ishide and isaudit default to false and are set independently of each other.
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
	/// 视频ID
	/// </summary>
	public int videoid
	{
		set{ _videoid=value;}
		get{return _videoid;}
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
	/// 会员ID
	/// </summary>
	public int memberid
	{
		set{ _memberid=value;}
		get{return _memberid;}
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
