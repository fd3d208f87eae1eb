using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Product_Order:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Product_Order modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Product_Order
	{
public Product_Order()
{}
	#region Model
	private int _id;
	/// <summary>
	/// barcode is free text with no format or uniqueness check in this class.
	/// </summary>
	private string _barcode="";
	private int _naviid;
	private int _memberid;
	private int _productid;
	private string _explain="";
	/// <summary>
	/// Quantity ordered; the int allows 0 or negative values, and nothing here rejects them.
	/// </summary>
	private int _number;
	private string _ip="";
	private string _browser="";
	private string _os="";
	/// <summary>
	/// state is a single bool, so an order has only two states here; its meaning is not named in
	/// this class.
	/// </summary>
	private bool _state;
	private DateTime _addtime;
	/// <summary>
	/// The value1 comment marks it as the unit of measure, such as kg, sheet, piece or set.
	/// value2..value20 are spare string slots.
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
	/// <summary>
	/// 预约ID
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 条形码
	/// </summary>
	public string barcode
	{
		set{ _barcode=value;}
		get{return _barcode;}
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
	/// 产品ID
	/// </summary>
	public int productid
	{
		set{ _productid=value;}
		get{return _productid;}
	}
	/// <summary>
	/// 预约说明
	/// </summary>
	public string explain
	{
		set{ _explain=value;}
		get{return _explain;}
	}
	/// <summary>
	/// 订购数量
	/// </summary>
	public int number
	{
		set{ _number=value;}
		get{return _number;}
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
	/// 浏览器|内核|版本
	/// </summary>
	public string browser
	{
		set{ _browser=value;}
		get{return _browser;}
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
	/// 状态
	/// </summary>
	public bool state
	{
		set{ _state=value;}
		get{return _state;}
	}
	/// <summary>
	/// 时间
	/// </summary>
	public DateTime addtime
	{
		set{ _addtime=value;}
		get{return _addtime;}
	}
	/// <summary>
	/// 值1(计量单位:kg公斤,sheet张,piece个,set套等。。。)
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
	#endregion Model
	}
}
