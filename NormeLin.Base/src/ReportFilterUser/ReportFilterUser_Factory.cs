using System.Data;
using System.Data.Common;
using System;
using System.Linq;

namespace NormeLin.Base.ReportFilterUser
{
	/// <summary>
	/// Classe factory pour effectuer des opérations sur la base de données
	/// concernant les lignes de table.
	/// </summary>
	public static class ReportFilterUser_Factory
	{
		/// <summary>
		/// Shared by GetAll, GetEmptyTable and Save, so Save relies on a table having been loaded
		/// first.
		/// </summary>
		private static DbDataAdapter _dataAdapter;

		/// <summary>
		/// Selectionne tous les éléments de la table en base de données
		/// pour les mettre dans un objet ReportFilterUser_Table.
		/// </summary>
		public static ReportFilterUser_Table GetAll( ConnectionFlavorBase cnxObject = null )
		{
			if ( cnxObject == null )
				cnxObject = ConnexionManager.Default;

			return new ReportFilterUser_Table( cnxObject.GetSPAll( Edition.ReportTableFilterUser.TableSQL, ref _dataAdapter ) );
		}

		/// <summary>
		/// Retourne un objet ReportFilterUser_Table vide.
		/// </summary>
		public static ReportFilterUser_Table GetEmptyTable( ConnectionFlavorBase cnxObject = null )
		{
			if ( cnxObject == null )
				cnxObject = ConnexionManager.Default;

			// Gets an empty table with the columns of the filter table through the adapter, so
			// that new rows can be added and saved.
			return new ReportFilterUser_Table( cnxObject.GetEmptyDataTable( Edition.ReportTableFilterUser.TableSQL, ref _dataAdapter ) );
		}

		/// <summary>
		/// Sauvegarde un objet ReportFilterUser_Table.
		/// </summary>
		public static void Save( ReportFilterUser_Table table, ConnectionFlavorBase cnxObject = null )
		{
			if ( cnxObject == null )
				cnxObject = ConnexionManager.Default;

			cnxObject.SaveTable( _dataAdapter, table );
		}
		/// <summary>
		/// Deletes the filter entries with this GUID directly, without going through the adapter. A
		/// null guid is sent as an empty string.
		/// </summary>
		public static void DeleteGuid( string guid )
		{
			var req = "delete from " + Edition.ReportTableFilterUser.TableSQL + " where GUID = @guid";
			using ( var cmd = ConnexionManager.Default.GetCommand(req) )
			{
				ConnexionManager.Default.AddParameter(cmd, "@guid", DbType.String, guid ?? string.Empty);
				// Runs straight away on the default connection and ignores the number of affected
				// rows.
				cmd.ExecuteNonQuery();
			}
		}
	}
}
