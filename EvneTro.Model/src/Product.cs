using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Product 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Product
	{
		#region Model
		/// <summary>
		/// Plain data holder: setters store values as given with no checks, and string fields start
		/// as empty strings rather than null.
		/// </summary>
		private int _id ;
		private string _title = "";
		/// <summary>
		/// Display flags for the title; false and an empty colour string are the defaults when not
		/// set.
		/// </summary>
		private bool _t_isbold ;
		private string _t_color = "";
		private string _content = "";
		private int _naviid ;
		private int _classid ;
		private int _brandid ;
		private string _picpath = "";
		/// <summary>
		/// decimal keeps prices exact in base ten, e.g. 0.1 + 0.2 is exactly 0.3; an unset price is
		/// 0, which cannot be told apart from a free product.
		/// </summary>
		private decimal _price ;
		private string _keyword = "";
		private string _description = "";
		private int _clicks ;
		/// <summary>
		/// Only followed when attribute6 is true, per that property's comment; an empty string is
		/// the default.
		/// </summary>
		private string _jumplink = "";
		/// <summary>
		/// userid and memberid carry the same description; both are stored independently, and
		/// neither setter updates the other.
		/// </summary>
		private int _userid ;
		private int _memberid ;
		private DateTime _addtime ;
		private DateTime _updatetime ;
		private string _rewrite = "";
		private string _value1 = "";
		private string _value2 = "";
		private string _value3 = "";
		private string _value4 = "";
		private string _value5 = "";
		private string _value6 = "";
		private string _value7 = "";
		private string _value8 = "";
		private string _value9 = "";
		private string _value10 = "";
		private string _value11 = "";
		private string _value12 = "";
		private string _value13 = "";
		private string _value14 = "";
		private string _value15 = "";
		private string _value16 = "";
		private string _value17 = "";
		private string _value18 = "";
		private string _value19 = "";
		private string _value20 = "";
		/// <summary>
		/// All eight flags default to false, so a new product is not recommended, not new, not a
		/// slide, not pinned, allows no comments and does not jump.
		/// </summary>
		private bool _attribute1 ;
		private bool _attribute2 ;
		private bool _attribute3 ;
		private bool _attribute4 ;
		private bool _attribute5 ;
		private bool _attribute6 ;
		private bool _attribute7 ;
		private bool _attribute8 ;
		private string _expand1 = "";
		private string _expand2 = "";
		private string _expand3 = "";
		private string _expand4 = "";
		private string _expand5 = "";
		private string _expand6 = "";
		private string _expand7 = "";
		private string _expand8 = "";
		private string _expand9 = "";
		private string _expand10 = "";
		private string _expand11 = "";
		private string _expand12 = "";
		private string _expand13 = "";
		private string _expand14 = "";
		private string _expand15 = "";
		private string _expand16 = "";
		private string _expand17 = "";
		private string _expand18 = "";
		private string _expand19 = "";
		private string _expand20 = "";
		/// <summary>
		/// 自增列
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 产品标题
		/// </summary>
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		/// <summary>
		/// 标题是否加粗
		/// </summary>
		public bool t_isbold
		{
			set{ _t_isbold=value;}
			get{return _t_isbold;}
		}
		/// <summary>
		/// 标题颜色
		/// </summary>
		public string t_color
		{
			set{ _t_color=value;}
			get{return _t_color;}
		}
		/// <summary>
		/// 产品详细内容
		/// </summary>
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		/// <summary>
		/// 产品导航(模型ID 如果是同模型一级分类 此项填0
		/// 如果是通过栏目导航进入添加内容 那么naviID 为所属模型ID)
		/// </summary>
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
		}
		/// <summary>
		/// 所属分类
		/// </summary>
		public int classid
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		/// <summary>
		/// 品牌ID
		/// </summary>
		public int brandid
		{
			set{ _brandid=value;}
			get{return _brandid;}
		}
		/// <summary>
		/// 产品封面图片
		/// </summary>
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
		}
		/// <summary>
		/// 产品价格
		/// </summary>
		public decimal price
		{
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 产品关键字
		/// </summary>
		public string keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		/// <summary>
		/// 产品描述
		/// </summary>
		public string description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 产品点击次数
		/// </summary>
		public int clicks
		{
			// Plain int with no overflow check; incrementing past int.MaxValue wraps to a negative
			// number unless compiled as checked.
			set{ _clicks=value;}
			get{return _clicks;}
		}
		/// <summary>
		/// 链接网址
		/// </summary>
		public string jumplink
		{
			set{ _jumplink=value;}
			get{return _jumplink;}
		}
		/// <summary>
		/// 发布产品的会员ID
		/// </summary>
		public int userid
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 发布产品的会员ID
		/// </summary>
		public int memberid
		{
			set{ _memberid=value;}
			get{return _memberid;}
		}
		/// <summary>
		/// 增加时间
		/// </summary>
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		/// <summary>
		/// 更新时间（最后更新）
		/// </summary>
		public DateTime updatetime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// 伪静态
		/// </summary>
		public string rewrite
		{
			// Free string with no format check; any uniqueness or allowed characters must be kept
			// by the caller.
			set{ _rewrite=value;}
			get{return _rewrite;}
		}
		/// <summary>
		/// 自定义数值1
		/// </summary>
		public string value1
		{
			// The comment says numeric value, yet value1 to value20 are strings, so numeric use
			// needs parsing and must cope with the empty default.
			set{ _value1=value;}
			get{return _value1;}
		}
		/// <summary>
		/// 自定义数值2
		/// </summary>
		public string value2
		{
			set{ _value2=value;}
			get{return _value2;}
		}
		/// <summary>
		/// 自定义数值3
		/// </summary>
		public string value3
		{
			set{ _value3=value;}
			get{return _value3;}
		}
		/// <summary>
		/// 自定义数值4
		/// </summary>
		public string value4
		{
			set{ _value4=value;}
			get{return _value4;}
		}
		/// <summary>
		/// 自定义数值5
		/// </summary>
		public string value5
		{
			set{ _value5=value;}
			get{return _value5;}
		}
		/// <summary>
		/// 自定义数值6
		/// </summary>
		public string value6
		{
			set{ _value6=value;}
			get{return _value6;}
		}
		/// <summary>
		/// 自定义数值7
		/// </summary>
		public string value7
		{
			set{ _value7=value;}
			get{return _value7;}
		}
		/// <summary>
		/// 自定义数值8
		/// </summary>
		public string value8
		{
			set{ _value8=value;}
			get{return _value8;}
		}
		/// <summary>
		/// 自定义数值9
		/// </summary>
		public string value9
		{
			set{ _value9=value;}
			get{return _value9;}
		}
		/// <summary>
		/// 自定义数值10
		/// </summary>
		public string value10
		{
			set{ _value10=value;}
			get{return _value10;}
		}
		/// <summary>
		/// 自定义数值11
		/// </summary>
		public string value11
		{
			set{ _value11=value;}
			get{return _value11;}
		}
		/// <summary>
		/// 自定义数值12
		/// </summary>
		public string value12
		{
			set{ _value12=value;}
			get{return _value12;}
		}
		/// <summary>
		/// 自定义数值13
		/// </summary>
		public string value13
		{
			set{ _value13=value;}
			get{return _value13;}
		}
		/// <summary>
		/// 自定义数值14
		/// </summary>
		public string value14
		{
			set{ _value14=value;}
			get{return _value14;}
		}
		/// <summary>
		/// 自定义数值15
		/// </summary>
		public string value15
		{
			set{ _value15=value;}
			get{return _value15;}
		}
		/// <summary>
		/// 自定义数值16
		/// </summary>
		public string value16
		{
			set{ _value16=value;}
			get{return _value16;}
		}
		/// <summary>
		/// 自定义数值17
		/// </summary>
		public string value17
		{
			set{ _value17=value;}
			get{return _value17;}
		}
		/// <summary>
		/// 自定义数值18
		/// </summary>
		public string value18
		{
			set{ _value18=value;}
			get{return _value18;}
		}
		/// <summary>
		/// 自定义数值19
		/// </summary>
		public string value19
		{
			set{ _value19=value;}
			get{return _value19;}
		}
		/// <summary>
		/// 自定义数值20
		/// </summary>
		public string value20
		{
			set{ _value20=value;}
			get{return _value20;}
		}
		/// <summary>
		/// 是否推荐（true为已推荐 false为未推荐）
		/// </summary>
		public bool attribute1
		{
			set{ _attribute1=value;}
			get{return _attribute1;}
		}
		/// <summary>
		/// 是否推新（true为已推新 false为未推新）
		/// </summary>
		public bool attribute2
		{
			set{ _attribute2=value;}
			get{return _attribute2;}
		}
		/// <summary>
		/// 是否幻灯格式（true为幻灯格式 false为非幻灯格式）
		/// </summary>
		public bool attribute3
		{
			set{ _attribute3=value;}
			get{return _attribute3;}
		}
		/// <summary>
		/// 是否置顶（true为已置顶 false为未置顶）
		/// </summary>
		public bool attribute4
		{
			set{ _attribute4=value;}
			get{return _attribute4;}
		}
		/// <summary>
		/// 是否允许评论（true为允许 false为不允许）
		/// </summary>
		public bool attribute5
		{
			set{ _attribute5=value;}
			get{return _attribute5;}
		}
		/// <summary>
		/// 是否可被跳转 如果是true 将跳转到jumpLink字段中的网址
		/// </summary>
		public bool attribute6
		{
			set{ _attribute6=value;}
			get{return _attribute6;}
		}
		/// <summary>
		/// 预留字段
		/// </summary>
		public bool attribute7
		{
			set{ _attribute7=value;}
			get{return _attribute7;}
		}
		/// <summary>
		/// 预留字段
		/// </summary>
		public bool attribute8
		{
			set{ _attribute8=value;}
			get{return _attribute8;}
		}
		/// <summary>
		/// 产品供求信息扩展字段1
		/// </summary>
		public string expand1
		{
			// expand1 to expand20 are free string slots with no fixed meaning here, separate from
			// the value fields.
			set{ _expand1=value;}
			get{return _expand1;}
		}
		/// <summary>
		/// 产品供求信息扩展字段2
		/// </summary>
		public string expand2
		{
			set{ _expand2=value;}
			get{return _expand2;}
		}
		/// <summary>
		/// 产品供求信息扩展字段3
		/// </summary>
		public string expand3
		{
			set{ _expand3=value;}
			get{return _expand3;}
		}
		/// <summary>
		/// 产品供求信息扩展字段4
		/// </summary>
		public string expand4
		{
			set{ _expand4=value;}
			get{return _expand4;}
		}
		/// <summary>
		/// 产品供求信息扩展字段5
		/// </summary>
		public string expand5
		{
			set{ _expand5=value;}
			get{return _expand5;}
		}
		/// <summary>
		/// 产品供求信息扩展字段6
		/// </summary>
		public string expand6
		{
			set{ _expand6=value;}
			get{return _expand6;}
		}
		/// <summary>
		/// 产品供求信息扩展字段7
		/// </summary>
		public string expand7
		{
			set{ _expand7=value;}
			get{return _expand7;}
		}
		/// <summary>
		/// 产品供求信息扩展字段8
		/// </summary>
		public string expand8
		{
			set{ _expand8=value;}
			get{return _expand8;}
		}
		/// <summary>
		/// 产品供求信息扩展字段9
		/// </summary>
		public string expand9
		{
			set{ _expand9=value;}
			get{return _expand9;}
		}
		/// <summary>
		/// 产品供求信息扩展字段10
		/// </summary>
		public string expand10
		{
			set{ _expand10=value;}
			get{return _expand10;}
		}
		/// <summary>
		/// 产品供求信息扩展字段11
		/// </summary>
		public string expand11
		{
			set{ _expand11=value;}
			get{return _expand11;}
		}
		/// <summary>
		/// 产品供求信息扩展字段12
		/// </summary>
		public string expand12
		{
			set{ _expand12=value;}
			get{return _expand12;}
		}
		/// <summary>
		/// 产品供求信息扩展字段13
		/// </summary>
		public string expand13
		{
			set{ _expand13=value;}
			get{return _expand13;}
		}
		/// <summary>
		/// 产品供求信息扩展字段14
		/// </summary>
		public string expand14
		{
			set{ _expand14=value;}
			get{return _expand14;}
		}
		/// <summary>
		/// 产品供求信息扩展字段15
		/// </summary>
		public string expand15
		{
			set{ _expand15=value;}
			get{return _expand15;}
		}
		/// <summary>
		/// 产品供求信息扩展字段16
		/// </summary>
		public string expand16
		{
			set{ _expand16=value;}
			get{return _expand16;}
		}
		/// <summary>
		/// 产品供求信息扩展字段17
		/// </summary>
		public string expand17
		{
			set{ _expand17=value;}
			get{return _expand17;}
		}
		/// <summary>
		/// 产品供求信息扩展字段18
		/// </summary>
		public string expand18
		{
			set{ _expand18=value;}
			get{return _expand18;}
		}
		/// <summary>
		/// 产品供求信息扩展字段19
		/// </summary>
		public string expand19
		{
			set{ _expand19=value;}
			get{return _expand19;}
		}
		/// <summary>
		/// 产品供求信息扩展字段20
		/// </summary>
		public string expand20
		{
			set{ _expand20=value;}
			get{return _expand20;}
		}
		#endregion Model

	}
}
