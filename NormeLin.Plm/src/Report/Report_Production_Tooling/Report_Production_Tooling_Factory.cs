/*
 * Loads rows for the production tooling report through the PLM database connection and saves them
 * back, and builds ad hoc SQL that counts tooling operations per nest detail and lists workstation
 * rounds. Every loading method stores the adapter it gets back in the single static dataAdapter
 * field. Save writes through whichever adapter was stored last, so a table should be saved right
 * after the load that produced it, before any other method of this class runs. GetForGuid can use
 * a connection the caller supplies and returns null on failure, while the other methods let
 * exceptions propagate.
 */
using Core = ValvoNia;
using static NormeLin.Plm.Report.Report_Production_Tooling.Report_Production_Tooling_Factory;

namespace NormeLin.Plm.Report.Report_Production_Tooling
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Text;
	
	public static class Report_Production_Tooling_Factory
	{
        /// <summary>
        /// Shared by every method of the class: each load overwrites it, and Save uses its current
        /// value.
        /// </summary>
        static DbDataAdapter dataAdapter;
            
        public static Report_Production_Tooling_Table GetAll()
        {
            return new Report_Production_Tooling_Table(ConnexionManager.PlmMain.GetSPAll($"REP_PRODUCTION_TOOLING_GetAll", ref dataAdapter));
        }
        public static Report_Production_Tooling_Table GetTblEmpty()
        {
            // Calls the by-id procedure with the text EMPTY and the id -1. The returned table
            // holds whatever that procedure yields for those arguments, and its adapter becomes
            // the one Save uses.
            return new Report_Production_Tooling_Table(ConnexionManager.PlmMain.GetSPById($"REP_PRODUCTION_TOOLING_GetById", $"EMPTY", -1, ref dataAdapter, ""));
        }
        public static Report_Production_Tooling_Table GetForGuid(string guid, ConnectionFlavorBase cnxObject = null)
        {
            // With no connection given, the default connection is used, not PlmMain.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            System.Data.Common.DbCommand dbCmd = null;
            SP_DataTable dt = null;
            try
            {
                StringBuilder queryToolingProduct = new StringBuilder();
                queryToolingProduct.AppendLine("DECLARE @GUID uniqueidentifier");
                // The guid arrives as a string and is converted in SQL. Text that is not a valid
                // uniqueidentifier makes CONVERT raise an error, which the catch below turns into
                // a null result.
                queryToolingProduct.AppendLine("SET @GUID = CONVERT(uniqueidentifier, @p1)");
                queryToolingProduct.AppendLine("SELECT *");
                queryToolingProduct.AppendLine("FROM REPORT_PRODUCTION_TOOLING  ");
                queryToolingProduct.AppendLine("WHERE GUID = @GUID");

                dbCmd = cnxObject.GetCommand(queryToolingProduct.ToString());
                cnxObject.AddParameter(dbCmd, "p1", DbType.String, guid);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);
                Report_Production_Tooling_Table table = new Report_Production_Tooling_Table(dt);
                // Setting GUID as the key lets rows of the returned table be located and updated
                // by GUID.
                table.SetPrimaryKey($"GUID");
                return table;
            }
            catch
            {
                // Any failure, whether a bad guid, a query error or a connection error, yields
                // null, so callers must test the result before using it.
                return null;
            }
        }

        /// <summary>
        /// Returns one row per NEST_DETAIL of the project: its NED_ID, its own GUID under the alias
        /// BAR_ID, and eight correlated counts of rows in the PC_ operation tables that share its
        /// PCN_ID. For example, a PCN_ID with three PC_DRILLING rows and no others gives DRILLING 3
        /// and 0 in the seven other columns. Because every join is inner, a nest detail appears
        /// only if its BAR, WP and PCE_ORDER chain exists.
        /// </summary>
        public static DataTable GetToolingPart(string queryProject)
        {
            string queryToolingPart;

            /// Fill table
            SP_DataTable dt = null;
            queryToolingPart = "";
            queryToolingPart += $"SELECT NED_ID, NEST_DETAIL.GUID'BAR_ID',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_DRILLING where PC_DRILLING.PCN_ID = NEST_DETAIL.PCN_ID) 'DRILLING',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_MARKING  where PC_MARKING.PCN_ID = NEST_DETAIL.PCN_ID) 'ENGRAVE',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_CUTTING  where PC_CUTTING.PCN_ID = NEST_DETAIL.PCN_ID) 'CUTTINGS',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_COPING   where PC_COPING.PCN_ID = NEST_DETAIL.PCN_ID) 'COPING',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_SCRIBING where PC_SCRIBING.PCN_ID = NEST_DETAIL.PCN_ID) 'SCRIBING',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_BENDING  where PC_BENDING.PCN_ID = NEST_DETAIL.PCN_ID) 'BENDING',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_CHAMFER  where PC_CHAMFER.PCN_ID = NEST_DETAIL.PCN_ID) 'CHAMFER',{Environment.NewLine}";
            queryToolingPart += $"(select count(*) from PC_OUTLINE  where PC_OUTLINE.PCN_ID = NEST_DETAIL.PCN_ID) 'OUTLINE'{Environment.NewLine}";
            queryToolingPart += $"from NEST_DETAIL {Environment.NewLine}";
            queryToolingPart += $"INNER JOIN  BAR ON BAR.GUID=NEST_DETAIL.BAR_ID {Environment.NewLine}";
            queryToolingPart += $"INNER JOIN  WP ON WP.GUID=BAR.WP_ID {Environment.NewLine}";
            queryToolingPart += $"INNER JOIN  PCE_ORDER ON PCE_ORDER.GUID=WP.PCE_ID {Environment.NewLine}";
            queryToolingPart += $"where PCE_ORDER.PRJ_ID=@PRJ_ID{Environment.NewLine}";
            queryToolingPart += $""+ Environment.NewLine;

            DbCommand dg = ConnexionManager.PlmMain.GetCommand(queryToolingPart);
            // The value is in seconds. Each output row runs eight subqueries, so a large project
            // can take longer than the usual default.
            dg.CommandTimeout = 300;
            // The project id is bound as a string parameter rather than written into the SQL text.
            ConnexionManager.PlmMain.AddParameter(dg, "PRJ_ID", DbType.String, queryProject);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dg, ref dt);
            // No primary key is set on this result, unlike GetToolingProduct.
            return dt;
        }

        /// <summary>
        /// Same eight operation counts as GetToolingPart, plus NED_QTY and the production status
        /// name, theoretical time and execution time. The status tables are left joined, so a nest
        /// detail with no NEST_PRODUCTION_STATUS row for its bar still appears, with NULL STATUS,
        /// ESTIMATED_TIME and EXECUTED_TIME.
        /// </summary>
        public static SP_DataTable GetToolingProduct(string queryProject)
        {
            string queryToolingProduct;

            /// Fill table
            SP_DataTable tabletoolingProduct = null;
            queryToolingProduct = "";
            queryToolingProduct += "SELECT NED_ID, NEST_DETAIL.GUID'BAR_ID',NEST_DETAIL.NED_QTY, ";
            queryToolingProduct += $"(select count(*) from PC_DRILLING where PC_DRILLING.PCN_ID = NEST_DETAIL.PCN_ID)'DRILLING', ";
            queryToolingProduct += $"(select count(*) from PC_MARKING where PC_MARKING.PCN_ID = NEST_DETAIL.PCN_ID)'ENGRAVE', ";
            queryToolingProduct += $"(select count(*) from PC_CUTTING where PC_CUTTING.PCN_ID = NEST_DETAIL.PCN_ID)'CUTTINGS', ";
            queryToolingProduct += $"(select count(*) from PC_COPING where PC_COPING.PCN_ID = NEST_DETAIL.PCN_ID)'COPING', ";
            queryToolingProduct += $"(select count(*) from PC_SCRIBING where PC_SCRIBING.PCN_ID = NEST_DETAIL.PCN_ID)'SCRIBING', ";
            queryToolingProduct += $"(select count(*) from PC_BENDING where PC_BENDING.PCN_ID = NEST_DETAIL.PCN_ID)'BENDING', ";
            queryToolingProduct += $"(select count(*) from PC_CHAMFER where PC_CHAMFER.PCN_ID = NEST_DETAIL.PCN_ID)'CHAMFER', ";
            queryToolingProduct += $"(select count(*) from PC_OUTLINE where PC_OUTLINE.PCN_ID = NEST_DETAIL.PCN_ID)'OUTLINE',";
            queryToolingProduct += $"PRODUCTION_STATUS_CATEGORY.NAME as 'STATUS', ";
            queryToolingProduct += $"NEST_PRODUCTION_STATUS.THEORETICAL_TIME as 'ESTIMATED_TIME', ";
            queryToolingProduct += $"NEST_PRODUCTION_STATUS.EXECUTION_TIME as 'EXECUTED_TIME' ";
            queryToolingProduct += $"from NEST_DETAIL ";
            queryToolingProduct += $"INNER JOIN  BAR ON BAR.GUID=NEST_DETAIL.BAR_ID ";
            queryToolingProduct += $"INNER JOIN  WP ON WP.GUID=BAR.WP_ID ";
            queryToolingProduct += $"LEFT JOIN  NEST_PRODUCTION_STATUS ON NEST_PRODUCTION_STATUS.BAR_ID=NEST_DETAIL.BAR_ID ";
            queryToolingProduct += $"LEFT JOIN  PRODUCTION_STATUS_CATEGORY ON PRODUCTION_STATUS_CATEGORY.PDC_ID=NEST_PRODUCTION_STATUS.PDC_ID ";
            queryToolingProduct += $"INNER JOIN  PCE_ORDER ON PCE_ORDER.GUID=WP.PCE_ID ";
            queryToolingProduct += $"WHERE PCE_ORDER.PRJ_ID=@PRJ_ID{Environment.NewLine}";
            queryToolingProduct += $"";

            DbCommand dg = ConnexionManager.PlmMain.GetCommand(queryToolingProduct);
            dg.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddParameter(dg, "PRJ_ID", DbType.String, queryProject);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dg, ref tabletoolingProduct);
            // Making NED_ID the primary key requires each NED_ID to occur once in the result, and
            // DataTable throws otherwise. That happens, for instance, when one bar has two
            // NEST_PRODUCTION_STATUS rows.
            tabletoolingProduct.PrimaryKey = new DataColumn[] { tabletoolingProduct.Columns["NED_ID"] };
            return tabletoolingProduct;
        }

        /// <summary>
        /// Lists ORDER_ROUND_WORKSHOP rows linked to nest details of the current company, ordered
        /// by NED_ID. Each row carries the count of ROUND_PROD_EXECUTION rows recorded for that
        /// workshop entry as PRODUCTION_FEEDBACK. NED_ID is selected twice.
        /// </summary>
        public static System.Data.DataTable GetDataWorkstation()
        {
            string queryToolingDataWorkstation;

            /// Fill table
            SP_DataTable tabletoolingPartWorkstation = null;
            queryToolingDataWorkstation = "";
            queryToolingDataWorkstation += $"SELECT  ORDER_ROUND_WORKSHOP.GUID,NEST_DETAIL.NED_ID," + Environment.NewLine;
            queryToolingDataWorkstation += $"(select count(*) from ROUND_PROD_EXECUTION where ROUND_PROD_EXECUTION.GUID_ORW_WORKSHOP = ORDER_ROUND_WORKSHOP.GUID)'PRODUCTION_FEEDBACK', " + Environment.NewLine;
            queryToolingDataWorkstation += $"NEST_DETAIL.NED_ID," + Environment.NewLine;
            queryToolingDataWorkstation += $"ORW_ID, RND_ORDER.RNO_ID" + Environment.NewLine;
            queryToolingDataWorkstation += $"FROM NEST_DETAIL " + Environment.NewLine;


            queryToolingDataWorkstation += $"INNER JOIN  BAR ON BAR.GUID=NEST_DETAIL.BAR_ID" + Environment.NewLine;
            queryToolingDataWorkstation += $"INNER JOIN  WP ON WP.GUID=BAR.WP_ID" + Environment.NewLine;
            queryToolingDataWorkstation += $"INNER JOIN  PCE_ORDER ON PCE_ORDER.GUID=WP.PCE_ID" + Environment.NewLine;
            queryToolingDataWorkstation += $"INNER JOIN  ORDER_ROUND_WORKSHOP ON ORDER_ROUND_WORKSHOP.GUID_ORW_NEST_DETAIL=NEST_DETAIL.GUID" + Environment.NewLine;
            queryToolingDataWorkstation += $"INNER JOIN  RND_ORDER ON ORDER_ROUND_WORKSHOP.ORW_ID = RND_ORDER.GUID" + Environment.NewLine;

            // Rows whose flag is 0 or NULL are kept.
            queryToolingDataWorkstation += $"WHERE (RND_ORDER.MARKED_DELETE = 0 OR RND_ORDER.MARKED_DELETE IS NULL) AND (NEST_DETAIL.MARKED_DELETE = 0 OR NEST_DETAIL.MARKED_DELETE IS NULL)" 
            + Environment.NewLine;

            queryToolingDataWorkstation += " AND ORW_STA_ID in " + Environment.NewLine;
            // ORO_MIXED is compared with 1 when the local CncMode option is on and with 0 when it
            // is off, so that setting decides which round statuses qualify. The value is written
            // into the SQL text, not bound.
            queryToolingDataWorkstation += string.Format("(SELECT GUID FROM ORDER_ROUND_STATUS WHERE ((ORO_MIXED = {0}))"+ Environment.NewLine, (Core.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0));

            // This condition sits inside the status subquery and refers to the outer
            // ORDER_ROUND_WORKSHOP row. If COMM_ID differs from the integer value of
            // BusinessCaseDetail.COMM_ORDER_TYPE, the subquery is empty and the IN test excludes
            // the row, which has the same effect as an outer filter.
            queryToolingDataWorkstation += $"AND ORDER_ROUND_WORKSHOP.COMM_ID={(int)BusinessCaseDetail.COMM_ORDER_TYPE}" + Environment.NewLine;
            queryToolingDataWorkstation += $")" + Environment.NewLine;

            queryToolingDataWorkstation += $"AND PCE_ORDER.COP_ID=@COP_ID" + Environment.NewLine;

            queryToolingDataWorkstation += $" ORDER BY NEST_DETAIL.NED_ID " + Environment.NewLine;


            
            DbCommand dg = ConnexionManager.PlmMain.GetCommand(queryToolingDataWorkstation);
            // The current company id is bound as Int32, matching the @COP_ID filter on PCE_ORDER.
            ConnexionManager.PlmMain.AddParameter(dg, "COP_ID", DbType.Int32, Core.Base.CurrentCompany.ID);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dg, ref tabletoolingPartWorkstation, false);

            return tabletoolingPartWorkstation;
        }

        /// <summary>
        /// Writes through the adapter of the most recent load, whichever method performed it, on
        /// the PlmMain connection.
        /// </summary>
        public  static void Save(Report_Production_Tooling_Table table)
            => ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
	}
}
