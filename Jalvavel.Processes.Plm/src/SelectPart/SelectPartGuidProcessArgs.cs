/*
 * Inputs for the GUID selection run: SlcId picks the GUID table and, when SelectPartTable is null,
 * the part rows that get rebuilt; an empty supplied table ends the run early.
 */
using NormeLin;using NormeLin.Plm.Select_Part; 
namespace Jalvavel.Processes.Plm.SelectPart{ 
	/// <summary>Arguments pour le process SelectPartGuidProcess</summary> 
	public class SelectPartGuidProcessArgs 
	{ 
		public Select_Part_Table SelectPartTable { get; set; }
		public int SlcId { get; set; }

		/// <summary>Accesseur pour SpDatabase</summary> 
		public SP_Database SpDatabase {
			get { return _spDatabase; }
			set { _spDatabase = value;}
		}

		/************************* ATTRIBUTS *************************/ 
		private SP_Database _spDatabase; 

	} 
}
