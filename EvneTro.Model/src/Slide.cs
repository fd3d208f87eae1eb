/*
 * Holds one slide record in private fields behind properties that store and return values
 * unchanged. No field is a DateTime, and adding one would need a using System directive or the
 * full name.
 */
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Slide
	/// </summary>
	public class Slide
	{
        public Slide()
		{}
		#region Model
		private int _id;
		private int _naviid;
		private string _picpath="";
		private string _title="";
		private string _slogan="";
		/// <summary>
		/// _url is a plain string with no format check.
		/// </summary>
		private string _url="";
		private string _intro="";
		/// <summary>
		/// _orderid starts at 0 and is only stored; the class does no ordering itself.
		/// </summary>
		private int _orderid;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
		}
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
		}
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string slogan
		{
			set{ _slogan=value;}
			get{return _slogan;}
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
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		#endregion Model

	}
}
