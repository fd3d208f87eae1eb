using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Member 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Member
	{
		#region Model
		/// <summary>
		/// Plain data holder: every setter stores its value as given, with no range, length or null
		/// check, so any rule on these fields must be kept by the code that fills or saves a
		/// Member.
		/// </summary>
		private int _id ;
		private int _classid ;
		/// <summary>
		/// String fields start as empty strings, so a fresh Member never returns null from these
		/// getters unless a caller sets null explicitly.
		/// </summary>
		private string _membername = "" ;
		private string _password = "" ;
		private string _picpath = "" ;
		private string _nicheng = "" ;
		private string _realname = "" ;
		/// <summary>
		/// Defaults to false, which the property comment maps to female, so a Member built without
		/// setting sex reads as female rather than unknown.
		/// </summary>
		private bool _sex ;
		/// <summary>
		/// Numeric fields start at zero, so an unset age, score, popularity, sort value or gold
		/// count cannot be told apart from a real zero.
		/// </summary>
		private int _age ;
		private string _email = "" ;
		private string _phone = "" ;
		private string _online = "" ;
		private int _seat1 ;
		private int _seat2 ;
		private int _seat3 ;
		private int _gold ;
		private string _explain = "" ;
		/// <summary>
		/// Defaults to false, so a newly built Member counts as not approved until this is set.
		/// </summary>
		private bool _isaudit ;
		/// <summary>
		/// Both DateTime fields hold DateTime.MinValue until set, so an unset time reads as the
		/// first moment of year 1.
		/// </summary>
		private DateTime _addtime ;
		private DateTime _lastlogintime ;
		private string _lastloginip = "" ;
		private int _loginnumber ;
		private string _expand1 = "" ;
		private string _expand2 = "" ;
		private string _expand3 = "" ;
		private string _expand4 = "" ;
		private string _expand5 = "" ;
		private string _expand6 = "" ;
		private string _expand7 = "" ;
		private string _expand8 = "" ;
		private string _expand9 = "" ;
		private string _expand10 = "" ;
		private string _expand11 = "" ;
		private string _expand12 = "" ;
		private string _expand13 = "" ;
		private string _expand14 = "" ;
		private string _expand15 = "" ;
		private string _expand16 = "" ;
		private string _expand17 = "" ;
		private string _expand18 = "" ;
		private string _expand19 = "" ;
		private string _expand20 = "" ;
		/// <summary>
		/// 自增列
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 会员类别(1为普通会员,2为盈利会员,3为vip会员,4为黄金会员,5为贵宾会员,6为钻石会员,7为至尊会员)
		/// </summary>
		public int classid
		{
			// The comment lists values 1 to 7; nothing here enforces that range, and a Member
			// built without setting classid holds 0, which lies outside it.
			set{ _classid=value;}
			get{return _classid;}
		}
		/// <summary>
		/// 会员名称
		/// </summary>
		public string membername
		{
			set{ _membername=value;}
			get{return _membername;}
		}
		/// <summary>
		/// 会员密码
		/// </summary>
		public string password
		{
			// Stored and returned exactly as set; this class applies no hashing, trimming or
			// encoding.
			set{ _password=value;}
			get{return _password;}
		}
		/// <summary>
		/// 会员的个人图片路径
		/// </summary>
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
		}
		/// <summary>
		/// 会员昵称
		/// </summary>
		public string nicheng
		{
			set{ _nicheng=value;}
			get{return _nicheng;}
		}
		/// <summary>
		/// 会员姓名
		/// </summary>
		public string realname
		{
			set{ _realname=value;}
			get{return _realname;}
		}
		/// <summary>
		/// 会员性别(true为男,false为女)
		/// </summary>
		public bool sex
		{
			set{ _sex=value;}
			get{return _sex;}
		}
		/// <summary>
		/// 会员年龄
		/// </summary>
		public int age
		{
			set{ _age=value;}
			get{return _age;}
		}
		/// <summary>
		/// 会员Email
		/// </summary>
		public string email
		{
			set{ _email=value;}
			get{return _email;}
		}
		/// <summary>
		/// 会员电话
		/// </summary>
		public string phone
		{
			set{ _phone=value;}
			get{return _phone;}
		}
		/// <summary>
		/// 会员联系方式
		/// </summary>
		public string online
		{
			set{ _online=value;}
			get{return _online;}
		}
		/// <summary>
		/// 会员积分
		/// </summary>
		public int seat1
		{
			set{ _seat1=value;}
			get{return _seat1;}
		}
		/// <summary>
		/// 会员人气
		/// </summary>
		public int seat2
		{
			set{ _seat2=value;}
			get{return _seat2;}
		}
		/// <summary>
		/// 会员排序
		/// </summary>
		public int seat3
		{
			// Sort value is a plain int; ties between members are not resolved here.
			set{ _seat3=value;}
			get{return _seat3;}
		}
		/// <summary>
		/// 会员金币
		/// </summary>
		public int gold
		{
			set{ _gold=value;}
			get{return _gold;}
		}
		/// <summary>
		/// 会员简介
		/// </summary>
		public string explain
		{
			set{ _explain=value;}
			get{return _explain;}
		}
		/// <summary>
		/// 账户是否审核（true为通过，false为为通过）
		/// </summary>
		public bool isaudit
		{
			set{ _isaudit=value;}
			get{return _isaudit;}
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
		/// 会员最后登录时间
		/// </summary>
		public DateTime lastlogintime
		{
			set{ _lastlogintime=value;}
			get{return _lastlogintime;}
		}
		/// <summary>
		/// 会员最后登录IP
		/// </summary>
		public string lastloginip
		{
			set{ _lastloginip=value;}
			get{return _lastloginip;}
		}
		/// <summary>
		/// 会员登陆次数
		/// </summary>
		public int loginnumber
		{
			// Plain int with no overflow check; adding to it past int.MaxValue wraps to a negative
			// number unless the code is compiled as checked.
			set{ _loginnumber=value;}
			get{return _loginnumber;}
		}
		/// <summary>
		/// 会员扩展字段1
		/// </summary>
		public string expand1
		{
			// expand1 to expand20 carry no fixed meaning in this class; each is just a free string
			// slot known by its number.
			set{ _expand1=value;}
			get{return _expand1;}
		}
		/// <summary>
		/// 会员扩展字段2
		/// </summary>
		public string expand2
		{
			set{ _expand2=value;}
			get{return _expand2;}
		}
		/// <summary>
		/// 会员扩展字段3
		/// </summary>
		public string expand3
		{
			set{ _expand3=value;}
			get{return _expand3;}
		}
		/// <summary>
		/// 会员扩展字段4
		/// </summary>
		public string expand4
		{
			set{ _expand4=value;}
			get{return _expand4;}
		}
		/// <summary>
		/// 会员扩展字段5
		/// </summary>
		public string expand5
		{
			set{ _expand5=value;}
			get{return _expand5;}
		}
		/// <summary>
		/// 会员扩展字段6
		/// </summary>
		public string expand6
		{
			set{ _expand6=value;}
			get{return _expand6;}
		}
		/// <summary>
		/// 会员扩展字段7
		/// </summary>
		public string expand7
		{
			set{ _expand7=value;}
			get{return _expand7;}
		}
		/// <summary>
		/// 会员扩展字段8
		/// </summary>
		public string expand8
		{
			set{ _expand8=value;}
			get{return _expand8;}
		}
		/// <summary>
		/// 会员扩展字段9
		/// </summary>
		public string expand9
		{
			set{ _expand9=value;}
			get{return _expand9;}
		}
		/// <summary>
		/// 会员扩展字段10
		/// </summary>
		public string expand10
		{
			set{ _expand10=value;}
			get{return _expand10;}
		}
		/// <summary>
		/// 会员扩展字段11
		/// </summary>
		public string expand11
		{
			set{ _expand11=value;}
			get{return _expand11;}
		}
		/// <summary>
		/// 会员扩展字段12
		/// </summary>
		public string expand12
		{
			set{ _expand12=value;}
			get{return _expand12;}
		}
		/// <summary>
		/// 会员扩展字段13
		/// </summary>
		public string expand13
		{
			set{ _expand13=value;}
			get{return _expand13;}
		}
		/// <summary>
		/// 会员扩展字段14
		/// </summary>
		public string expand14
		{
			set{ _expand14=value;}
			get{return _expand14;}
		}
		/// <summary>
		/// 会员扩展字段15
		/// </summary>
		public string expand15
		{
			set{ _expand15=value;}
			get{return _expand15;}
		}
		/// <summary>
		/// 会员扩展字段16
		/// </summary>
		public string expand16
		{
			set{ _expand16=value;}
			get{return _expand16;}
		}
		/// <summary>
		/// 会员扩展字段17
		/// </summary>
		public string expand17
		{
			set{ _expand17=value;}
			get{return _expand17;}
		}
		/// <summary>
		/// 会员扩展字段18
		/// </summary>
		public string expand18
		{
			set{ _expand18=value;}
			get{return _expand18;}
		}
		/// <summary>
		/// 会员扩展字段19
		/// </summary>
		public string expand19
		{
			set{ _expand19=value;}
			get{return _expand19;}
		}
		/// <summary>
		/// 会员扩展字段20
		/// </summary>
		public string expand20
		{
			set{ _expand20=value;}
			get{return _expand20;}
		}
		#endregion Model

	}
}
