/*
 * Holds one record with three int fields, two strings and a DateTime, each behind a property that
 * stores and returns the value unchanged.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类DownLoad_Pic
	/// </summary>
	public class DownLoad_Pic
	{
        public DownLoad_Pic()
		{}
		#region Model
		private int _id;
		private int _naviid;
		private int _downloadid;
		private string _name="";
		private string _picpath="";
		/// <summary>
		/// _addtime is not set by the class; it stays DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _addtime;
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
		public int downloadid
		{
			set{ _downloadid=value;}
			get{return _downloadid;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		#endregion Model

	}
}
