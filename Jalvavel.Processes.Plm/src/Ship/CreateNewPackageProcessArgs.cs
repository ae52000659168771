using ValvoNia.Base.Enums; 
 using NormeLin; 
 using NormeLin.Plm.Ship.Package; 
namespace Jalvavel.Processes.Plm.Ship{ 
	/// <summary>Arguments pour le process CreateNewPackageProcess</summary> 
	public class CreateNewPackageProcessArgs 
	{ 
		/// <summary>
		/// WITHIN_COMPANY (numbering within the project) is the default, so CpyId is ignored unless the mode is changed.
		/// </summary>
		public CreateNewPackageProcessArgs()
		{
			AutoNumMode = PackageAutoNumMode.WITHIN_COMPANY;
		}

 /// <summary>Accesseur pour AutoNumMode</summary> 
		public PackageAutoNumMode AutoNumMode {
			get { return _autoNumMode; }
			set { _autoNumMode = value;}
		}

		/// <summary>Accesseur pour CpyId</summary> 
		public int CpyId
		{
			get { return _cpyId; }
			set { _cpyId = value; }
		}

		/// <summary>Accesseur pour ComId</summary> 
		public int ComId {
			get { return _comId; }
			set { _comId = value;}
		}

		/// <summary>Accesseur pour ComName</summary> 
		public string ComName {
			get { return _comName; }
			set { _comName = value;}
		}

		/// <summary>Accesseur pour Quantity</summary> 
		public int Quantity {
			get { return _quantity; }
			set { _quantity = value;}
		}

		/// <summary>Accesseur pour Spdatabase</summary> 
		public SP_Database Spdatabase {
			get { return _spdatabase; }
			set { _spdatabase = value;}
		}

		/// <summary>Accesseur pour PackageTable</summary> 
		public Package_Table PackageTable {
			get { return _packageTable; }
			set { _packageTable = value;}
		}

		/************************* ATTRIBUTS *************************/ 
		private PackageAutoNumMode _autoNumMode;
		private int _cpyId;
		private int _comId;
		private string _comName;
		private int _quantity;
		private SP_Database _spdatabase; 
		private Package_Table _packageTable; 

	} 
}
