using System;using System.Collections.Generic;using System.Linq;using System.Text;
namespace EvneTro.Model
{
	/// <summary>
	/// Job_Engage:实体类(属性说明自动提取数据库字段的描述信息)
	/// questions:alter table Job_Engage modify column 内容 type 类型;
	/// </summary>
	[Serializable]
	public partial class Job_Engage
	{
/// <summary>
/// Empty constructor: string fields start as "" from their initializers, so a new record never
/// yields null strings unless a setter assigns null.
/// </summary>
public Job_Engage()
{}
	#region Model
	private int _id;
	private int _memberid;
	private int _jobid;
	private int _naviid;
	private string _realname="";
	private string _photo="";
	private string _seat="";
	private string _place="";
	/// <summary>
	/// Plain bool with no null state; false is also the default for a new record, so an unset value
	/// cannot be told apart from an explicit false.
	/// </summary>
	private bool _sex;
	/// <summary>
	/// Despite the name, the existing comment says this holds years of work experience, not the
	/// applicant's age; the default is 0.
	/// </summary>
	private int _age;
	private string _education="";
	private string _jobexperience="";
	private string _professional="";
	private string _tel="";
	private string _email="";
	private string _onlinetools="";
	private string _address="";
	private string _explain="";
	/// <summary>
	/// The ip, os and browser fields take pipe-separated text as their comments show, e.g.
	/// "os|model|kernel", and are never split into parts here.
	/// </summary>
	private string _ip="";
	private string _os="";
	private string _browser="";
	/// <summary>
	/// DateTime defaults to DateTime.MinValue when the caller never sets it, which many database
	/// date columns reject on insert.
	/// </summary>
	private DateTime _addtime;
	/// <summary>
	/// 在线申请ID
	/// </summary>
	public int id
	{
		set{ _id=value;}
		get{return _id;}
	}
	/// <summary>
	/// 会员
	/// </summary>
	public int memberid
	{
		set{ _memberid=value;}
		get{return _memberid;}
	}
	/// <summary>
	/// 招聘ID
	/// </summary>
	public int jobid
	{
		set{ _jobid=value;}
		get{return _jobid;}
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
	/// 姓名
	/// </summary>
	public string realname
	{
		set{ _realname=value;}
		get{return _realname;}
	}
	/// <summary>
	/// 照片
	/// </summary>
	public string photo
	{
		set{ _photo=value;}
		get{return _photo;}
	}
	/// <summary>
	/// 当前职位
	/// </summary>
	public string seat
	{
		set{ _seat=value;}
		get{return _seat;}
	}
	/// <summary>
	/// 现居住地
	/// </summary>
	public string place
	{
		set{ _place=value;}
		get{return _place;}
	}
	/// <summary>
	/// 性别
	/// </summary>
	public bool sex
	{
		set{ _sex=value;}
		get{return _sex;}
	}
	/// <summary>
	/// 工作年限
	/// </summary>
	public int age
	{
		set{ _age=value;}
		get{return _age;}
	}
	/// <summary>
	/// 学历
	/// </summary>
	public string education
	{
		set{ _education=value;}
		get{return _education;}
	}
	/// <summary>
	/// 工作经验
	/// </summary>
	public string jobexperience
	{
		set{ _jobexperience=value;}
		get{return _jobexperience;}
	}
	/// <summary>
	/// 专业技能
	/// </summary>
	public string professional
	{
		set{ _professional=value;}
		get{return _professional;}
	}
	/// <summary>
	/// 手机
	/// </summary>
	public string tel
	{
		set{ _tel=value;}
		get{return _tel;}
	}
	/// <summary>
	/// 电邮
	/// </summary>
	public string email
	{
		set{ _email=value;}
		get{return _email;}
	}
	/// <summary>
	/// 网络工具
	/// </summary>
	public string onlinetools
	{
		set{ _onlinetools=value;}
		get{return _onlinetools;}
	}
	/// <summary>
	/// 地址
	/// </summary>
	public string address
	{
		set{ _address=value;}
		get{return _address;}
	}
	/// <summary>
	/// 简历
	/// </summary>
	public string explain
	{
		set{ _explain=value;}
		get{return _explain;}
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
