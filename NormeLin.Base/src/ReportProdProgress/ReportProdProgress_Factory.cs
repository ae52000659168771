using System.Data.Common;

namespace NormeLin.Base.ReportProdProgress
{
	/// <summary>
	/// Classe factory pour effectuer des opérations sur la base de données
	/// concernant les lignes de table.
	/// </summary>
	public static class ReportProdProgress_Factory
	{
		/// <summary>
		/// Shared by every load and save of this table: the adapter kept by the last GetAll or
		/// GetTblEmpty is the one Save uses.
		/// </summary>
		private static DbDataAdapter _dataAdapter;

		/// <summary>
		/// Selectionne tous les éléments de la table en base de données
		/// pour les mettre dans un objet ReportProdProgress_Table.
		/// </summary>
		public static ReportProdProgress_Table GetAll( ConnectionFlavorBase cnxObject = null )
		{
			// A null connection falls back to the default connection.
			if ( cnxObject == null )
				cnxObject = ConnexionManager.Default;

			return new ReportProdProgress_Table( cnxObject.GetSPAll( Edition.ReportProdProgress.TableName, ref _dataAdapter ) );
		}

		/// <summary>
		/// Retourne un object vide
		/// </summary>
		public static ReportProdProgress_Table GetTblEmpty()
		{
			// Asks for the row with id -1 through the "GetOne" procedure, so the table comes back
			// with its columns and no rows.
			return new ReportProdProgress_Table( ConnexionManager.PlmMain.GetSPById( Edition.ReportProdProgress.TableName, "GetOne", -1, ref _dataAdapter, "" ) );
		}

		/// <summary>
		/// Uses the adapter from the latest load, so a table should be saved before another load of
		/// the same type replaces it.
		/// </summary>
		public static void Save( ReportProdProgress_Table table )
		{
			ConnexionManager.PlmMain.SaveTable( _dataAdapter, table );
		}
	}
}
