/*
 * Builds and runs SQL for the RESOURCE table through the shared ConnexionManager.PlmMain
 * connection and wraps the filled tables in Resource_Table. Some methods instead return SQL text
 * or an unexecuted command for the caller to run. Every method that fills a table stores the
 * adapter it got in one static field, and Save writes back through that field. So Save only
 * reaches the adapter of the latest fetch made by any method here. GetHierarchy builds a one-row
 * table of literal values whose key column auto-increments, and two queries aggregate throughput
 * data assigned to one resource.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Jalvavel.Fnc;
using ValvoNia.Base.Enums;
using NormeLin.Base.Tools;
using Jalvavel.Processes.Base;

namespace NormeLin.Plm.WorkResource.Resource
{
    public static class Resource_Factory
    {
        /// <summary>Column names of the resource hierarchy table (see SelectHierarchyQuery and GetById).</summary>
        private static class Cols
        {
            public const string IdResource = "RSC_IDENTIFIER";
            public const string Code = "RSC_CODE";
            public const string P_RESOURCE_IDENTIFIER = "P_RESOURCE_IDENTIFIER";
            public const string RscNomenclature = "RSC_NOMENCLATURE";
        }

        /// <summary>
        /// Overwritten by each fill in this class, including the throughput and weekly queries.
        /// Save uses whatever it holds, so loading another table between a fetch and its Save makes
        /// Save run against that later adapter instead.
        /// </summary>
        private static System.Data.Common.DbDataAdapter mResourceDataAdapter;

        /// <summary>
        /// Returns the rows whose RSC_IDENTIFIER equals iIdResource; an unknown id gives an empty
        /// table rather than null. Any exception while building or filling is swallowed, and the
        /// method then returns null.
        /// </summary>
        public static Resource_Table GetById(Int32 iIdResource)
        {
            Resource_Table tblResourceReturned = null;
            System.Data.Common.DbCommand csc;

            SP_DataTable tblResourceTable = null;

            try
            {
                String sQuery = SelectQuery();
                // The leading space keeps FROM apart from the column list even if the select text
                // did not end with a line break.
                sQuery += " FROM RESOURCE" + Environment.NewLine;
                sQuery += " WHERE RSC_IDENTIFIER = @IdResource" + Environment.NewLine;

                csc = ConnexionManager.PlmMain.GetCommand(sQuery);
                ConnexionManager.PlmMain.AddParameter(csc, "@IdResource", DbType.Int32, iIdResource);
                // The ref argument receives the filled table, and the returned adapter is kept for
                // a later Save.
                mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(csc, ref tblResourceTable);
                // Each getter sets a distinct table name, so the name shows which query produced a
                // table.
                tblResourceTable.TableName = "RESOURCE_GetById";
                tblResourceReturned = new Resource_Table(tblResourceTable);
            }
            catch
            {
                tblResourceReturned = null;
            }
            return tblResourceReturned;
        }

        /// <summary>
        /// The enum is sent as its integer value. Unlike GetById there is no try/catch here, so a
        /// failing query throws to the caller instead of returning null.
        /// </summary>
        public static Resource_Table GetByCpyIdAndType(int cpyId, ResourceType type)
        {
            string query = SelectQuery();
            query += "FROM RESOURCE " + Environment.NewLine;
            query += "WHERE RSC_TYPE = @TYPE" + Environment.NewLine;
            query += "AND RSC_COMPANY_IDENTIFIER = @CPY" + Environment.NewLine;

            System.Data.Common.DbCommand cmd;

            SP_DataTable xtblResource = null;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@TYPE", DbType.Int32, (int)type);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY", DbType.Int32, cpyId);
            mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref xtblResource);
            xtblResource.TableName = "RESOURCE_GetByCpyIdAndType";
            return new Resource_Table(xtblResource);
        }

        /// <summary>
        /// Same shape as GetByCpyIdAndType with only the company filter; database errors also
        /// propagate here.
        /// </summary>
        public static Resource_Table GetByCpyId(int cpyId)
        {
            String query = SelectQuery();
            query += "FROM RESOURCE " + Environment.NewLine;
            query += "WHERE RSC_COMPANY_IDENTIFIER = @CPY" + Environment.NewLine;

            System.Data.Common.DbCommand cmd;

            SP_DataTable xtblResource = null;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY", DbType.Int32, cpyId);
            mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref xtblResource);
            xtblResource.TableName = "RESOURCE_GetByCpyId";
            return new Resource_Table(xtblResource);
        }

        /// <summary>
        /// Reads every row with no filter, and returns null instead of throwing when anything
        /// fails.
        /// </summary>
        public static Resource_Table GetAll()
        {
            Resource_Table xtblResourceReturned = null;
            System.Data.Common.DbCommand cmd;

            SP_DataTable xtblResource = null;

            try
            {
                String query = SelectQuery();
                query += "FROM RESOURCE " + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref xtblResource);
                xtblResource.TableName = "RESOURCE_GetAll";
                xtblResourceReturned = new Resource_Table(xtblResource);
            }
            catch
            {
                xtblResourceReturned = null;
            }
            return xtblResourceReturned;
        }

        /// <summary>
        /// The query has no FROM clause, so the database returns exactly one row built from literal
        /// values. The columns that come back read-only from the fill are opened for editing.
        /// </summary>
        public static Resource_Table GetHierarchy()
        {
            Resource_Table xtblResourceReturned = null;
            System.Data.Common.DbCommand cmd;

            SP_DataTable xtblResource = null;

            try
            {
                String query = SelectHierarchyQuery();

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref xtblResource);
                xtblResource.TableName = "RESOURCE_GetHierarchy";
                xtblResource.Columns[Cols.IdResource].ReadOnly = false;
                // Rows added to this table afterwards get a generated RSC_IDENTIFIER without the
                // caller setting one.
                xtblResource.Columns[Cols.IdResource].AutoIncrement = true;
                xtblResource.Columns[Cols.Code].ReadOnly = false;
                // The parent, code and nomenclature columns must be writable before callers can
                // edit or link hierarchy rows.
                xtblResource.Columns[Cols.P_RESOURCE_IDENTIFIER].ReadOnly = false;
                xtblResource.Columns[Cols.RscNomenclature].ReadOnly = false;
                xtblResourceReturned = new Resource_Table(xtblResource);
            }
            catch
            {
                // Returns null on any failure, including a missing column name in the indexer
                // above.
                xtblResourceReturned = null;
            }
            return xtblResourceReturned;
        }

        /// <summary>
        /// Every selected value is a literal aliased to a RESOURCE column name. The result
        /// therefore has the same column set as a real hierarchy row: P_RESOURCE_IDENTIFIER plus
        /// several columns SelectQuery does not read.
        /// </summary>
        static string SelectHierarchyQuery()
        {
            StringBuilder sQuery = new StringBuilder();

            sQuery.AppendLine("SELECT");
            sQuery.AppendLine(@"7177                                               RSC_IDENTIFIER,");
            sQuery.AppendLine(@"7202                                               P_RESOURCE_IDENTIFIER,");
            sQuery.AppendLine(@"0                                                  RSC_COMPANY_IDENTIFIER,");
            sQuery.AppendLine(@"0                                                  R_REGION,");
            sQuery.AppendLine("''                            RSC_CODE,");
            sQuery.AppendLine(@"'' RSC_NOMENCLATURE,");
            sQuery.AppendLine(@"0                              RSC_TYPE,");
            sQuery.AppendLine(@"1                                                  RSC_DEFAULT,");
            sQuery.AppendLine("'' RSC_EXT_ID,");
            sQuery.AppendLine("'' RSC_EXT_ID_3DEXPERIENCE,");
            sQuery.AppendLine(@"0                             RSC_OEE,");
            sQuery.AppendLine("'' RSC_MANAGER,");
            sQuery.AppendLine("'' RSC_CITY,");
            sQuery.AppendLine(@"0                                                  RSC_USE_CAP_GENERAL,");
            sQuery.AppendLine(@"0                                                  RSC_USE_CAP_OF,");
            sQuery.AppendLine(@"0                                                  RSC_USE_CAP_AM,");
            sQuery.AppendLine(@"NULL                                               RSC_COMPOSITION_INDEX,");
            sQuery.AppendLine(@"0                                                  RSC_IS_ELEMENTARY,");
            sQuery.AppendLine(@"1                                                  RSC_HOURLY_RATE,");
            sQuery.AppendLine(@"0                                                 RSC_HOURLY_RATE_COEFF_DELTA,");
            sQuery.AppendLine(@"0                                                  RSC_CONTINUOUS_SPEED_IND,");
            sQuery.AppendLine(@"0                                                  RSC_ULTIMATE_PERFORMANCE_IND,");
            sQuery.AppendLine(@"0                                                  RSC_PERFORMANCE_THREASHOLD_IND,");
            sQuery.AppendLine(@"0                                                  RSC_NB_BOX,");
            sQuery.AppendLine("  NULL RSC_MH_SCOPE,");

            sQuery.AppendLine("  NULL RSC_MH_CLASS,");

            sQuery.AppendLine("  0 RSC_NO_FLOWCHART,");

            sQuery.AppendLine(".999 RSC_CONFIDENCE_SCORE,");
            sQuery.AppendLine("  0 RSC_USE_CAP_LASER");

            return sQuery.ToString();
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("Resource");
        }

        /// <summary>
        /// Returns the row count reported by the connection manager for the Resource table.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("Resource");
        }


        /// <summary>
        /// The table must come from the most recent fill in this class; otherwise its changes are
        /// applied through a different query's adapter.
        /// </summary>
        public static void Save(Resource_Table tblResource)
        {
            ConnexionManager.PlmMain.SaveTable(mResourceDataAdapter, tblResource);
        }

        /// <summary>
        /// The columns are concatenated with no separators besides the commas, giving one line that
        /// AppendLine ends with a newline. Callers then append FROM and WHERE.
        /// P_RESOURCE_IDENTIFIER is not selected, so tables from GetById, GetByCpyIdAndType,
        /// GetByCpyId and GetAll have no parent column.
        /// </summary>
        private static string SelectQuery()
        {
            StringBuilder sQuery = new StringBuilder();

            sQuery.AppendLine("SELECT" +
                  "  RSC_IDENTIFIER," +
                  "  RSC_COMPANY_IDENTIFIER," +
                  "  R_REGION," +
                  "  RSC_CODE," +
                  "  RSC_NOMENCLATURE," +
                  "  RSC_TYPE," +
                  "  RSC_DEFAULT," +
                  "  RSC_EXT_ID," +
                  "  RSC_EXT_ID_3DEXPERIENCE," +
                  "  RSC_OEE," +
                  "  RSC_MANAGER," +
                  "  RSC_CITY," +
                  "  RSC_USE_CAP_GENERAL," +
                  "  RSC_USE_CAP_OF," +
                  "  RSC_USE_CAP_AM," +
                  "  RSC_COMPOSITION_INDEX," +

                  "  RSC_IS_ELEMENTARY," +
                  "  RSC_HOURLY_RATE, " +
                  "  RSC_CONTINUOUS_SPEED_IND, " +
                  "  RSC_ULTIMATE_PERFORMANCE_IND, " +
                  "  RSC_PERFORMANCE_THREASHOLD_IND, " +
                  "  RSC_NB_BOX ");


            return sQuery.ToString();
        }


        /// <summary>
        /// Only builds the command; the caller executes it. Every row whose parent is rscOldPid
        /// gets newPid as its parent. For example, rscOldPid 5 with newPid null sets
        /// P_RESOURCE_IDENTIFIER to NULL on every row whose parent was 5.
        /// </summary>
        public static System.Data.Common.DbCommand ReassignParentCommand(int rscOldPid, int? newPid)
        {
            System.Data.Common.DbCommand cmd;

            string sQuery = @"UPDATE RESOURCE " + Environment.NewLine;

            sQuery += @"SET P_RESOURCE_IDENTIFIER = @newPid" + Environment.NewLine;

            sQuery += "WHERE P_RESOURCE_IDENTIFIER = @rscOldIdPid" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sQuery);
            ConnexionManager.PlmMain.AddParameter(cmd, "@rscOldIdPid", DbType.Int32, rscOldPid);
            // A null parent must be passed as DBNull.Value so the database stores SQL NULL.
            if (newPid != null)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@newPid", DbType.Int32, newPid.Value);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@newPid", DbType.Int32, DBNull.Value);
            }
            return cmd;
        }

        /// <summary>
        /// Returns query text rather than data. cpyId is formatted straight into the WHERE clause,
        /// so the caller runs it with no parameters; being an int, it can only insert digits and a
        /// sign.
        /// </summary>
        public static String ResourceCompatibleWithCpyQry(int cpyId)
        {
            StringBuilder sQuery = new StringBuilder();
            sQuery.AppendLine(@"SELECT rsc.RSC_IDENTIFIER");
            sQuery.AppendLine(@"      ,rsc.RSC_CODE");
            sQuery.AppendLine(@"      ,rsc.RSC_DEFAULT");
            sQuery.AppendLine(@"      ,rsc.RSC_NOMENCLATURE");
            sQuery.AppendLine(@"      ,rsc.RSC_NOMENCLATURE_ES");
            sQuery.AppendLine(@"      ,rsc.RSC_NOMENCLATURE_EN");
            sQuery.AppendLine(@"      ,rsc.P_RESOURCE_IDENTIFIER");
            sQuery.AppendFormat(@"FROM RESOURCE rsc WHERE rsc.RSC_COMPANY_IDENTIFIER = {0} ", cpyId);
            return sQuery.ToString();
        }


        /// <summary>
        /// Returns text selecting the same columns as SelectQuery, one per line, for a single
        /// company. The company id is concatenated into the WHERE clause rather than bound as a
        /// parameter.
        /// </summary>
        public static string GetResourceForCompany(int cpyId)
        {
            var s = string.Empty +
                    "SELECT" + Environment.NewLine +
                    "  RSC_IDENTIFIER," + Environment.NewLine +
                    "  RSC_COMPANY_IDENTIFIER," + Environment.NewLine +
                    "  R_REGION," + Environment.NewLine +
                    "  RSC_CODE," + Environment.NewLine +
                    @"  RSC_NOMENCLATURE," + Environment.NewLine +
                    "  RSC_TYPE," + Environment.NewLine +
                    "  RSC_DEFAULT," + Environment.NewLine +
                    "  RSC_EXT_ID," + Environment.NewLine +
                    "  RSC_EXT_ID_3DEXPERIENCE," + Environment.NewLine +
                    "  RSC_OEE," + Environment.NewLine +
                    "  RSC_MANAGER," + Environment.NewLine +
                    "  RSC_CITY," + Environment.NewLine +
                    "  RSC_USE_CAP_GENERAL," + Environment.NewLine +
                    "  RSC_USE_CAP_OF," + Environment.NewLine +
                    "  RSC_USE_CAP_AM," + Environment.NewLine +
                    "  RSC_COMPOSITION_INDEX," + Environment.NewLine +
                    "  RSC_IS_ELEMENTARY," + Environment.NewLine +
                    "  RSC_HOURLY_RATE, " + Environment.NewLine +
                    "  RSC_CONTINUOUS_SPEED_IND, " + Environment.NewLine +
                    "  RSC_ULTIMATE_PERFORMANCE_IND, " + Environment.NewLine +
                    " RSC_PERFORMANCE_THREASHOLD_IND, " + Environment.NewLine +
                    " RSC_NB_BOX " + Environment.NewLine +
                    "FROM RESOURCE " + Environment.NewLine +
                    "WHERE RSC_COMPANY_IDENTIFIER = " + cpyId + Environment.NewLine;


            return s;
        }

        /// <summary>
        /// Gets the planned throughput by rsc id.
        /// </summary>
        /// <param name="rscId">The RSC id.</param>
        /// <returns>SP_DataTable.</returns>
        public static SP_DataTable GetPlannedThroughputByRscId(int rscId)
        {
            // Without GROUP BY the query always yields one row. When no throughput matches, both
            // sums are NULL, and PERCENTAGE falls to 0 because NULL > 0 is not true. Any failure
            // returns null.
            try
            {
                System.Data.Common.DbCommand cmd;
                SP_DataTable xtblResource = null;

                var query = string.Empty;
                query += "SELECT " + Environment.NewLine;
                query += "	SUM(TPT_PLANNED_WEIGHT) SUM_TPT_PLANNED_WEIGHT," + Environment.NewLine;
                query += "	SUM(TPT_ADVANCED_WEIGHT) SUM_TPT_ADVANCED_WEIGHT," + Environment.NewLine;
                // The CASE avoids dividing by zero when nothing is planned. Example: planned 400
                // and advanced 150 give 100 * 150 / 400 = 37.5, which the cast to INT truncates to
                // 37.
                query += "	 CAST(" + Environment.NewLine;
                query += "	CASE WHEN " + Environment.NewLine;
                query += " SUM(TPT_PLANNED_WEIGHT) > 0 THEN" + Environment.NewLine;
                query += "	(100 * SUM(TPT_ADVANCED_WEIGHT) / " + Environment.NewLine;
                query += "	 SUM(TPT_PLANNED_WEIGHT))" + Environment.NewLine;
                query += "ELSE 0 END		" + Environment.NewLine;
                query += "	AS INT) as PERCENTAGE" + Environment.NewLine;
                query += "FROM " + Environment.NewLine;
                query += "	THROUGHPUT " + Environment.NewLine;
                query += "INNER JOIN " + Environment.NewLine;
                query += "	ASSIGNMENT ON ASSIGNMENT.TPT_IDENTIFIER = [THROUGHPUT].TPT_IDENTIFIER" + Environment.NewLine;
                query += "WHERE " + Environment.NewLine;
                // Only throughput whose estimating window equals its scheduling window, with both
                // auto flags set to 1, is counted.
                query += "	 THROUGHPUT.TPT_ESTIMATING_START_TIME = THROUGHPUT.TPT_SCHEDULING_START_TIME" + Environment.NewLine;
                query += "	AND THROUGHPUT.TPT_ESTIMATING_END_TIME = THROUGHPUT.TPT_SCHEDULING_END_TIME   " + Environment.NewLine;
                query += "	AND THROUGHPUT.TPT_AUTO_SCHEDULING = 1" + Environment.NewLine;
                query += "	AND THROUGHPUT.TPT_AUTO_ESTIMATING = 1" + Environment.NewLine;
                query += "	AND " + NormeLin.Base.Tools.PartWeight.DbField("THROUGHPUT.TPT_ESTIMATING_START_TIME", false) + Environment.NewLine;
                query += "	 BETWEEN CAST('20150101' AS DATE)" + Environment.NewLine;

                // The upper bound is built as year * 10000 + 1231, an eight-digit number read as
                // the last day of the current year, so the range always ends at the current year's
                // end.
                query += "	 AND CAST(YEAR (GETDATE()) * 10000 +  1231 AS DATE) " + Environment.NewLine;
                query += "	 AND ASSIGNMENT.RSC_IDENTIFIER = @rscId" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);

                ConnexionManager.PlmMain.AddIntParameter(cmd, "@rscId", rscId);

                // The adapter is stored in the shared field like the table getters, even though
                // this result is an aggregate.
                mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref xtblResource, false);
                return xtblResource;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the work done by week for a specified year and a rsc_id
        /// </summary>
        public static SP_DataTable GetWorkDoneByWeek(int rscId, Int32 year)
        {
            // Returns one row per ISO week of the given year in which the resource has throughput,
            // with the total advanced time and a load percentage. Any failure returns null.
            try
            {
                System.Data.Common.DbCommand cmd;
                SP_DataTable xtblResourceto = null;

                var query = string.Empty;
                // The leading semicolon ends any statement that might precede the WITH clause,
                // which SQL Server requires before a common table expression.
                query += @";with Week" + Environment.NewLine;
                query += @"as (SELECT DATEPART(ISO_WEEK, thp.TPT_SCHEDULING_START_TIME) as week," + Environment.NewLine;
                query += @"sum(thp.TPT_ADVANCED_TIME) AS Charge" + Environment.NewLine;
                query += @"FROM 	ASSIGNMENT  INNER JOIN THROUGHPUT as thp ON ASSIGNMENT.TPT_IDENTIFIER = thp.TPT_IDENTIFIER" + Environment.NewLine;
                // The year filter and the ISO week grouping both use the scheduling start time, so
                // a week is counted under the year of its start date.
                query += @"where year(" + NormeLin.Base.Tools.PartWeight.DbField("thp.TPT_SCHEDULING_START_TIME", false) + @")=@year" + Environment.NewLine;
                query += @"and ASSIGNMENT.RSC_IDENTIFIER=@rsc_id" + Environment.NewLine;
                query += @"group by DATEPART(ISO_WEEK, thp.TPT_SCHEDULING_START_TIME))" + Environment.NewLine;
                query += @"SELECT Week.Charge," + Environment.NewLine;
                // Charge is divided by 8 per box, and a box count of zero or NULL is treated as 1.
                // Example: Charge 32 with RSC_NB_BOX 2 gives 32 / 16 * 100 = 200.
                query += @"(week.Charge/(8*(case when rsc.RSC_NB_BOX>0 then rsc.RSC_NB_BOX else 1 end)))*100 AS PERC" + Environment.NewLine;
                // Joining every week row with the single matching resource row attaches RSC_NB_BOX
                // to each week. An unknown rsc_id therefore returns no rows. There is no ORDER BY,
                // so the order of the weeks is not fixed.
                query += @"from Week, RESOURCE as rsc" + Environment.NewLine;
                query += @"where RSC_IDENTIFIER=@rsc_id" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(query);

                ConnexionManager.PlmMain.AddIntParameter(cmd, "@rsc_id", rscId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@year", year);

                mResourceDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref xtblResourceto);
                return xtblResourceto;
            }
            catch
            {
                return null;
            }
        }
    }
}
