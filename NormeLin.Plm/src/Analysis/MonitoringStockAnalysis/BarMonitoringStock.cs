/*
 * Builds and runs a grouped SQL query that reports, for each cut bar in an intermediate results
 * table, the contract reference, profile and material, weight and cost figures, cut and kerf
 * totals and offcut length, and wraps the result in a typed table. The factory method assembles
 * the SQL text piece by piece. It adds optional filters for contract, workstation and a
 * caller-supplied profile condition, then rewrites placeholder tokens according to the current
 * session's factory version before binding parameters. The filled SP_DataTable is exposed through
 * BarMonitoringStock_Row, which reports every property as read-only to the grid and refuses
 * deletion.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ZalneBex.Enums;

namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    /// <summary>
    /// Typed table of BarMonitoringStock_Row items; the factory builds it from a filled
    /// SP_DataTable.
    /// </summary>
    public class BarMonitoringStock_Table : Table<BarMonitoringStock_Row>
    {
        /// <summary>
        /// Wraps a table already filled by the data adapter, as GetCuttingBarFeedBackStats does.
        /// </summary>
        public BarMonitoringStock_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        /// <summary>
        /// Creates the table without source data.
        /// </summary>
        public BarMonitoringStock_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            // Sets the name the base Table works with; the part table sets a different one.
            this.nomTable = "Rapport_Optimisation";
        }

    }
    public static class BarMonitoringStock_Factory
    {

        #region Variables
        /// <summary>
        /// Receives the adapter from each GetCuttingBarFeedBackStats call and is overwritten on
        /// every call, so it always belongs to the most recent query.
        /// </summary>
        private static DbDataAdapter barAdapter;

        #endregion

        #region Commandes
        /// <summary>
        /// Returns bar statistics for company cpyId from the start of dtStart's day through the end
        /// of dtEnd's day. The contract flag selects both the column that feeds CONTRACT_NUM and
        /// the column the contract filter uses. idContract and idWorkstation filter only when
        /// greater than zero. Errors are logged and rethrown.
        /// </summary>
        public static BarMonitoringStock_Table GetCuttingBarFeedBackStats(int cpyId, DateTime dtStart, DateTime dtEnd, int idContract, bool contract, int idWorkstation, string conditionProfile)
        {
            DbCommand cmd = null;
            SP_DataTable dt = null;

            try
            {
                string sql = string.Empty;
                sql += "SELECT ";


                // When contract is false, the reference comes from ANACOM1.CREF; otherwise it
                // comes from COM1.BCDE_REF.
                if (!contract)
                {
                    sql += "     CONTRACT_NUM    =     ANACOM1.CREF ," + Environment.NewLine;
                }
                else
                {
                    sql += "     CONTRACT_NUM    =       COM1.BCDE_REF ," + Environment.NewLine;
                }

                sql += "	    Longeur = dbo.MS_ARR_LNG( PRF_LEN) ," + Environment.NewLine;
                sql += "	   PRF_WDT ," + Environment.NewLine;
                sql += "	   PRF_NAM                     = CP_NOM_CAD ," + Environment.NewLine;
                sql += "	   DESIGNATION_PRF = CP_DESIGNATION_PRF ," + Environment.NewLine;
                sql += "	   REFERENCE_PRF = CP_GENCOD_FINAL ," + Environment.NewLine;
                sql += "	   PRF_ID ," + Environment.NewLine;
                sql += "	   PROD_REFERENCE						= REFERENCING_ID ," + Environment.NewLine;
                sql += "	   APP_NAM ," + Environment.NewLine;
                sql += "	   OPTI_MODE ," + Environment.NewLine;
                sql += "	    MAT_ID ," + Environment.NewLine;
                sql += "	    MAT_NAM ," + Environment.NewLine;
                // Weight is computed only when there is no fixed bar cost and MAT_DST is nonzero,
                // which also keeps the division defined. The ratio is multiplied by the integer
                // profile length, plus one when PRF_LEN exceeds the integer theoretical length,
                // then divided by 1000 and rounded to three decimals. Example: 30 / 10 = 3, times
                // 500 = 1500, divided by 1000 gives 1.5.
                sql += "	NET_WGT     = CASE WHEN CCT_BAR_COST = 0  AND MAT_DST <> 0    THEN ROUND(    ((RAW_BAR_COST / MAT_DST) *   case when PRF_LEN > CONVERT(INT, CP_LONGEUR_TEOR) THEN CONVERT(INT,PRF_LEN) + 1  else CONVERT(int, PRF_LEN)  end    )/1000,3)    ELSE 0 END ," + Environment.NewLine;

                // Uses the same condition as NET_WGT, so cost and weight are either both filled or
                // both zero.
                sql += "	   COST                          = CASE WHEN CCT_BAR_COST = 0  AND MAT_DST <> 0    THEN RAW_BAR_COST     ELSE 0 END ," + Environment.NewLine;
                sql += "	   WDT_PRF ," + Environment.NewLine;
                sql += "	   BAR_ID     = ID_POST_OPTI ," + Environment.NewLine;
                // Uses the same ratio as NET_WGT but applies it to the whole BOB_LENGTH. Example:
                // a ratio of 3 with a length of 2000 gives 6.
                sql += "	   TOT_NET_WGT = CASE WHEN CCT_BAR_COST = 0  AND MAT_DST <> 0    THEN ROUND(    ((RAW_BAR_COST / MAT_DST) * BOB_LENGTH)    /1000,3)     ELSE 0 END ," + Environment.NewLine;


                // Correlated subquery that counts the FAT_FAB rows attached to the same bar.
                sql += "  (SELECT COUNT(*) FROM FAT_FAB  " + Environment.NewLine;
                sql += "    WHERE FAT_FAB.BAR_ID = ID_POST_OPTI ) as 'NB'," + Environment.NewLine;

                sql += "	 BAR_LENGTH ," + Environment.NewLine;

                sql += "   FFC_ECR," + Environment.NewLine;

                // Per-group totals of cut lengths and kerf, and the first and last FCT_DAT.
                sql += "	 SUM(POS_LENGTH) = SUM(POS_LENGTH)," + Environment.NewLine;
                sql += "	 CUT_BACK        = CUT_BACK," + Environment.NewLine;
                sql += "	 SUM(KERF)       = SUM(KERF)," + Environment.NewLine;
                sql += "	 MIN(FCT_DAT)    = MIN(FCT_DAT)," + Environment.NewLine;
                sql += "	 MAX(FCT_DAT)    = MAX(FCT_DAT)," + Environment.NewLine;

                // CHU holds the remaining length AVL_LEN only for BOB_STATUS 2, 3 or 6, and 0
                // otherwise. BOB_LENGTH takes the box bar length for box types First, L, Last and
                // R, and the bar length otherwise.
                sql += "       CASE WHEN  (BOB_STATUS = 3 OR BOB_STATUS = 2 OR BOB_STATUS = 6)  THEN      AVL_LEN   ELSE 0  END AS 'CHU',(case when  ARHTBO.BOX_TYP = 'First' OR ARHTBO.BOX_TYP = 'L' OR  ARHTBO.BOX_TYP = 'Last' OR  ARHTBO.BOX_TYP = 'R' THEN CONVERT(INT,ARHTBO.BOX_BAR_LEN)  ELSE CONVERT(INT,BOB_LENGTH)  END)   AS  BOB_LENGTH ," + Environment.NewLine;
                sql += "	   COUNT (POS_LENGTH)	                  = COUNT(POS_LENGTH)," + Environment.NewLine;
                sql += "	   APP_ALIAS," + Environment.NewLine;
                sql += "	   RAG_ID," + Environment.NewLine;
                sql += "	   DES_RAG," + Environment.NewLine;
                sql += "	   GRADE" + Environment.NewLine;
                // This token has no comma before it; both replacements in the switch below start
                // with a comma and add the IDBARCLENT column.
                sql += "	   ##IDBARCLENT"+Environment.NewLine;

                // The FROM table and the columns qualified by it are written with a placeholder
                // that the factory-version switch rewrites.
                sql += "   FROM ##TABINTERAFF_DEB  " + Environment.NewLine;

                sql += "  INNER JOIN dbo.FFCVUC  ON ##TABINTERAFF_DEB.FFCVUC_ID = dbo.FFCVUC.FFCVUC_ID" + Environment.NewLine;

                sql += "  INNER JOIN dbo.VUE  ON dbo.FFCVUC.VUE_ID = dbo.VUE.VUE_ID" + Environment.NewLine;
                sql += "   INNER JOIN dbo.FFCBIN  ON ##TABINTERAFF_DEB.FFC_ID = dbo.FFCBIN.FFC_ID" + Environment.NewLine;
                sql += "  INNER JOIN dbo.FFCBOA  ON ##TABINTERAFF_DEB.FFC_ID = dbo.FFCBOA.FFC_ID" + Environment.NewLine;

                // Matches each row to its box history entry on three keys at once: box set, bar
                // and post-optimisation bar.
                sql += "  INNER JOIN ANA_RLT_HST_BOX AS ARHTBO ON ARHTBO.BOS_ID = ##TABINTERAFF_DEB.BOB_ID AND ARHTBO.BOB_ID = ##TABINTERAFF_DEB.ID_BOB AND  ARHTBO.BOX_ID = ##TABINTERAFF_DEB.BARID_POST_OPTI    " + Environment.NewLine;

                // Left joins keep bars that have no barcode, type or cutter view match; those
                // columns come back null.
                sql += "  LEFT JOIN BarCode ON BarCode.BAR_INDX = ##TABINTERAFF_DEB.BOB_ID" + Environment.NewLine;
                sql += "   LEFT OUTER JOIN TABTYP ON ##TABINTERAFF_DEB.TABTYP_ID =dbo.TABTYP.TABTYP_ID" + Environment.NewLine;

                sql += "   LEFT OUTER JOIN  dbo.CUTR_VUE ON dbo.FFCBIN.FFCBIN_MILL_TYPE = dbo.CUTR_VUE.VUE_CUTR_ID" + Environment.NewLine;
               
                // Restricts to the company, to records marked 'OPT', to box and box-set status 3,
                // and to rows flagged NOZEROPOS.
                sql += "	WHERE ##TABINTERAFF_DEB.CPY_ID = @cpyid" + Environment.NewLine;
                sql += "	AND ##TABINTERAFF_DEB.FFC_REF_PERF = 'OPT'" + Environment.NewLine;
                sql += "  AND  ARHTBO.BOX_STATUS = 3" + Environment.NewLine;
                sql += "  AND  ARHTBO.BOS_STATUS = 3" + Environment.NewLine;
                sql += "  AND NOZEROPOS = 'NOZEROPOS'" + Environment.NewLine;

                // Half-open window: the start is included and the end is excluded, so consecutive
                // ranges never count a cut twice.
                sql += "	AND START_CUT_TIME >= @ddt" + Environment.NewLine;
  
                sql += "	AND START_CUT_TIME < @fdt" + Environment.NewLine;

                // The contract filter is skipped for zero or negative ids. With contract true it
                // matches IDCOM, otherwise IDF3W.
                if (idContract > 0)
                {
                    if (contract)
                    {
                        sql += "   AND IDCOM = @idContract" + Environment.NewLine;
                    }
                    else
                    {
                        sql += "   AND IDF3W = @idContract" + Environment.NewLine;
                    }
                }
                if (idWorkstation > 0)
                {
                    sql += "		AND WRK_ID = @idWorkstation" + Environment.NewLine;
                }

                // An empty string adds nothing. Any other value is appended as is after AND, so it
                // must be a complete predicate over the columns in scope.
                if (conditionProfile != string.Empty)
                {
                    sql += "	        AND " + conditionProfile +Environment.NewLine;
                }



                // SQL requires every non-aggregated column in the SELECT to appear in the
                // grouping, so a column added above generally needs adding here too.
                sql += " GROUP BY" + Environment.NewLine;

                sql += "       CONTRACT_NUM,CP_LONGEUR_TEOR	,CVI_NUM , BAR_TYPE_STR  , BOB_LENGTH   ,BIN_STS,BOX_TYP, PRD_NAM ,PRD_QTY,PRD_PRD,PRD_STS,BIN_TYP,BAR_LENGTH ,BOB_STATUS, AVL_LEN, COST_CALC_MODE,CCT_BAR_COST, CCT_KERF_COST,CCT_TRANSERT_WGT " + Environment.NewLine;
                sql += "	  ,CP_NOM_CAD ,CP_DESIGNATION_PRF ,CP_GENCOD_FINAL ,PRF_LEN	,PRF_QTY	,PRF_WDT	,PRF_NAM	,PRF_ID	,MAT_ID	,MAT_NAM	,MAT_DST	, ID_POST_OPTI  ,BOX_WGT	,BOX_GRP	,BOX_PRD	,BOX_STS	,BOX_BAR_LEN,CCT_ELT_ID" + Environment.NewLine;


                sql += "	  ,RAW_BAR_COST,KERF_COST ,CCT_WGT  , APP_NAM ,OPTI_MODE,REFERENCING_ID ,VUE_LENGTH ,SUPPLIER ,VUE_CODE ,VUE_REF ,FCT_EXT, COM_STS" + Environment.NewLine;
                sql += "	  ,FNM3W  ,ARTCLI ,NCLI ,IDLIG ,IDCPN ,IDCTR ,IDMLN ,FFC_ECR , JOB_ID,JOB_NAM,MACHINE_NAME,TRE_NAM,CONTEXT_NUMBER,FCT_DAT,IDF3W ,FNC3W ,SPPOQTTOT" + Environment.NewLine;

                // The token follows VUE_NAM without a comma; each replacement either starts with a
                // comma or is empty.
                sql += "	 ,BRD_QTY ,PRF_TYP ,BOUSAGE ,POS_KERF ,NOTCH_NUM ,POS_LENGTH ,NOTCH_LENGTH ,NOZEROPOS,APP_ALIAS, RAG_ID, DES_RAG, GRADE, WDT_PRF,FCT_ZON,VUE.VUE_CUTR_ID  ,VUE_NAM##ADDITIONALGROUPEMENT" + Environment.NewLine;
                sql += "	 , FFCBOA.BOA_ID ,FFCBOA.BOA_VALPROVSW1,FFCBOA.BOA_VALPROVSW2,FFCBOA.BOA_VALPROVSW3,FFCBOA.BOA_VALPROVSW4 ,FFCBOA.BOA_VALPROVSW5 ,FFCBOA.BOA_VALPROVSW6" + Environment.NewLine;
                
                sql += "   , refX" + Environment.NewLine;

                // The Alu version adds client and material grouping columns, derives IDBARCLENT
                // conditionally and reads the archive tables. Basic and any other value add no
                // grouping, always call MS_GET_BAR_CUTX_CLIENT, and read the TabResults tables.
                switch (Instance.Session.CurrentSession.FactoryData)
                {
                    case eFactoryVersion.Alu:
                        sql = sql.Replace(@"##ADDITIONALGROUPEMENT",@", COM2.NCLI,REF_MAT, dbo.FFCVUC.FFCVUC_GENCOD,COM1.REF,IDCOM    ");
                        sql = sql.Replace(@"##ADDITIONALGROUPEMENT2",@", CP_NOM_CAD    ");
                        // When the highest FFCVUC_CODE in the group is '00', the client bar id
                        // comes from the database function; otherwise it is the highest
                        // FFCVUC_GENCOD.
                        sql = sql.Replace(@"##IDBARCLENT",@" ,CASE WHEN MAX(dbo.FFCVUC.FFCVUC_CODE) = '00' THEN dbo.MS_GET_BAR_CUTX_CLIENT(ID_POST_OPTI,MAX(dbo.FFCBIN.FFCBIN_ATT1))  ELSE  MAX(dbo.FFCVUC.FFCVUC_GENCOD)  END  IDBARCLENT     ");
                        sql = sql.Replace(@"##TABINTERAFF",RootSurveyData_Factory.TabResultsARCHIVE);
                        sql = sql.Replace(@"##TABINTERAFF_DEB", RootSurveyData_Factory.TabResultsARCHIVE_DEB);

                        break;
                    case eFactoryVersion.Basic:
                    default:
                        sql = sql.Replace(@"##ADDITIONALGROUPEMENT",@"");
                    sql = sql.Replace(@"##ADDITIONALGROUPEMENT2",@"");
                    sql = sql.Replace(@"##IDBARCLENT",@",IDBARCLENT = dbo.MS_GET_BAR_CUTX_CLIENT(ID_POST_OPTI,MAX(dbo.FFCBIN.FFCBIN_ATT1))    ");
                    sql = sql.Replace(@"##TABINTERAFF",RootSurveyData_Factory.TabResults);
                    sql = sql.Replace(@"##TABINTERAFF_DEB", RootSurveyData_Factory.TabResults_DEB);

                    break;
                }

                // The command is created only after every token is replaced; parameters are added
                // afterwards.
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
                // Dates go to the database as text at midnight, so any time part of dtStart is
                // dropped.
                ConnexionManager.PlmMain.AddParameter(cmd, "@ddt", DbType.String, dtStart.ToString("yyyy-MM-dd 00:00:00"));
                // The end bound is midnight after dtEnd's date, so the whole of that day is
                // included. Example: equal dtStart and dtEnd give a 24-hour window.
                ConnexionManager.PlmMain.AddParameter(cmd, "@fdt", DbType.String, dtEnd.Date.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));

                // These parameters are added under the same conditions as their SQL clauses. Both
                // must change together, or the query would refer to an undeclared parameter or
                // carry an unused one.
                if (idContract > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@idContract", DbType.Int32, idContract);
                }
                if (idWorkstation > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@idWorkstation", DbType.Int32, idWorkstation);
                }

                // Fills dt through the ref argument and keeps the returned adapter in the static
                // field.
                barAdapter  = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                // Clears the read-only flag so that the row's FFC_ECR setter can assign the
                // column.
                dt.Columns["FFC_ECR"].ReadOnly = false;

                return new BarMonitoringStock_Table(dt);



            }
            catch (Exception ex)
            {
                // Logs the exception, then rethrows it with its original stack trace.
                ValvoNia.Base.Log.WriteLog(ex, "GetProfileFeedBackStats 1 : " + Environment.NewLine, "",false);
                throw;
            }
           
        }
        #endregion
    }

    /// <summary>
    /// Row wrapper over a DataRow of the bar table. Only FFC_ECR is added here; the remaining
    /// accessors come from EntityStock_Row.
    /// </summary>
    public class BarMonitoringStock_Row : NormeLin.Plm.Analysis.MonitoringStockAnalysis.EntityStock_Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {

        /// <summary>
        /// Returns and stores the raw cell value, DBNull included. Writing works because the
        /// factory made this column writable.
        /// </summary>
        public object FFC_ECR
        {
            get
            {
                return this["FFC_ECR"];
            }
            set
            {
                this["FFC_ECR"] = value;
            }
        }


        /// <summary>
        /// Wraps an existing row of the table.
        /// </summary>
        public BarMonitoringStock_Row(DataRow dtRow)
            : base(dtRow)
        { }

        /// <summary>
        /// Creates a row from the given table's schema through the base constructor.
        /// </summary>
        public BarMonitoringStock_Row(DataTable dt)
            : base(dt)
        { }


        /// <summary>
        /// Retourne si la propriété ne peut pas être écrite. Permet de gérer la suppression ou non d'une valeur dans une cellule de datagrid.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Ignores PropertyName and answers true for every column.
            return true;
        }

        public bool CanDeleteObject()
        {
            // No row of this report may be deleted from the grid.
            return false;
        }
    }
}
