/*
 * Holds one module record in pass-through properties: five strings, an int id and two bools, with
 * no logic beyond storing and returning values. The file has no using System, so a DateTime field
 * added here would need its full name or that directive.
 */
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Module
	/// </summary>
	public class Module
	{
        public Module()
		{}
		#region Model
		private int _id;
		private string _name="";
		private string _alias="";
		private string _intro="";
		private string _rewrite_list="";
		private string _rewrite_info="";
		/// <summary>
		/// _issole and _open start as false.
		/// </summary>
		private bool _issole;
		private bool _open;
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
		public string alias
		{
			set{ _alias=value;}
			get{return _alias;}
		}
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		public string rewrite_list
		{
			set{ _rewrite_list=value;}
			get{return _rewrite_list;}
		}
		public string rewrite_info
		{
			set{ _rewrite_info=value;}
			get{return _rewrite_info;}
		}
		public bool issole
		{
			set{ _issole=value;}
			get{return _issole;}
		}
		public bool open
		{
			set{ _open=value;}
			get{return _open;}
		}
		#endregion Model

	}
}
