using System.Data;
using ValvoNia.Base.Tools;
namespace NormeLin.Base.ExecutionClass
{
	/// <summary>
	/// Description résumée de ExecutionClass_Table.
	/// </summary>
	public class ExecutionClass_Table : Table<ExecutionClass_Row> 
	{

		/// <summary>
		/// The id column name is set in both constructors as well as in SetDescription, so it is
		/// available whichever path builds the table.
		/// </summary>
		public ExecutionClass_Table(SP_DataTable dt)
			:base(dt)
		{
			sChampId = "EXC_CLS_ID";
		}
		public ExecutionClass_Table()
		{
			sChampId = "EXC_CLS_ID";
		}

		/// <summary>
		/// Mise à jour du nom de la table
		/// </summary>
		protected override void SetDescription() 
		{
			//Table
			nomTable="EXECUTION_CLASS";

			sChampId="EXC_CLS_ID";
		
			//--- Colonnnes

			CreateColumn(new string[] {"CPY_ID","CPY_ID_BACK","CPY_ID_FRONT"});

			CreateKey(new string[] {"EXC_CLS_ID"});

			CreateStandardColumn(new string[] {"EXC_CLS_NAM","EXC_CLS_NAM_REAL","EXC_CLS_NAM_OPEN","EXC_CLS_NAM_CORPO"});

		}


		/// <summary>
		/// Saving is delegated to the factory, which uses the shared static adapter from the most
		/// recent load.
		/// </summary>
		protected override void GoFactorySave()
		{
			ExecutionClass_Factory.Save(this);
		}


		/// <summary>
		///  Recherche un objet selon sont nom et l'id de la compagnie
		/// </summary>
		/// <param name="EXC_CLS_NAM">Nom de l'execution classe à trouver. La chaine est directement ajouté aux filtres, donc comporter des caractères génant pour la recherche sur le LIKE.</param>
		/// <param name="CPY_ID">Compagnie recherché</param>
		/// <returns>Row de type ExecutionClass_Row null s'il n'y en a pas.</returns>
		public ExecutionClass_Row FindNameForCompany(string EXC_CLS_NAM, int CPY_ID)
		{
			

			// The name is quoted in a LIKE on EXC_CLS_NAM, inside parentheses, and ANDed with the
			// company filter.
			DataRow[] aDR=SelectDataRows("CPY_ID = " + CPY_ID.ToString() + 
				" AND (EXC_CLS_NAM LIKE '" + StringFunctions.StringToRowFilter(EXC_CLS_NAM) + "')");	

			// When several rows match, only the first one found is returned; a missing match gives
			// null, not an exception.
			if 	(aDR.Length>0)
				return aDR[0].ToSpRow() as ExecutionClass_Row;
			else 
				return null;
		}




	}
}
