using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Search_Feedback:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Search_Feedback modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Search_Feedback
	{
public Search_Feedback()
{}
	#region Model
	private int _id;
	private int _memberid;
	private string _keyword="";
	/// <summary>
	/// ismeet records whether the searcher was satisfied; intro holds the reason when they were
	/// not.
	/// </summary>
	private bool _ismeet;
	/// <summary>
	/// Per its comment, 0 means the search returned nothing; the int type places no bar on negative
	/// values.
	/// </summary>
	private int _result;
	private string _intro="";
	private string _ip="";
	private string _os="";
	private string _browser="";
	private DateTime _addtime;
	/// <summary>
	/// 反馈ID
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
	/// 搜索词
	/// </summary>
	public string keyword
	{
		set{ _keyword=value;}
		get{return _keyword;}
	}
	/// <summary>
	/// 是否满意
	/// </summary>
	public bool ismeet
	{
		set{ _ismeet=value;}
		get{return _ismeet;}
	}
	/// <summary>
	/// 搜索结果数(0为没有搜索结果)
	/// </summary>
	public int result
	{
		set{ _result=value;}
		get{return _result;}
	}
	/// <summary>
	/// 不满意说明
	/// </summary>
	public string intro
	{
		set{ _intro=value;}
		get{return _intro;}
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
	/// 时间
	/// </summary>
	public DateTime addtime
	{
		set{ _addtime=value;}
		get{return _addtime;}
	}
	#endregion Model
	}
}
