/*
 * Holds the fixed set of report table descriptions and fills one report table for a given mefId.
 * Each static field builds a ReportTableDescription from a table-name constant and the shared
 * session GUID column. Static field initializers run before the static constructor, which then
 * clears TableSQL on two entries and gathers all fifteen descriptions into ReportTableList.
 * InsertIntoProdEntityNestdetTable builds one SQL script that copies the latest SP_NESTDETREAL
 * rows for a mefId into #REPORT_NESTDET_TABLE, tagged with the session GUID. The same script then
 * runs a stored procedure, and the whole script is executed on the main connection.
 */
using ValvoNia.Base.Enums;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin
{
	/// <summary>
	/// Edition contient la liste des tables utilisées pour le rapport de prolongation ainsi que les fonctions permettant d'initialiser ces tables.
	/// </summary>
	public class Edition
	{
		/// <summary>
		/// Built without a third argument, so CallingContextParamChecking stays null, and TableSQL
		/// starts out equal to the table name, as the constructor copies it.
		/// </summary>
		public static readonly ReportTableDescription PreviewEntityTableDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PREVIEW_ENTITY,
														  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		public static readonly ReportTableDescription ProductionEntityNestdetTableDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PRODUCTION_ENTITY_NESTDET,
														  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME, "s.SPNESTDE_MEFID = @currentContextID");

		/// <summary>
		/// Same pattern as the nest table condition, but it filters on SPFABDE_MEFID of the alias
		/// s.
		/// </summary>
		public static readonly ReportTableDescription ReportFabdetWayDes = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_FABDET_WAY,
																									  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME, "s.SPFABDE_MEFID = @currentContextID");
		/// <summary>
		/// The entries from here through ReportProdProgress take only a table name and the GUID
		/// column, so none of them carries a calling-context condition.
		/// </summary>
		public static readonly ReportTableDescription ReportPartMonitorDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PROD_MONITORING_PART,
														  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);
		public static readonly ReportTableDescription ReportPlateOffcutTableDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PROD_MONITORING_PLATE_OFFCUT,
														  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);
		public static readonly ReportTableDescription ReportPreviewPlateTableDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PROD_MONITORING_PLATE,
														  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		/// <summary>
		/// Its TableSQL is overwritten with an empty string in the static constructor, so it does
		/// not keep the table name the constructor gave it.
		/// </summary>
		public static readonly ReportTableDescription ReportBarcodeTableDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PROD_MONITORING_PART_UNIQUE_BARCODE,
																										 REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		public static readonly ReportTableDescription ReportProductionToolingDes = new ReportTableDescription(REPORT_ENTITY_TABLE.PRODUCTION_TOOLING,
																											  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		public static readonly ReportTableDescription ReportEmployeFbkOpe = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_EMPLOY_FEEDBACK_OPERATION,
																											  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);
		public static readonly ReportTableDescription ReportNestdetLabelDetails = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_NESTDET_LABELS,
																				REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);
		public static readonly ReportTableDescription ReportAnalysisTraceability = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_ANALYSIS_TRACEABILITY,
																				REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		/// <summary>
		/// Like the barcode entry, its TableSQL is emptied in the static constructor.
		/// </summary>
		public static readonly ReportTableDescription ReportStockLabels = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_STOCK_LABELS,
																				REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		public static readonly ReportTableDescription ReportDocTableDes = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_DOCUPROD,
														REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);

		public static readonly ReportTableDescription ReportProdProgress = new ReportTableDescription(REPORT_ENTITY_TABLE.PROD_PROGRESS,
														  REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);
		/// <summary>
		/// The last of the fifteen descriptions; it sits at index 14 of ReportTableList.
		/// </summary>
		public static readonly ReportTableDescription ReportTableFilterUser = new ReportTableDescription(REPORT_ENTITY_TABLE.REPORT_TABLE_FILTER_USER,
				REPORT_ENTITY_TABLE.GUID_COLUMN_NAME);
		/// <summary>
		/// Tableau des descriptions des tables du rapport de prolongation.
		/// </summary>
		public static readonly ReportTableDescription[] ReportTableList;

		/// <summary>
		/// Initilisation de la liste des tables utilisées par le rapport de prolongation.
		/// </summary>
		static Edition()
		{
			// DeleteRows formats TableSQL into REPORT_TABLE_DELETE_AND_INSERT. For these two
			// entries an empty string goes there instead of their table names, while TableName
			// still returns the name.
			ReportBarcodeTableDes.TableSQL = "";
			ReportStockLabels.TableSQL = "";

			// Initialisation des tables du calepinage.
			ReportTableList = new ReportTableDescription[15];

			// The array length of 15 must match the number of assignments below. Adding a
			// description means growing the array and giving it the next free index, or the new
			// entry is left out or the write throws IndexOutOfRangeException.
			ReportTableList[0] = PreviewEntityTableDes;
			ReportTableList[1] = ProductionEntityNestdetTableDes;
			ReportTableList[2] = ReportFabdetWayDes;
			ReportTableList[3] = ReportPartMonitorDes;
			ReportTableList[4] = ReportPlateOffcutTableDes;
			ReportTableList[5] = ReportPreviewPlateTableDes;
			ReportTableList[6] = ReportBarcodeTableDes;
			ReportTableList[7] = ReportProductionToolingDes;
			ReportTableList[8] = ReportEmployeFbkOpe;
			ReportTableList[9] = ReportNestdetLabelDetails;
			ReportTableList[10] = ReportAnalysisTraceability;
			ReportTableList[11] = ReportStockLabels;
			ReportTableList[12] = ReportDocTableDes;
			ReportTableList[13] = ReportProdProgress;
			// Index 14 is the last slot; every one of the fifteen static descriptions now appears
			// exactly once in the list.
			ReportTableList[14] = ReportTableFilterUser;

		}

		/// <summary>
		/// Fonction remplissant certaines tables du rapport de prolongation.
		/// </summary>
		/// <param name="mefId">Identifiant du calepinage.</param>
		public static void InsertIntoProdEntityNestdetTable(int mefId, Guid sessionGuid)
		{
			// The script is built as one string, so the insert and the procedure call below are
			// sent in a single command.
			string sql = "";
			// SPNESTDE_XORIGIN => Deplacement par rapport a RP
			// SPNESTDE_YORIGIN => Deplacement par rapport a RP

			sql += "#[Insertion of production nest in the report table" + Environment.NewLine;
			// The target column list and the select list are matched by position, 40 columns each,
			// so a column added or moved in one list must be changed at the same place in the
			// other. The source column SPNESTDE_SNAME is the one stored as SPNESTDE_NAME.
			sql += " insert into #REPORT_NESTDET_TABLE"
				 + "(SPNESTDE_REPORT_GUID,"
				 + "SPNESTDE_ID,"
				 + "SPNESTDE_MEFID,"
				 + "SPNESTDE_NAME,"
				 + "SPNESTDE_TABID,"
				 + "SPNESTDE_TABLE_PART,"
				 + "SPNESTDE_PIECE,"
				 + "SPNESTDE_TABLE_SCRAP,"
				 + "SPNESTDE_BREAKLINE,"
				 + "SPNESTDE_TIME,"
				 + "SPNESTDE_THICK,"
				 + "SPNESTDE_MATIERE,"
				 + "SPNESTDE_XMIN,"
				 + "SPNESTDE_YMIN,"
				 + "SPNESTDE_XMAX,"
				 + "SPNESTDE_YMAX,"
				 + "SPNESTDE_PU,"
				 + "SPNESTDE_QTE,"
				 + "SPNESTDE_EVAL,"
				 + "SPNESTDE_POSIX,"
				 + "SPNESTDE_XORIGIN,"
				 + "SPNESTDE_YORIGIN,"
				 + "SPNESTDE_TYPE,"
				 + "SPNESTDE_POSIY,"
				 + "SPNESTDE_POSIY2,"
				 + "SPNESTDE_UTLFID,"
				 + "SPNESTDE_ORIGIN,"
				 + "SPNESTDE_MATERIAL_COLOR,"
				 + "SPNESTDE_EXTCNC,"
				 + "SPNESTDE_REFCHA,"
				 + "SPNESTDE_REFPIERC,"
				 + "SPNESTDE_REFFAB,"
				 + "SPNESTDE_REFOPE,"
				 + "SPNESTDE_REFUSINA,"
				 + "SPNESTDE_CUSTOMERNAME,"
				 + "SPNESTDE_PLATE_SIZE,"
				 + "SPNESTDE_LENGTH,"
				 + "SPNESTDE_QTYORDER,"
				 + "SPNESTDE_DATE,"
				 + "SPNESTDE_STRIPFID)"

				 + "select"
				 + "  @sessionGuid as [SPNESTDE_REPORT_GUID]"
				 + ", s.SPNESTDE_ID"
				 + ", s.SPNESTDE_MEFID as SPNESTDE_MEFID"
				 + ", s.SPNESTDE_SNAME as SPNESTDE_NAME"
				 + ", s.SPNESTDE_TABID as SPNESTDE_TABID"
				 + ", s.SPNESTDE_TABLE_PART"
				 + ", s.SPNESTDE_PIECE as SPNESTDE_PIECE"
				 + ", s.SPNESTDE_TABLE_SCRAP"
				 + ", s.SPNESTDE_BREAKLINE"
				 + ", s.SPNESTDE_TIME as SPNESTDE_TIME"
				 + ", s.SPNESTDE_THICK as SPNESTDE_THICK"
				 + ", s.SPNESTDE_MATIERE as SPNESTDE_MATIERE"
				 + ", s.SPNESTDE_XMIN as SPNESTDE_XMIN"
				 + ", s.SPNESTDE_YMIN as SPNESTDE_YMIN"
				 + ", s.SPNESTDE_XMAX as SPNESTDE_XMAX"
				 + ", s.SPNESTDE_YMAX as SPNESTDE_YMAX"
				 + ", s.SPNESTDE_PU"
				 + ", s.SPNESTDE_QTE"
				 + ", s.SPNESTDE_EVAL"
				 + ", s.SPNESTDE_POSIX as SPNESTDE_POSIX"
				 + ", s.SPNESTDE_XORIGIN as SPNESTDE_XORIGIN"
				 + ", s.SPNESTDE_YORIGIN as SPNESTDE_YORIGIN"
				 + ", s.SPNESTDE_TYPE"
				 + ", s.SPNESTDE_POSIY as SPNESTDE_POSIY"
				 + ", s.SPNESTDE_POSIY2 as SPNESTDE_POSIY2"
				 + ", s.SPNESTDE_UTLFID as SPNESTDE_UTLFID"
				 + ", s.SPNESTDE_ORIGIN as SPNESTDE_ORIGIN"
				 + ", s.SPNESTDE_MATERIAL_COLOR as SPNESTDE_MATERIAL_COLOR"
				 + ", s.SPNESTDE_EXTCNC"
				 + ", s.SPNESTDE_REFCHA as SPNESTDE_REFCHA"
				 + ", s.SPNESTDE_REFPIERC as SPNESTDE_REFPIERC"
				 + ", s.SPNESTDE_REFFAB as SPNESTDE_REFFAB"
				 + ", s.SPNESTDE_REFOPE as SPNESTDE_REFOPE"
				 + ", s.SPNESTDE_REFUSINA as SPNESTDE_REFUSINA"
				 + ", s.SPNESTDE_CUSTOMERNAME as SPNESTDE_CUSTOMERNAME"
				 + ", s.SPNESTDE_PLATE_SIZE as SPNESTDE_PLATE_SIZE"
				 + ", s.SPNESTDE_LENGTH as SPNESTDE_LENGTH"
				 + ", s.SPNESTDE_QTYORDER as SPNESTDE_QTYORDER"
				 + ", s.SPNESTDE_DATE as SPNESTDE_DATE"
				 + ", s.SPNESTDE_STRIPFID as SPNESTDE_STRIPFID"

				 + " from [SP_NESTDETREAL] s" + Environment.NewLine;
			// For each XORIGIN/YORIGIN pair of this mefId, only rows dated at the latest
			// SPNESTDE_DATE are kept. For example, two rows at origin (0,0) dated D1 and a later
			// D2 give only the D2 row, and rows tied on the latest date are all kept. The subquery
			// gets mefId as literal digits while the outer filter uses @mefId, and both carry the
			// same value.
			sql = sql + " where s.SPNESTDE_MEFID = @mefId and s.SPNESTDE_DATE = (select max(SP_NESTDETREAL.SPNESTDE_DATE) from SP_NESTDETREAL where SP_NESTDETREAL.SPNESTDE_MEFID = " + mefId.ToString() + " and SP_NESTDETREAL.SPNESTDE_XORIGIN = s.SPNESTDE_XORIGIN and SP_NESTDETREAL.SPNESTDE_YORIGIN =s.SPNESTDE_YORIGIN )" + Environment.NewLine;


			// Runs after the insert in the same script, so the procedure sees the rows just added
			// for this session.
			sql = sql + " execute procedure SP_USP_UPDATE_PRODUCTION_ENTITY_NESTDET_TABLE;" + Environment.NewLine;

			// Closes the block opened by the "#[" line at the start of the script.
			sql += "#]";
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
			// The GUID is bound as a string, the same way DeleteRows binds @guid, so report rows
			// can later be found and deleted by that session value.
			ConnexionManager.PlmMain.AddParameter(cmd, "@sessionGuid", DbType.String, sessionGuid.ToString());
			ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", mefId);
			// DbCommand.CommandTimeout is in seconds, so the script may run up to 200 seconds
			// before it times out.
			cmd.CommandTimeout = 200;
			// The affected-row count is discarded, so the caller cannot tell from the return value
			// whether any rows were copied.
			cmd.ExecuteNonQuery();
		}
	}
}
