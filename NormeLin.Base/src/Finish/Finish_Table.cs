using System.Data.Common;
using NormeLin;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Finish
{
	///<summary>
	///	Table des traitements de surface (SP_T_FINISH)<br />
	///<br />
	///</summary>
	public class Finish_Table : Table<Finish_Row>
	{
		///<summary>
		///	Constructeur à partir d'un DataTables<br />
		///</summary>
		public Finish_Table(SP_DataTable dt) : base(dt)
		{
		}

		///<summary>
		///	Constructeur simple. <br />
		///</summary>
		public Finish_Table():base()
		{
		}

		///<summary>
		///Taille maximale de la colonne nom
		///</summary>
		public static int FIN_NAM_LENGTH
		{
			// Callers use this limit to cut or check FIN_NAM before saving.
			get { return 31; }
		}

		///<summary>
		///Taille maximale de la colonne description
		///</summary>
		public static int FIN_DES_LENGTH
		{
			get { return 31; }
		}

		///<summary>
		///Methode exécutée par le constructeur après l'initialisation: defini les informations constituant la description de la table
		///</summary>
		protected override void SetDescription()
		{
			// Name and id column tell the base Table which table and key to use when it saves.
			nomTable = "SP_T_FINISH";
			sChampId = "FIN_ID";
			this.CreateStandardColumn("SP_T_FINISH");
			this.CreateColumn("FIN_NAM", "FIN_DES");
			this.CreateKey("FIN_ID");
		}
		
		protected override void GoFactorySave()
		{
			// Saving goes through the factory so that the shared adapter qb does the write.
			Finish_Factory.Save(this);
		}
	}
}
