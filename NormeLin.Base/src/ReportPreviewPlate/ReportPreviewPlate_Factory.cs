/*
 * Loads and saves preview plate rows through static methods that share one data adapter. GetAll
 * and GetTblEmpty set that adapter through their ref argument, and Save passes it to SaveTable on
 * PlmMain, so one of them must run before Save. GetReportPreviewPlateInfos runs its own query for
 * one nesting and leaves the shared adapter untouched.
 */
using System.Data;
using System.Data.Common;
using System;

namespace NormeLin.Base.ReportPreviewPlate
{
	/// <summary>
	/// Classe factory pour effectuer des opérations sur la base de données
	/// concernant les lignes de table.
	/// </summary>
	public static class ReportPreviewPlate_Factory
	{
		/// <summary>
		/// Kept by GetAll and GetTblEmpty, so a later Save uses the adapter of the table
		/// query.
		/// </summary>
		private static DbDataAdapter _dataAdapter;

		/// <summary>
		/// Selectionne tous les éléments de la table en base de données
		/// pour les mettre dans un objet ReportPreviewPlate_Table.
		/// </summary>
		public static ReportPreviewPlate_Table GetAll( ConnectionFlavorBase cnxObject = null )
		{
			// With no connection given, the default one is used, while Save always writes through
			// PlmMain.
			if ( cnxObject == null )
				cnxObject = ConnexionManager.Default;

			return new ReportPreviewPlate_Table( cnxObject.GetSPAll( Edition.ReportPreviewPlateTableDes.TableName, ref _dataAdapter ) );
		}

		/// <summary>
		/// Retourne un object vide
		/// </summary>
		public static ReportPreviewPlate_Table GetTblEmpty()
		{
			// Reads id -1 with the GetOne query on PlmMain, replacing the shared adapter in the
			// same way GetAll does.
			return new ReportPreviewPlate_Table( ConnexionManager.PlmMain.GetSPById( Edition.ReportPreviewPlateTableDes.TableName, "GetOne", -1, ref _dataAdapter, "" ) );
		}

		/// <summary>
		/// Returns template plates, when the nesting uses templates, together with the nesting's
		/// master plate. Each row holds a type, an id, a GUID and an image, and the method returns
		/// null on any failure.
		/// </summary>
		public static DataTable GetReportPreviewPlateInfos( int nesId )
		{
			try
			{
				DbCommand dbCmd;
				SP_DataTable dtb = null;
				string req = "";
				// Loads the master parent id, its nesting id and the template flag for @nestingId
				// into variables. With no matching row they stay NULL, and both branches below
				// then return nothing because comparisons with NULL are never true.
				req                 += @"DECLARE @RNE_PF_MASTER_PARENT_ID INT," + System.Environment.NewLine;
				req                 += @"@RNE_PF_MASTER_PARENT_NES_ID INT," + System.Environment.NewLine;
				req                 += @"@RNE_USE_TEMPLATE INT" + System.Environment.NewLine;
				req                 += @"" + System.Environment.NewLine;
				req                 += @"SELECT @RNE_PF_MASTER_PARENT_ID = RNE_PF_MASTER_PARENT_ID" + System.Environment.NewLine;
				req                 += @"	  ,@RNE_PF_MASTER_PARENT_NES_ID = RNE_PF_MASTER_PARENT_NES_ID" + System.Environment.NewLine;
				req                 += @"	  ,@RNE_USE_TEMPLATE = RNE_USE_TEMPLATE" + System.Environment.NewLine;
				req                 += @"FROM dbo.[_REPORT_EXTRACTION_NESTING] where RNE_NESTING_ID = @nestingId" + System.Environment.NewLine;
				req                 += @"" + System.Environment.NewLine;
				// Template branch: plates whose RPP_TYP equals @templateTyp, with binary viewer
				// data as RPP_IMG, or NULL when no data joins. It yields rows only when the flag
				// is 1.
				req                 += @"SELECT B.RPP_TYP" + System.Environment.NewLine;
				req                 += @"	  ,B.RPP_ID" + System.Environment.NewLine;
				req                 += @"	  ,B.GUID" + System.Environment.NewLine;
				req                 += @"	  ,BB.BVW_DATA AS RPP_IMG" + System.Environment.NewLine;
				req                 += @"FROM [_REPORT_PREVIEW_PLATE] B" + System.Environment.NewLine;
				req                 += @"LEFT JOIN dbo.[_BINARY_VIEWER] BB WITH (NOLOCK) ON B.RPP_ID = BB.BVW_KEY1" + System.Environment.NewLine;
				req                 += @"WHERE B.RPP_TYP IN(@templateTyp)" + System.Environment.NewLine;
				req                 += @"AND @RNE_USE_TEMPLATE = 1" + System.Environment.NewLine;
				req                 += @"UNION ALL" + System.Environment.NewLine;
				// Master branch: RPP_TYP is filled from @masterTyp and the image is built by
				// fct_PF_XML_NESTING, so its columns line up with the template branch for UNION
				// ALL.
				req                 += @"SELECT @masterTyp AS RPP_TYP" + System.Environment.NewLine;
				req                 += @"	  ,B.PFX_ID AS RPP_ID" + System.Environment.NewLine;
				req                 += @"	  ,B.[GUID]" + System.Environment.NewLine;
				req                 += @"	  ,dbo.fct_PF_XML_NESTING(B.PFX_XML) AS RPP_IMG" + System.Environment.NewLine;
				req                 += @"FROM dbo.[_PROCESS_F_XML] B WITH (NOLOCK)" + System.Environment.NewLine;
				req                 += @"JOIN dbo.[_REPORT_EXTRACTION_NESTING] C WITH (NOLOCK) ON B.PFX_ID = C.RNE_PF_MASTER_PARENT_ID AND B.[GUID] = C.RNE_PF_MASTER_PARENT_GUID AND C.RNE_PLATE_NAME = 'MASTER'				" + System.Environment.NewLine;
				req                 += @"JOIN dbo.[_NESTING_ENT] D WITH (NOLOCK) ON C.RNE_PF_MASTER_PARENT_NES_ID = D.NES_ID" + System.Environment.NewLine;
				req                 += @"WHERE B.PFX_ID = @RNE_PF_MASTER_PARENT_ID AND D.NES_ID = @RNE_PF_MASTER_PARENT_NES_ID" + System.Environment.NewLine;
				req                 += @"" + System.Environment.NewLine;
				dbCmd =              ConnexionManager.PlmMain.GetCommand(req);
				ConnexionManager.PlmMain.AddParameter(dbCmd, "@nestingId", DbType.Int32, nesId);
				ConnexionManager.PlmMain.AddParameter(dbCmd, "@masterTyp", DbType.Int32, 0);
				ConnexionManager.PlmMain.AddParameter(dbCmd, "@templateTyp", DbType.Int32, 1);
				// The adapter from this query is not kept, so Save still uses the table adapter.
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dtb, false);
				return dtb;
			}
			catch ( Exception ex )
			{
				// Any exception while building or running the command gives null, so callers must
				// test for null.
				return null;
			}
		}

		public static void Save( ReportPreviewPlate_Table table )
		{
			ConnexionManager.PlmMain.SaveTable( _dataAdapter, table );
		}
	}
}
