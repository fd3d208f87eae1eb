/*
 * Records one log entry: a numeric type, the object page, the action text, the IP, a time and a
 * user name, all as plain stored properties.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// user_log:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class User_Log
	{
		public User_Log()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// type is a bare int with no enum or range check; it defaults to 0.
		/// </summary>
		private int _type;
		private string _objectpage= "";
		private string _intro= "";
		private string _ip= "";
		/// <summary>
		/// addtime is not set automatically; until a caller assigns it, it reads DateTime.MinValue.
		/// </summary>
		private DateTime _addtime;
		private string _username= "";
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 对象页面
		/// </summary>
		public string objectpage
		{
			set{ _objectpage=value;}
			get{return _objectpage;}
		}
		/// <summary>
		/// 操作内容
		/// </summary>
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		/// <summary>
		/// 操作IP
		/// </summary>
		public string ip
		{
			set{ _ip=value;}
			get{return _ip;}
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
		/// 操作人
		/// </summary>
		public string username
		{
			set{ _username=value;}
			get{return _username;}
		}
		#endregion Model

	}
}
