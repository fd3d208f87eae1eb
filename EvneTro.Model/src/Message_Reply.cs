/*
 * Holds one reply record with its own id, an int messageid, text, two dates and a user id, all
 * behind pass-through properties.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Message_Reply
	/// </summary>
	public class Message_Reply
	{
        public Message_Reply()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// _messageid is an int defaulting to 0; nothing here checks it against any Message
		/// instance.
		/// </summary>
		private int _messageid;
		private string _content="";
		private DateTime _addtime;
		private DateTime _updatetime;
		private int _userid;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int messageid
		{
			set{ _messageid=value;}
			get{return _messageid;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public DateTime updatetime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		public int userid
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		#endregion Model

	}
}
