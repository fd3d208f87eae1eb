using System;
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Upload 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Upload
	{
		#region Model
		private int _id ;
		private string _name = "" ;
		private string _folder = "" ;
		/// <summary>
		/// One string holds the allowed suffixes; how several types are separated or matched is
		/// left to the code that reads it.
		/// </summary>
		private string _suffix = "" ;
		private bool _isuse ;
		private string _useinfo = "" ;
		private DateTime _addtime ;
		private DateTime _updatetime ;
		/// <summary>
		/// 自增列
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 模块名称
		/// </summary>
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 模块上传文件目录名
		/// </summary>
		public string folder
		{
			set{ _folder=value;}
			get{return _folder;}
		}
		/// <summary>
		/// 模块上传文件允许的文件类型后缀
		/// </summary>
		public string suffix
		{
			set{ _suffix=value;}
			get{return _suffix;}
		}
		/// <summary>
		/// 模块是否已被使用
		/// </summary>
		public bool isuse
		{
			// Defaults to false, so a new module counts as unused.
			set{ _isuse=value;}
			get{return _isuse;}
		}
		/// <summary>
		/// 模块详细使用信息(isuse如果是true,这个字段将显示该使用模块的详细信息,)
		/// </summary>
		public string useinfo
		{
			// Only meaningful when isuse is true; this class does not keep the two in step, so
			// setting isuse to false leaves any earlier useinfo in place.
			set{ _useinfo=value;}
			get{return _useinfo;}
		}
		/// <summary>
		/// 增加时间
		/// </summary>
		public DateTime addtime
		{
			// addtime and updatetime both hold DateTime.MinValue until set.
			set{ _addtime=value;}
			get{return _addtime;}
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime updatetime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		#endregion Model

	}
}
