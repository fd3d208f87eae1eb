using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Pic_Pic 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Pic_Pic
	{
		#region Model
		private int _id ;
		/// <summary>
		/// Links the picture to a navigation entry; an unset value reads as 0.
		/// </summary>
		private int _naviid ;
		private string _name = "";
		private string _picpath = "";
		/// <summary>
		/// Separate from id: id is the row's own auto-increment key, while picid is set by the
		/// caller and defaults to 0.
		/// </summary>
		private int _picid ;
		/// <summary>
		/// Holds DateTime.MinValue until set.
		/// </summary>
		private DateTime _addtime ;
		/// <summary>
		/// 自增列
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 图片导航id
		/// </summary>
		public int naviid
		{
			set{ _naviid=value;}
			get{return _naviid;}
		}
		/// <summary>
		/// 图片名称
		/// </summary>
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 图片路径
		/// </summary>
		public string picpath
		{
			set{ _picpath=value;}
			get{return _picpath;}
		}
		/// <summary>
		/// 图片自生ID
		/// </summary>
		public int picid
		{
			set{ _picid=value;}
			get{return _picid;}
		}
		/// <summary>
		/// 增加时间
		/// </summary>
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		#endregion Model

	}
}
