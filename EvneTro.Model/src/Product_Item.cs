using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Product_Item:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Product_Item modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Product_Item
	{
public Product_Item()
{}
	#region Model
	private int _id;
	/// <summary>
	/// naviid and productid link this item to its page and its product; orderid sorts the items of
	/// one product.
	/// </summary>
	private int _naviid;
	private int _productid;
	private string _name="";
	private string _content="";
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
	/// 名字
	/// </summary>
	public string name
	{
		set{ _name=value;}
		get{return _name;}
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
