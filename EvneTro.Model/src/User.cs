/*
 * Holds one user record in private fields behind properties that store and return values
 * unchanged, with no hashing, checks or computed state.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类User
	/// </summary>
	public class User
	{
        public User()
		{}
		#region Model
		private int _id;
        private int _classid;
		private string _username="";
		/// <summary>
		/// _password is stored and returned exactly as assigned; the class applies no transform to
		/// it.
		/// </summary>
		private string _password="";
		/// <summary>
		/// _loginnumber is a plain int starting at 0, and the class does not update it,
		/// _lastlogintime or _lastloginip; callers set each one.
		/// </summary>
		private int _loginnumber;
		private DateTime _addtime;
		private DateTime _lastlogintime;
		private string _lastloginip="";
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
        public int classid
        {
            set { _classid = value; }
            get { return _classid; }
        }
		public string username
		{
			set{ _username=value;}
			get{return _username;}
		}
		public string password
		{
			set{ _password=value;}
			get{return _password;}
		}
		public int loginnumber
		{
			set{ _loginnumber=value;}
			get{return _loginnumber;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public DateTime lastlogintime
		{
			set{ _lastlogintime=value;}
			get{return _lastlogintime;}
		}
		public string lastloginip
		{
			set{ _lastloginip=value;}
			get{return _lastloginip;}
		}
		#endregion Model

	}
}
