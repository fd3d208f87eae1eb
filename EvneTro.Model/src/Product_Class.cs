/*
 * Holds one product class record as pass-through properties, with no validation, computed values
 * or shared state.
 */
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Product_Class
	/// </summary>
	public class Product_Class
	{
        public Product_Class()
		{}
		#region Model
		private int _id;
		private string _name="";
		private int _orderid;
		private int _naviid;
		private string _picpath="";
		private string _keyword="";
		private string _description="";
		/// <summary>
		/// _parent is an int that starts at 0; nothing here looks up or checks the value it holds.
		/// </summary>
		private int _parent;
		private string _intro="";
		/// <summary>
		/// Every property copies values in and out of its field without change.
		/// </summary>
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
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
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
		public string keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public string description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public int parent
		{
			set{ _parent=value;}
			get{return _parent;}
		}
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		#endregion Model

	}
}
