/*
 * Holds one row of picture data linked to a navigation entry and an article, as plain get/set
 * properties with no validation or behavior.
 */
using System;
namespace EvneTro.Model
{
	/// <summary>
	/// article_pic:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Article_Pic
	{
		public Article_Pic()
		{}
		#region Model
		private int _id;
		private int _naviid;
		private int _articleid;
		/// <summary>
		/// Strings start as empty text, so a fresh instance reads "" rather than null until a
		/// caller assigns null.
		/// </summary>
		private string _name= "";
		private string _picpath= "";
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
		public int articleid
		{
			set{ _articleid=value;}
			get{return _articleid;}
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
