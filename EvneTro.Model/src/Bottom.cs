using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Bottom:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Bottom modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Bottom
	{
public Bottom()
{}
	#region Model
	private int _id;
	private string _name="";
	private string _url="";
	/// <summary>
	/// true means the link opens in a new window, per the existing comment.
	/// </summary>
	private bool _target;
	/// <summary>
	/// orderid is a sort key; duplicate values are not prevented here, so two items with the same
	/// key have no fixed order between them.
	/// </summary>
	private int _orderid;
	private DateTime _addtime;
	private DateTime _updatetime;
	/// <summary>
	/// 底部导航ID
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 导航名称
	/// </summary>
	public string name
	{
		set{ _name=value;}
		get{return _name;}
	}
	/// <summary>
	/// 导航链接
	/// </summary>
	public string url
	{
		set{ _url=value;}
		get{return _url;}
	}
	/// <summary>
	/// 是否新窗口
	/// </summary>
	public bool target
	{
		set{ _target=value;}
		get{return _target;}
	}
	/// <summary>
	/// 导航排序
	/// </summary>
	public int orderid
	{
		set{ _orderid=value;}
		get{return _orderid;}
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
