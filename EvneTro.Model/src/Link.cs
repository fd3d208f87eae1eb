/*
 * Holds one link record in private fields exposed through pass-through properties, with no
 * validation or logic between them.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Link
	/// </summary>
	public class Link
	{
        public Link()
		{}
		#region Model
		private int _id;
		private string _name="";
		private string _url="";
		private string _intro="";
		/// <summary>
		/// _target is a bool, not a string, and reads false when never set.
		/// </summary>
		private bool _target;
		private string _logourl="";
		/// <summary>
		/// _orderid and _click are plain ints starting at 0; the class neither sorts by _orderid
		/// nor increments _click.
		/// </summary>
		private int _orderid;
		private int _click;
		/// <summary>
		/// Both dates keep DateTime.MinValue until a caller sets them.
		/// </summary>
		private DateTime _addtime;
		private DateTime _updatetime;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string url
		{
			set{ _url=value;}
			get{return _url;}
		}
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		public bool target
		{
			set{ _target=value;}
			get{return _target;}
		}
		public string logourl
		{
			set{ _logourl=value;}
			get{return _logourl;}
		}
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public int click
		{
			set{ _click=value;}
			get{return _click;}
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
		#endregion Model

	}
}
