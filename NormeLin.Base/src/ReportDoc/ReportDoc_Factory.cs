using System.Data;
using System.Data.Common;
using System;
using System.Linq;
using System.Collections.Generic;

namespace NormeLin.Base.ReportDoc
{
	/// <summary>
	/// Classe factory pour effectuer des opérations sur la base de données
	/// concernant les lignes de table.
	/// </summary>
	public static class ReportDoc_Factory
	{
		/// <summary>
		/// Kept by GetAll and GetTblEmpty, so a later Save uses the adapter of the table query.
		/// </summary>
		private static DbDataAdapter _dataAdapter;

		/// <summary>
		/// Selectionne tous les éléments de la table en base de données
		/// pour les mettre dans un objet ReportDoc_Table.
		/// </summary>
		public static ReportDoc_Table GetAll( ConnectionFlavorBase cnxObject = null )
		{
			if ( cnxObject == null )
				cnxObject = ConnexionManager.Default;

			return new ReportDoc_Table( cnxObject.GetSPAll( Edition.ReportDocTableDes.TableName, ref _dataAdapter ) );
		}

		/// <summary>
		/// Retourne un object vide
		/// </summary>
		public static ReportDoc_Table GetTblEmpty()
		{
			// Asks for the id -1 through "GetOne" to get the columns with no rows.
			return new ReportDoc_Table( ConnexionManager.PlmMain.GetSPById( Edition.ReportDocTableDes.TableName, "GetOne", -1, ref _dataAdapter, "" ) );
		}

		/// <summary>
		/// Returns the report documents of the projects linked to the given processes, each
		/// numbered by DOC_ID. Returns null on any error.
		/// </summary>
		public static DataTable GetReportDocInfos( HashSet< int > pceIds )
		{
			try
			{
				DbCommand dbCmd;
				SP_DataTable dtb = null;
				string req = "";
				// RDC_ID is computed in the query rather than stored. For example, three documents
				// with DOC_ID 4, 9 and 12 get RDC_ID 1, 2 and 3.
				req               += @"select ROW_NUMBER()OVER(ORDER BY DOC_ID ASC) AS RDC_ID," + System.Environment.NewLine;
				req               += @"		--count(PKC_ID) over (partition by cpj_id) as UAG_QUANTITY_BUSY," + System.Environment.NewLine;
				req               += @"			CPJ_ID," + System.Environment.NewLine;
				req               += @"			DOC_ID," + System.Environment.NewLine;
				req               += @"			RDC_DOC," + System.Environment.NewLine;
				req               += @"			GUID" + System.Environment.NewLine;
				req               += @"" + System.Environment.NewLine;
				req               += @"" + System.Environment.NewLine;
				req               += @"	FROM[_REPORT_DOC] RDC WITH(NOLOCK) " + System.Environment.NewLine;
				// The documents are chosen by project. Each process id is matched to its
				// PCE_CPJ_ID through the processing join.
				req               += @"	WHERE CPJ_ID IN(" + System.Environment.NewLine;
				req               += @"	SELECT PCE_CPJ_ID " + System.Environment.NewLine;
				req               += @"		from[_PROCESS_DOUBLE_ENT]	WITH(NOLOCK)" + System.Environment.NewLine;
				req               += @"JOIN[_PROCESSING_ENT] ON PRC_ID = PCE_PRC_ID " + System.Environment.NewLine;
				// The id set is bound as a single list parameter named @pce_ids.
				req               += @"WHERE PCE_ID in (SELECT * FROM @pce_ids)" + System.Environment.NewLine;
				req               += @")" + System.Environment.NewLine;
				dbCmd =            ConnexionManager.PlmMain.GetCommand(req);
				((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbCmd, "@pce_ids", pceIds);
				// The adapter from this query is not kept, so Save still uses the table adapter.
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dtb, false);
				return dtb;
			}
			catch ( Exception ex )
			{
				return null;
			}
		}

		public static void Save( ReportDoc_Table table )
		{
			ConnexionManager.PlmMain.SaveTable( _dataAdapter, table );
		}
	}
}
