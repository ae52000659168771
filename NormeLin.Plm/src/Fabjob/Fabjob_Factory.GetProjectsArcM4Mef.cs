/*
 * Builds SQL for fabrication-job queries keyed by an MEF id, runs it through ConnexionManager and
 * returns the rows as an SP_DataTable, or as a DataTable for GetMefInfoForSimul. Every method
 * follows the same path: it composes the statement, gets a DbCommand for it and binds @mefId and
 * any other parameters. GetSPTableEtDataAdapter then fills the table through its ref argument, and
 * the adapter it returns is stored in the shared dbDataAdapter member, which each call overwrites.
 * GetProjectsArcM4Mef and GetMefInfoForSimul reject ids below 1 and rethrow database errors; the
 * other methods do not check the id, and they log any exception and return null. Several queries
 * turn name/value rows from UTILISATEUR table functions into columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using ValvoNia.Base;
using NormeLin.Base;

namespace NormeLin.Plm.Fabjob
{
    /// <summary>
    /// FabJob Data Factory
    /// </summary>
    public static partial class Fabjob_Factory
    {
        #region Projet  
        #region Read table            
        /// <summary>
        /// Donne la liste des projets pour un MEF donné
        /// </summary>
        public static SP_DataTable GetProjectsArcM4Mef(int mefId)
        {
            string lstrSql = "";
            DbCommand mcom;
            // The check runs before any SQL is built, so a zero or negative id never reaches the
            // database; it sits outside the try block and so is not passed through the catch.
            if (mefId <= 0) throw new ArgumentOutOfRangeException("mefId");
            SP_DataTable mdtFabJob = null;
            try
            {
                lstrSql = "";
                // The GROUP BY covers all three selected columns and removes duplicates: several
                // OF or CPN rows that lead to the same project give one row per project and
                // operation code.
                lstrSql += "SELECT [PROJET].[ID_PROJET],[PROJET].[CODE_ARC_M4_FINAL],[MEF].[CODE_OPERATION]" + Environment.NewLine;
                lstrSql += " FROM [FABRICATION_MEF] MEF" + Environment.NewLine;
                lstrSql += " INNER JOIN [FABRICATION_OF] OF ON (MEF.ID_MEF = OF.FKEY_MEF)" + Environment.NewLine;
                lstrSql += " INNER JOIN [FABRICATION_CPN] CPN" + Environment.NewLine;
                // CPN rows are matched to an OF on all three keys: order, OF rank and index.
                // Matching on fewer keys would pair an OF with CPN rows of other OFs in the same
                // order.
                lstrSql += " ON OF.FKEY_COMMANDE = CPN.FKEY_COMMANDE AND OF.RANG_OF = CPN.RANG_OF AND OF.FKEY_INDICE = CPN.FKEY_INDICE" + Environment.NewLine;
                lstrSql += " INNER JOIN [FABRICATION_PLAN] ON [CPN].[FKEY_PLAN] = [FABRICATION_PLAN].[ID_PLAN]" + Environment.NewLine;
                lstrSql += " INNER JOIN [PROJET] ON [FABRICATION_PLAN].[FKEY_PROJET] = [PROJET].[ID_PROJET]" + Environment.NewLine;
                lstrSql += " WHERE [MEF].[ID_MEF]=@mefId" + Environment.NewLine;
                lstrSql += " GROUP BY [PROJET].[ID_PROJET],[PROJET].[CODE_ARC_M4_FINAL],[MEF].[CODE_OPERATION]" + Environment.NewLine;
                // This query runs on the PlmMain connection, cast to ConnectionFlavorBase to reach
                // AddParameter and GetSPTableEtDataAdapter; the other methods use
                // ConnexionManager.Default.
                mcom = ConnexionManager.PlmMain.GetCommand(lstrSql);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(mcom, "@mefId", DbType.Int32, mefId);
                dbDataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(mcom, ref mdtFabJob);
            }
            catch
            {
                // A bare throw passes database errors to the caller unchanged, with their original
                // stack trace.
                throw;
            }
            return mdtFabJob;
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns one row for the given MEF with its id, nomenclature and the JobProgram value
        /// taken from the name/value rows of UTILISATEUR.ParameterExctractorForJob.
        /// </summary>
        public static DataTable GetMefInfoForSimul(int mefId)
        {
            string lstrSql = null;
            DbCommand mcom;

            if (mefId <= 0)
                throw new ArgumentOutOfRangeException("mefId");

            SP_DataTable mdtResult = null;

            try
            {
                lstrSql = $"SELECT" + Environment.NewLine;
                lstrSql += "m.ID_MEF," + Environment.NewLine;
                lstrSql += "m.NOMENCLATURE," + Environment.NewLine;
                // MAX over CASE turns rows into a column: rows whose FIELD_NAME is not JobProgram
                // give NULL, which MAX ignores, so the column holds the JobProgram value, or the
                // greatest one if there are several.
                lstrSql += "MAX(CASE WHEN FIELD_NAME = 'JobProgram' THEN FIELD_VALUE ELSE NULL END) AS JOB_PROGRAM" + Environment.NewLine;
                lstrSql += "     FROM FABRICATION_MEF m" + Environment.NewLine;
                // OUTER APPLY keeps the MEF row when the function returns nothing, which gives a
                // NULL JOB_PROGRAM rather than no row. This fragment has no newline, but its
                // trailing space keeps WHERE separate.
                lstrSql += "   OUTER APPLY UTILISATEUR.ParameterExctractorForJob(m.ID_mef) ";

                lstrSql += "    WHERE m.ID_MEF =  @mefId" + Environment.NewLine;
                // Grouping by the MEF columns lets the MAX aggregate collapse all parameter rows
                // into a single row.
                lstrSql += "    GROUP BY m.ID_MEF, m.NOMENCLATURE" + Environment.NewLine;
                 
                mcom = ConnexionManager.Default.GetCommand(lstrSql);
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult);
            }
            catch
            {
                throw;
            }

            return mdtResult;
        }

        #region Export Drawings
        /// <summary>
        /// Returns the drawing row of one MEF for the Brinolor export: nomenclature, phase,
        /// DeclaredWeight cast to FLOAT, and defaultSection echoed back as SECTION. Any failure,
        /// including a weight value that cannot be cast to FLOAT, is logged and yields null.
        /// </summary>
        public static SP_DataTable GetFabjobDrawingsForBrinolorExport(int mefId, string defaultSection)
        {
            DbCommand mcom;
            SP_DataTable mdtResult = null;
            SP_DataTable fdtCopy;

            try
            {
                string lstrSql = $@"SELECT" + Environment.NewLine;
                lstrSql += "m.ID_MEF," + Environment.NewLine;
                lstrSql += "m.NOMENCLATURE," + Environment.NewLine;
                lstrSql += "CAST(MAX(CASE WHEN FIELD_NAME = 'DeclaredWeight' THEN FIELD_VALUE ELSE NULL END) AS FLOAT) AS DECLARED_WEIGHT," + Environment.NewLine;
                lstrSql += "m.PHASE AS PHASE," + Environment.NewLine;
                // defaultSection is bound as a parameter and selected as a constant, so every row
                // carries the same SECTION value and the text is never spliced into the SQL.
                lstrSql += "@defaultSection AS SECTION" + Environment.NewLine;
                lstrSql += "FROM FABRICATION_MEF m" + Environment.NewLine;
                lstrSql += "OUTER APPLY UTILISATEUR.ParameterExctractorForBrinolor(m.ID_MEF)" + Environment.NewLine;
                lstrSql += "WHERE m.ID_MEF =  @mefId" + Environment.NewLine;
                lstrSql += "GROUP BY m.ID_MEF, m.NOMENCLATURE, m.PHASE" + Environment.NewLine;
                
                mcom = mcom = ConnexionManager.Default.GetCommand(lstrSql);
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                ConnexionManager.Default.AddStringParameter(mcom, "@defaultSection", defaultSection);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult, false, false);

                // fdtCopy is assigned only after the fill returns, so the caller gets either this
                // table or null.
                fdtCopy = mdtResult;
            }
            catch(Exception ex)
            {
                // Errors are logged rather than rethrown here and in the methods below, so callers
                // must treat a null result as failure.
                Log.WriteLog(ex, "Error within GetFabjobDrawingsForBrinolorExport :  : ");
                fdtCopy = null;
            }
            return fdtCopy;
        }

        /// <summary>
        /// Returns one row per part placed on the nesting bars of an MEF, with bar and part
        /// quantities and three parameters (JobProgram, TB, BINARRAY_NAME) turned into columns from
        /// ParameterExctractorForZenreraAll.
        /// </summary>
        public static SP_DataTable GetFabjobPartsForZenreraExport(int mefId)
        {
            DbCommand mcom;
            SP_DataTable mdtResult = null;
            SP_DataTable fdtCopy;
            try
            {
              

                string lstrSql = "";
                lstrSql = "SELECT" + Environment.NewLine;
                lstrSql +=    "nap.RANG," + Environment.NewLine;
                lstrSql +=    "nap.FKEY_NAR," + Environment.NewLine;
                lstrSql +=    "nap.FAB_PID," + Environment.NewLine;
                lstrSql +=    "nap.PID_GUID," + Environment.NewLine;
                lstrSql +=    "nab.BAR_QTY," + Environment.NewLine;
                lstrSql +=    "nap.PART_QTY," + Environment.NewLine;
                lstrSql +=    "CAST(MAX(CASE WHEN FIELD_NAME = 'JobProgram' THEN FIELD_VALUE ELSE NULL END) AS VARCHAR) AS JOB_PROGRAM," + Environment.NewLine;
                lstrSql +=    "CAST(MAX(CASE WHEN FIELD_NAME = 'TB' THEN FIELD_VALUE ELSE NULL END) AS VARCHAR) AS TB," + Environment.NewLine;
                lstrSql +=    "CAST(MAX(CASE WHEN FIELD_NAME = 'BINARRAY_NAME' THEN FIELD_VALUE ELSE NULL END) AS VARCHAR) AS BINARRAY_NAME" + Environment.NewLine;
                lstrSql += "FROM NESTING_BAR nab" + Environment.NewLine;
                lstrSql += "INNER JOIN NESTING_BAR_PART nap ON" + Environment.NewLine;
                lstrSql +=    "nab.ID_NESTING_BAR = nap.FKEY_NAR" + Environment.NewLine;
                // The table function is called for each bar part with bar id, rank and part id, so
                // its rows belong to that one part; OUTER APPLY keeps parts without parameters,
                // leaving the three columns NULL.
                lstrSql += "OUTER APPLY UTILISATEUR.ParameterExctractorForZenreraAll(nap.FKEY_NAR, nap.RANG, nap.FAB_PID)" + Environment.NewLine;
                // The subquery limits the bar parts to bars whose FKEY_MEF is the requested MEF.
                lstrSql += "WHERE nap.FKEY_NAR IN (" + Environment.NewLine;
                lstrSql +=    "SELECT ID_NESTING_BAR FROM NESTING_BAR b  WHERE b.FKEY_MEF =  @mefId)" + Environment.NewLine;
                // Every column that is not aggregated is grouped, so the MAX expressions merge
                // each part's parameter rows into one row.
                lstrSql += "GROUP BY" + Environment.NewLine;
                lstrSql +=    "nap.FKEY_NAR," + Environment.NewLine;
                lstrSql +=    "nap.RANG," + Environment.NewLine;
                lstrSql +=    "nap.FAB_PID," + Environment.NewLine;
                lstrSql +=    "nap.PID_GUID," + Environment.NewLine;
                lstrSql +=    "nab.BAR_QTY," + Environment.NewLine;
                lstrSql +=    "nap.PART_QTY" + Environment.NewLine;

                mcom = ConnexionManager.Default.GetCommand(lstrSql);
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult, false, false);

                fdtCopy = mdtResult;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "Error within GetFabjobPartsWorksationAndToolingForZenreraExport :  : ");
                fdtCopy = null;
            }
            return fdtCopy;
        }
        #endregion
       
        /// <summary>
        /// Returns parts of the MEF that are linked to nesting bars through
        /// UTILISATEUR.Fun_BAR_PID_GUID_LIST. When nesId is positive, only bars with a smaller id
        /// are searched.
        /// </summary>
        public static SP_DataTable GetFabjobParts(int mefId, int nesId = 0)
        {
            DbCommand mcom;
            SP_DataTable mdtResult = null;
            SP_DataTable fdtCopy;
            try
            {
                string nesGuid = string.Empty;

                // Example: nesId = 120 keeps bars 1 to 119, strictly below 120; a nesId of 0 or
                // less leaves the clause empty and searches all bars.
                if (nesId > 0)
                {
                    nesGuid = "WHERE NESTING_BAR.ID_NESTING_BAR < @nesId";
                }

                // FABJOB_PARTS_S is followed directly by the weight column that PartWeight.DbField
                // builds for PID_GUID. The derived table rg lists once each bar id that has a
                // part. CROSS APPLY expands each bar into its PID_GUIDs and drops bars for which
                // the function returns nothing, and the join then keeps only PIDs of the requested
                // MEF.
                string lstrSql = $"{FabjobSqlString.FABJOB_PARTS_S} {NormeLin.Base.Tools.PartWeight.DbField("PID_GUID")} " + Environment.NewLine +
                                $"FROM(SELECT DISTINCT FKEY_NAR FROM NESTING_BAR " +
                                $" INNER JOIN NESTING_BAR_PART ON NESTING_BAR.ID_NESTING_BAR = NESTING_BAR_PART.FKEY_NAR {nesGuid}) rg" + Environment.NewLine +
                                $"CROSS APPLY UTILISATEUR.Fun_BAR_PID_GUID_LIST(rg.FKEY_NAR) as pg" + Environment.NewLine +
                                $"INNER JOIN[FABRICATION_PID] ON[FABRICATION_PID].PID_GUID = pg.PID_GUID" + Environment.NewLine +
                                $"WHERE FABRICATION_PID.FKEY_MEF =  @mefId";

                mcom = ConnexionManager.Default.GetCommand(lstrSql);
                // @nesId is bound only when the filter text uses it, which keeps the command's
                // parameters in step with the SQL.
                if (nesId > 0)
                    ConnexionManager.Default.AddIntParameter(mcom, "@nesId", nesId);
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult, false, false);

                fdtCopy = mdtResult;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "Error within GetFabjobOrganisationParts :  : ");
                fdtCopy = null;
            }
            return fdtCopy;
        }

        /// <summary>
        /// Uses the same bar and GUID path as GetFabjobParts, but its own select list includes the
        /// bar id: a part found on two bars gives two rows, while DISTINCT removes repeats on the
        /// same bar.
        /// </summary>
        public static SP_DataTable GetFabjobPartsWithGuids(int mefId, int nesId = 0)
        {
            DbCommand mcom;
            SP_DataTable mdtResult = null;
            SP_DataTable fdtCopy;
            try
            {
                string nesGuid = string.Empty;

                if (nesId > 0)
                {
                    nesGuid = "WHERE NESTING_BAR.ID_NESTING_BAR < @nesId";
                }

                string lstrSql = $"SELECT DISTINCT" + Environment.NewLine +
                                 $" RG.FKEY_NAR, [FABRICATION_PID].ID_PID AS PID, [FABRICATION_PID].NOMENCLATURE, [FABRICATION_PID].FKEY_DEBIT_ELEM, " + Environment.NewLine +
                                 $" {NormeLin.Base.Tools.PartWeight.DbField("PID_GUID")} " + Environment.NewLine +
                                 $"FROM(SELECT DISTINCT FKEY_NAR FROM NESTING_BAR " +
                                 $" INNER JOIN NESTING_BAR_PART ON NESTING_BAR.ID_NESTING_BAR = NESTING_BAR_PART.FKEY_NAR {nesGuid}) rg" + Environment.NewLine +
                                 $"CROSS APPLY UTILISATEUR.Fun_BAR_PID_GUID_LIST(rg.FKEY_NAR) as pg" + Environment.NewLine +
                                 $"INNER JOIN[FABRICATION_PID] ON[FABRICATION_PID].PID_GUID = pg.PID_GUID" + Environment.NewLine +
                                 $"WHERE FABRICATION_PID.FKEY_MEF =  @mefId";

                mcom = ConnexionManager.Default.GetCommand(lstrSql);
                if (nesId > 0)
                    ConnexionManager.Default.AddIntParameter(mcom, "@nesId", nesId);
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult, false, false);

                fdtCopy = mdtResult;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "Error within GetFabjobOrganisationParts :  : ");
                fdtCopy = null;
            }
            return fdtCopy;
        }

        public static SP_DataTable GetWorkstationAndToolingForParts(int mefId)
        {
            DbCommand mcom;
            SP_DataTable mdtResult = null;
            SP_DataTable fdtCopy;
            try
            {
                // The whole statement is the FabjobSqlString.TOOLING_PER_PART_SQL_S constant, and
                // @mefId is the only parameter bound to it.
                string lstrSql = FabjobSqlString.TOOLING_PER_PART_SQL_S;


                mcom = ConnexionManager.Default.GetCommand(lstrSql);
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult, false, false);

                fdtCopy = mdtResult;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "Error within GetWorkstationAndToolingForParts :  : ");
                fdtCopy = null;
            }
            return fdtCopy;
        }

        /// <summary>
        /// Returns nestings for the MEF, optionally narrowed to nestingIdList and sorted by
        /// NUMBER_OF_PARTS descending. Filters chosen by Param.GestionGuid and Param.bPhase extend
        /// NESTING_SQL_S, which is then joined by UNION with FLAT_NESTING_SQL.
        /// </summary>
        public static SP_DataTable GetFabjobNestings(int mefId, List<int> nestingIdList)
        {
            DbCommand mcom;
            SP_DataTable mdtResult = null;
            SP_DataTable fdtCopy;
            try
            {
                string lstrSql = string.Empty;

                string sqlTestGuid = "INNER JOIN FABRICATION_MEF ON FABRICATION_PID.FKEY_MEF = FABRICATION_MEF.ID_MEF" + Environment.NewLine +
                                     "INNER JOIN FABRICATION_PROJET ON FABRICATION_MEF.FKEY_PROJET = FABRICATION_PROJET.ID_PROJET" + Environment.NewLine;

                // sqlTestPhase lists MEF ids from debit-element groups that hold exactly one PID.
                // Its AND follows the last join directly, so the phase test belongs to that join's
                // ON condition unless a WHERE is inserted below.
                string sqlTestPhase = "SELECT DISTINCT FKEY_MEF FROM FABRICATION_PID" + Environment.NewLine +
                                      sqlTestGuid +
                                     "AND(FABRICATION_PROJET.PHASE = FABRICATION_MEF.PHASE OR FABRICATION_PROJET.PHASE IS NULL OR FABRICATION_MEF.PHASE IS NULL OR FABRICATION_PROJET.[STATUS] = 'PREBIM')" + Environment.NewLine +
                                      "GROUP BY FKEY_PF_DEBIT_ELEM" + Environment.NewLine +
                                      "HAVING COUNT(ID_PID) = 1";

                string gestionGuid = null;
                string phase = null;
                // With GUID management off, the main query is limited to PIDs without a GUID, and
                // the phase test is limited to projects with GESTION_GUID = 0 and widened by a
                // UNION over GUID-less PIDs. gestionGuid starts null, and += on null yields just
                // the added text.
                if (!Param.GestionGuid)
                {
                    gestionGuid += "AND FABRICATION_PID.PID_GUID IS NULL" + Environment.NewLine;
                    // This WHERE lands between the joins and the AND of the phase test; it is
                    // inserted into sqlTestPhase directly, since sqlTestGuid was already copied
                    // into it above.
                    sqlTestPhase = sqlTestPhase.Replace(sqlTestGuid, sqlTestGuid + "WHERE FABRICATION_PROJET.GESTION_GUID = 0" + Environment.NewLine);
                    sqlTestPhase += Environment.NewLine + "UNION" + Environment.NewLine +
                                    "SELECT DISTINCT FKEY_MEF FROM FABRICATION_PID" + Environment.NewLine +
                                    "WHERE FABRICATION_PID.PID_GUID IS NULL" + Environment.NewLine +
                                    "GROUP BY FKEY_PF_DEBIT_ELEM" + Environment.NewLine +
                                    "HAVING COUNT(ID_PID) = 1" + Environment.NewLine;
                }
                // The exclusion applies only when Param.bPhase is false, and the GUID edits made
                // to sqlTestPhase above take effect only through this clause.
                if (!Param.bPhase)
                {
                    phase = "WHERE FABRICATION_PID.FKEY_MEF NOT IN(" + Environment.NewLine +
                            $"{sqlTestPhase}" +
                            $")";
                }

                // Filters that are not set stay null and interpolate as empty strings: with both
                // flags true the text is just NESTING_SQL_S, UNION and FLAT_NESTING_SQL; otherwise
                // gestionGuid comes before phase.
                lstrSql = $"{FabjobSqlString.NESTING_SQL_S}" +
                          $"{gestionGuid}" +
                          $"{phase}" +
                          $" UNION" +
                          $"{FabjobSqlString.FLAT_NESTING_SQL}";

                // With a non-empty list, the query is placed into FABJOB_NESTING_S. {0} receives
                // the ids joined by commas (4, 9 and 15 become 4,9,15) and {1} the query built so
                // far. A null or empty list leaves the query unwrapped.
                if (nestingIdList != null && nestingIdList.Count > 0)
                {
                    lstrSql = string.Format(FabjobSqlString.FABJOB_NESTING_S, string.Join(",", nestingIdList), lstrSql);
                }

                // ORDER BY is added last, after any wrapping, so it sorts the final result, both
                // UNION branches included.
                lstrSql = lstrSql + " ORDER BY NUMBER_OF_PARTS DESC";


                mcom = ConnexionManager.Default.GetCommand(lstrSql);
                // Only @mefId is bound; the nesting ids are carried inside the SQL text itself.
                ConnexionManager.Default.AddIntParameter(mcom, "@mefId", mefId);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(mcom, ref mdtResult, false, false);

                fdtCopy = mdtResult;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "Error within GetFabjobNestings :  : ");
                fdtCopy = null;
            }
            return fdtCopy;
        }

    }
}
