/*
 * Output of the package creation run: PackageTable is filled only when the run loaded and saved
 * its own table, and Exceptions only when errors were collected, so both may be null.
 */
using System; 
 using System.Collections.Generic; 
 using NormeLin.Plm.Ship.Package; 
namespace Jalvavel.Processes.Plm.Ship{ 
	/// <summary>Résultats pour le process CreateNewPackageProcess</summary> 
	public class CreateNewPackageProcessResult 
	{ 
 /// <summary>Accesseur pour PackageTable</summary> 
		public Package_Table PackageTable {
			get { return _packageTable; }
			set { _packageTable = value;}
		}

		/// <summary>Accesseur pour Exceptions</summary> 
		public List<Exception> Exceptions {
			get { return _exceptions; }
			set { _exceptions = value;}
		}

		/*ATTRIBUTS *************************/ 
		private Package_Table _packageTable; 
		private List<Exception> _exceptions; 
	} 
}
