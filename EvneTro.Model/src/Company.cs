/*
 * Holds one company record as ten private fields behind public properties that store and return
 * values unchanged, with no validation, computed value or shared state. No field is a DateTime,
 * and adding one would need a using System directive or the full name System.DateTime.
 */
namespace EvneTro.Model
{
	/// <summary>
	/// 实体类Company
	/// </summary>
	public class Company
	{
        public Company()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// The nine string fields all start as "" and _id starts at 0; a setter given null stores
		/// null.
		/// </summary>
		private string _name="";
		private string _tel="";
		private string _fox="";
		private string _email="";
		private string _seat="";
		private string _address="";
		private string _industry="";
		private string _info="";
		private string _deal="";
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
		public string tel
		{
			set{ _tel=value;}
			get{return _tel;}
		}
		public string fox
		{
			set{ _fox=value;}
			get{return _fox;}
		}
		public string email
		{
			set{ _email=value;}
			get{return _email;}
		}
		public string seat
		{
			set{ _seat=value;}
			get{return _seat;}
		}
		public string address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public string industry
		{
			set{ _industry=value;}
			get{return _industry;}
		}
		public string info
		{
			set{ _info=value;}
			get{return _info;}
		}
		public string deal
		{
			set{ _deal=value;}
			get{return _deal;}
		}
		#endregion Model

	}
}
