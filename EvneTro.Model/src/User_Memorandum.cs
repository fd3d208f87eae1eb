using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// User_Memorandum:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table User_Memorandum modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class User_Memorandum
	{
public User_Memorandum()
{}
	#region Model
	private int _id;
	private string _content="";
	/// <summary>
	/// Its comment says member ID, but the memo is staff data; it is stored as an int with no link
	/// enforced here.
	/// </summary>
	private int _userid;
	private DateTime _addtime;
	/// <summary>
	/// updatetime must be set by the caller on each change, and it stays at DateTime.MinValue until
	/// then.
	/// </summary>
	private DateTime _updatetime;
	/// <summary>
	/// ID
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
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
	/// 会员ID
	/// </summary>
	public int userid
	{
		set{ _userid=value;}
		get{return _userid;}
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
	#endregion Model
	}
}
