/*
 * Builds and runs a grouped SQL query for a company and date range. It totals the count, length
 * and width of terminated cutting movements per contract, rounded length, width, profile and
 * material, and returns them as a ProfileMonitoringStock_Table. Placeholder tokens in the SQL are
 * filled according to the current session's factory version, which decides the extra selected and
 * grouped columns and the results table read. After the adapter fills the table, the factory
 * clears the read-only flag on the selected columns. ProfileMonitoringStock_Row then exposes them,
 * reporting every property as read-only to the grid and refusing deletion.
 */
using System;
using System.Data;
using System.Data.Common;
using global::ValvoNia.Base;
using ZalneBex.Enums;

namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    public static class ProfileMonitoringStock_Factory
    {
        #region Variables
        /// <summary>
        /// Receives the adapter from each call and is overwritten every time, so it always refers
        /// to the last query run.
        /// </summary>
        private static DbDataAdapter profileAdapter;


        #endregion

        /// <summary>
        /// Returns movement totals for company cpyId from the start of dtStart's day through the
        /// end of dtEnd's day. idContract and idWorkstation filter only when greater than zero. The
        /// contract flag chooses both the reference column and the id column of the contract
        /// filter. Errors are logged and rethrown.
        /// </summary>
        public static ProfileMonitoringStock_Table GetProfileFeedBackStats(int cpyId, DateTime dtStart, DateTime dtEnd, int idContract, bool contract, int idWorkstation)
        {
            DbCommand cmd = null;
            ProfileMonitoringStock_Table TAB = null;
            SP_DataTable dt = null;

            try
            {
                string sql = string.Empty;
                sql += "SELECT ";

                // The same flag picks the matching column in the GROUP BY below; both must stay in
                // step for the query to be valid.
                if (!contract)
                {
                    sql += "     CONTRACT_NUM    =     ANACOM1.CREF ," + Environment.NewLine;
                }
                else
                {
                    sql += "     CONTRACT_NUM    =       COM1.BCDE_REF ," + Environment.NewLine;
                }
                // The GROUP BY repeats this exact expression, so profiles whose lengths map to the
                // same rounded value fall into one group.
                sql += "	  Longeur = dbo.MS_ARR_LNG( PRF_LEN) ," + Environment.NewLine;
                sql += "	   PRF_WDT ," + Environment.NewLine;
                sql += "	   PRF_NAM                     = CP_NOM_CAD ," + Environment.NewLine;
                sql += "	   DESIGNATION_PRF             = CP_DESIGNATION_PRF ," + Environment.NewLine;
                sql += "	   REFERENCE_PRF               = CP_GENCOD_FINAL ," + Environment.NewLine;
                sql += "	   PRF_ID ," + Environment.NewLine;
                sql += "	   MAT_ID ," + Environment.NewLine;
                sql += "	   MAT_NAM ," + Environment.NewLine;
                // Weight and cost are constant zeros here, unlike in the bar query.
                sql += "	   NET_WGT = 0 ," + Environment.NewLine;
                sql += "	   COST                          = 0 ," + Environment.NewLine;
                // Per group, this gives the movement count and the summed lengths and widths.
                // Example: movements of 1000, 1200 and 800 with width 50 give 3, 3000 and 150.
                sql += "	 NB_MVT_AFF                = COUNT(*) ," + Environment.NewLine;
                sql += "	LEN_MVT_AFF               = SUM(PRF_LEN) ," + Environment.NewLine;
                sql += "	 WDT_MVT_AFF               = SUM(PRF_WDT) ," + Environment.NewLine;
                // The Alu version appends an IDPRFCLENT column taken from CP_NOM_CAD; other
                // versions remove the token.
                sql += "	 CLEPRODUITS               = PRF_CPYID ##IDPRFCLENT," + Environment.NewLine;
                // Alu adds material, first and last FCT_DAT, RAG_ID and client columns. Other
                // versions add the first and last END_CUT_TIME and RAG_ID.
                sql += "	   TAG ##ADDITIONALTAG" + Environment.NewLine;
                sql += "  FROM ##TABINTERAFF " + Environment.NewLine;
                // Only movements with status 'TERMINATED' in the company are counted.
                sql += " WHERE CPY_ID = @cpyId" + Environment.NewLine;
                sql += "   AND STATUT = 'TERMINATED'" + Environment.NewLine;
                // Half-open window: the start is included and the end is excluded.
                sql += "   AND START_CUT_TIME >= @startDate" + Environment.NewLine;
                sql += "   AND START_CUT_TIME < @enddate" + Environment.NewLine;

                // With contract true the filter matches IDCOM, otherwise IDF3W, the same mapping
                // as in the bar query.
                if (idContract > 0)
                {
                    if (!contract)
                    {
                        sql += "   AND IDF3W = @idContract" + Environment.NewLine;
                    }
                    else
                    {
                        sql += "   AND IDCOM = @idContract" + Environment.NewLine;
                    }
                }

                if (idWorkstation > 0)
                {
                    sql += "    AND WRK_ID = @idWorkstation" + Environment.NewLine;
                }

                // The grouping mirrors the non-aggregated SELECT columns, including the contract
                // column chosen by the same flag.
                sql += " GROUP BY " + Environment.NewLine;
                sql += "      " + (contract ? "COM1.BCDE_REF" : "ANACOM1.CREF") + "  , dbo.MS_ARR_LNG( PRF_LEN) , PRF_WDT , CP_NOM_CAD , CP_DESIGNATION_PRF , CP_GENCOD_FINAL ," + Environment.NewLine;
                // The token receives the version-specific grouping columns that match those added
                // through ##ADDITIONALTAG.
                sql += "      PRF_ID  , MAT_ID  , MAT_NAM , PRF_CPYID , TAG   ##GROUPEMENTTAG" + Environment.NewLine;

                // Alu selects the archive results table and extra client columns; Basic and any
                // other value use TabResults with only RAG_ID added.
                switch (Instance.Session.CurrentSession.FactoryData)
                {
                    case eFactoryVersion.Alu:
                        sql = sql.Replace(@"##ADDITIONALTAG", @" , REF_MAT, MIN(FCT_DAT) ,MAX(FCT_DAT), RAG_ID,COM2.NCLI, IDCOM, COM1.REF   " + Environment.NewLine);
                        sql = sql.Replace(@"##GROUPEMENTTAG", @",COM2.NCLI,REF_MAT,RAG_ID,COM1.REF,IDCOM    " + Environment.NewLine);
                        sql = sql.Replace(@"##IDPRFCLENT", @",IDPRFCLENT =  CP_NOM_CAD  " + Environment.NewLine);
                        sql = sql.Replace(@"##TABINTERAFF", RootSurveyData_Factory.TabResultsARCHIVE);
                        break;
                    case eFactoryVersion.Basic:
                    default:
                        sql = sql.Replace(@"##ADDITIONALTAG", @" ,MIN(END_CUT_TIME) ,MAX(END_CUT_TIME), RAG_ID" + Environment.NewLine);
                        sql = sql.Replace(@"##GROUPEMENTTAG", @",RAG_ID" + Environment.NewLine);
                        sql = sql.Replace(@"##IDPRFCLENT", string.Empty);
                        sql = sql.Replace(@"##TABINTERAFF", RootSurveyData_Factory.TabResults);
                        break;
                }

                // Parameters are bound after the SQL text is final. The optional ones follow the
                // same conditions as their clauses.
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
                // Sent as text at midnight; any time part of dtStart is dropped.
                ConnexionManager.PlmMain.AddParameter(cmd, "@startDate", DbType.String, dtStart.ToString("yyyy-MM-dd 00:00:00"));
                // Midnight after dtEnd's date, so the whole of that day is included.
                ConnexionManager.PlmMain.AddParameter(cmd, "@endDate", DbType.String, dtEnd.Date.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));

                if (idContract > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@idContract", DbType.Int32, idContract);
                }

                if (idWorkstation > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@idWorkstation", DbType.Int32, idWorkstation);
                }

                // Fills dt through the ref argument.
                profileAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                // Each column is made writable so the row setters can change the totals. Each name
                // must exist in the result, because an unknown name returns null and the property
                // access then throws.
                dt.Columns["CONTRACT_NUM"].ReadOnly = false;
                dt.Columns["Longeur"].ReadOnly = false;
                dt.Columns["PRF_WDT"].ReadOnly = false;
                dt.Columns["PRF_NAM"].ReadOnly = false;
                dt.Columns["DESIGNATION_PRF"].ReadOnly = false;
                dt.Columns["REFERENCE_PRF"].ReadOnly = false;
                dt.Columns["PRF_ID"].ReadOnly = false;
                dt.Columns["MAT_ID"].ReadOnly = false;
                dt.Columns["MAT_NAM"].ReadOnly = false;
                dt.Columns["NET_WGT"].ReadOnly = false;
                dt.Columns["COST"].ReadOnly = false;
                dt.Columns["NB_MVT_AFF"].ReadOnly = false;
                dt.Columns["LEN_MVT_AFF"].ReadOnly = false;
                dt.Columns["WDT_MVT_AFF"].ReadOnly = false;
                dt.Columns["CLEPRODUITS"].ReadOnly = false;
                dt.Columns["TAG"].ReadOnly = false;


                // Wraps the filled data in the typed table returned to the caller.
                TAB = new ProfileMonitoringStock_Table(dt);



            }
            catch (Exception ex)
            {
                // Logs the exception, then rethrows it with its original stack trace.
                ValvoNia.Base.Log.WriteLog(ex, "GetProfileFeedBackStats 1 : " + Environment.NewLine, "",false);
                throw;
            }

            // Reached only when no exception occurred, so TAB is set by then.
            return TAB;
        }
    }

    /// <summary>
    /// Row wrapper over a result row. The profile and material accessors are get-only; the movement
    /// totals and CLEPRODUITS can also be written.
    /// </summary>
    public class ProfileMonitoringStock_Row : NormeLin.Plm.Analysis.MonitoringStockAnalysis.MonitorStock_Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        public object PRF_ID
        {
            get
            {
                return this["PRF_ID"];
            }
        }

        public object PRF_NAM
        {
            get
            {
                return this["PRF_NAM"];
            }
        }

        public object MAT_ID
        {
            get
            {
                return this["MAT_ID"];
            }
        }

        /// <summary>
        /// Raw cell value; DBNull is returned as is.
        /// </summary>
        public object MAT_NAM { get { return this["MAT_NAM"]; } }

        /// <summary>
        /// Writable because the factory cleared this column's read-only flag.
        /// </summary>
        public object NB_MVT_AFF
        {
            get
            {
                return this["NB_MVT_AFF"];
            }
            set
            {
                this["NB_MVT_AFF"] = value;
            }
        }

        public object LEN_MVT_AFF
        {
            get
            {
                return this["LEN_MVT_AFF"];
            }
            set
            {
                this["LEN_MVT_AFF"] = value;
            }
        }

        public object WDT_MVT_AFF
        {
            get
            {
                return this["WDT_MVT_AFF"];
            }
            set
            {
                this["WDT_MVT_AFF"] = value;
            }
        }

        /// <summary>
        /// Holds PRF_CPYID from the query and can be overwritten like the totals.
        /// </summary>
        public object CLEPRODUITS
        {
            get
            {
                return this["CLEPRODUITS"];
            }
            set
            {
                this["CLEPRODUITS"] = value;
            }
        }

        /// <summary>
        /// Wraps an existing row of the table.
        /// </summary>
        public ProfileMonitoringStock_Row(DataRow dtRow)
            : base(dtRow)
        { }

        /// <summary>
        /// Creates a row from the given table's schema through the base constructor.
        /// </summary>
        public ProfileMonitoringStock_Row(DataTable dt)
            : base(dt)
        { }


        /// <summary>
        /// Retourne si la propriété ne peut pas être écrite. Permet de gérer la suppression ou non d'une valeur dans une cellule de datagrid.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Ignores PropertyName and answers true for every column, even those with setters.
            return true;
        }

        public bool CanDeleteObject()
        {
            // No row of this report may be deleted from the grid.
            return false;
        }
    }
}
