/*
 * Keeps one search keyword record with a pinyin string, two integer counts, and creation and
 * update times, as plain properties without checks.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// visit_search:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Visit_Search
	{
		public Visit_Search()
		{}
		#region Model
		private int _id;
		private string _keyword= "";
		private string _pinyin= "";
		/// <summary>
		/// result and number both default to 0 and are not incremented here; callers set them
		/// directly.
		/// </summary>
		private int _result;
		private int _number;
		private DateTime _addtime;
		private DateTime _updatetime;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public string pinyin
		{
			set{ _pinyin=value;}
			get{return _pinyin;}
		}
		public int result
		{
			set{ _result=value;}
			get{return _result;}
		}
		public int number
		{
			set{ _number=value;}
			get{return _number;}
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
