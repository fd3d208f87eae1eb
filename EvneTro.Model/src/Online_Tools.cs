using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Online_Tools:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Online_Tools modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Online_Tools
	{
public Online_Tools()
{}
	#region Model
	private int _id;
	/// <summary>
	/// Codes per the existing comment: 0 QQ, 1 MSN, 2 "到哪儿", 3 AliWangwang, 4 Skype. Other ints are
	/// not rejected here.
	/// </summary>
	private int _typeid;
	private string _account="";
	/// <summary>
	/// orderid is a sort key; duplicates are allowed here.
	/// </summary>
	private int _orderid;
	/// <summary>
	/// ID
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 类型(0 qq; 1 msn; 2 到哪儿; 3 阿里旺旺; 4 Skype)
	/// </summary>
	public int typeid
	{
		set{ _typeid=value;}
		get{return _typeid;}
	}
	/// <summary>
	/// 账号
	/// </summary>
	public string account
	{
		set{ _account=value;}
		get{return _account;}
	}
	/// <summary>
	/// 排序
	/// </summary>
	public int orderid
	{
		set{ _orderid=value;}
		get{return _orderid;}
	}
	#endregion Model
	}
}
