/*
 * Reads feedback rows from the PLM database and wraps them in FeedbackFbkCsl_Table or
 * Operation_Table objects. Most methods build SQL text, get a command from
 * ConnexionManager.PlmMain, bind parameters and fill an SP_DataTable through
 * GetSPTableEtDataAdapter. The GetForGuid overloads call a stored procedure through GetSP instead.
 * Every method stores the adapter it gets back in the shared static dataAdapter field, so that
 * field always refers to the most recent query's adapter. GetByComIdNoFabjob and GetByMefId turn
 * any exception into a null return, while the other methods let exceptions propagate.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        #region Variantes
        /// <summary>
        /// Shared by every method in this file. Each query replaces the value left by the previous
        /// one, so only the latest adapter is kept.
        /// </summary>
        static DbDataAdapter dataAdapter = null;
        #endregion

        #region Methodes Publiques       
        /// <summary>
        /// Returns the feedback rows of one bar, with columns renamed through aliases such as Typ,
        /// Message and BarId. The bar id is bound as an integer parameter rather than written into
        /// the SQL text.
        /// </summary>
        public static FeedbackFbkCsl_Table GetByBarId(int barId)
        {
            string cmdTxt;
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;
            cmdTxt = "SELECT FFC_TYP_G Typ, FFC_MSG Message, FFC_NO_CONNECTED  NoConnected, FFC_DAT_CREATE DateCreate, FFC_DAT_UPDATE DateUpdate, LANG_ID LangId, FFC_ILE_X_X BarId, FlavorId FlavorId, STA_IDS STA_IDS FROM FFC_FEEDBACK_CSL";
            cmdTxt += Environment.NewLine + "WHERE FFC_ILE_X_X = @barId";
            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            ConnexionManager.PlmMain.AddIntParameter(sqlCommand, "barId", barId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
            return new FeedbackFbkCsl_Table(normeLinTable);
        }

        /// <summary>
        /// Merges two sets. PFSC holds part feedback of bars whose status is InProgress, and FFC
        /// holds feedback updated between startDate and endDate (inclusive, through BETWEEN) for
        /// object objId. UNION drops rows that are identical in all five columns. barAnalysisFilter
        /// chooses which column objId is compared with. A non-blank filterGuid restricts both sets
        /// to one bar reference.
        /// </summary>
        public static FeedbackFbkCsl_Table GetPartsFeedback(int objId, DateTime startDate, DateTime endDate, bool includeWaiting, BarAnalysisFilter barAnalysisFilter = BarAnalysisFilter.Workstation, string filterGuid = null)
        {
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;

            // The column name comes from an attribute on the enum value and is spliced into the
            // SQL text, because a column name cannot be bound as a parameter. A value with no such
            // attribute yields a blank name and throws here, before any SQL is built.
            string tableFieldAttribute = barAnalysisFilter.GetTableFieldAttribute();
            if (string.IsNullOrWhiteSpace(tableFieldAttribute)) throw new ArgumentNullException(nameof(barAnalysisFilter));

            string cmdTxt = @"
WITH PFSC
     AS (SELECT PFC_TYP_G TYP,
                PFC_MSG   Message,
                PFC_DAT   DateCreate,
                PFC.FLAVOR_ID,
                BAR_ID
         FROM   PFC_PART_FEEDBACK_CSL PFC
                INNER JOIN BAR_BAR_REF ON PFC.BAR_ID = BAR_BAR_REF.ID
         WHERE  [STATUS] = " + (int)BarStatus.InProgress + @"
            AND   PFC.DELETED = 0
            AND   BAR_BAR_REF.DELETED = 0" + Environment.NewLine;

            // PFSC has no date range. With includeWaiting false it is also limited to objId. With
            // includeWaiting true it keeps in-progress part feedback of every object, so a call
            // with objId 12 can return PFSC rows belonging to object 40.
            if (!includeWaiting) cmdTxt += @"         
                AND " + tableFieldAttribute + @" = @objId  " + Environment.NewLine;
            cmdTxt += @"  AND (PFC.DELETED = 0)" + Environment.NewLine;
            // This clause and the binding of @filterGuid further down use the same blank test, so
            // the placeholder is bound whenever it appears in the text.
            if (!string.IsNullOrWhiteSpace(filterGuid))
                cmdTxt += @"  AND (BAR_BAR_REF.BAR_REF = @filterGuid)" + Environment.NewLine;
            // When the global Param.bPreAssemblage flag is set, bars marked as pre-assembly are
            // excluded. The same clause is repeated for FFC below, so both sets apply it.
            if (Param.bPreAssemblage)
                cmdTxt += @"  AND (BAR_BAR_REF.IsPreAssemblage = 0)" + Environment.NewLine;
            // FFC exposes FFC_DAT_UPDATE under the name DateCreate, so its date column holds the
            // update time, while PFSC uses PFC_DAT.
            cmdTxt += @"),
     FFC
     AS (SELECT FFC_TYP_G TYP,
                FFC_MSG   Message,
                FFC_DAT_UPDATE DateCreate,
                FFC.FLAVOR_ID,
                BAR_ID
         FROM   FFC_FEEDBACK_CSL      FFC
                INNER JOIN BAR_BAR_REF ON FFC.BAR_ID = BAR_BAR_REF.ID
         WHERE  FFC_DAT_UPDATE BETWEEN @startDate  AND @endDate
            AND   FFC.DELETED = 0
            AND   BAR_BAR_REF.DELETED = 0
            AND   " + tableFieldAttribute + @" = @objId " + Environment.NewLine;

            if (!string.IsNullOrWhiteSpace(filterGuid))
                cmdTxt += @"  AND (BAR_BAR_REF.BAR_REF = @filterGuid)" + Environment.NewLine;
            if (Param.bPreAssemblage)
                cmdTxt += @"  AND (BAR_BAR_REF.IsPreAssemblage = 0)" + Environment.NewLine;


            // UNION requires both CTEs to expose the same five columns in the same order: type,
            // message, date, flavor id and bar id.
            cmdTxt += @")
SELECT * FROM PFSC
UNION
Select * FROM FFC  ";


            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            // The timeout is raised to 300 seconds for this query only; the other methods leave it
            // unset.
            sqlCommand.CommandTimeout = 300;
            // FFC refers to @objId in every case, so it is bound even when includeWaiting removes
            // it from PFSC.
            ConnexionManager.PlmMain.AddIntParameter(sqlCommand, "objId", objId);
            ConnexionManager.PlmMain.AddDateTimeParameter(sqlCommand, "startDate", startDate);
            ConnexionManager.PlmMain.AddDateTimeParameter(sqlCommand, "endDate", endDate);
            if (!string.IsNullOrWhiteSpace(filterGuid))
                ConnexionManager.PlmMain.AddParameter(sqlCommand, "filterGuid", DbType.String, filterGuid);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);

            return new FeedbackFbkCsl_Table(normeLinTable);
        }

        public static Base.Operation.Operation_Table GetOperationsFeedbackForProject(int[] comIds)
        {
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;
            string cmdTxt = "SELECT * FROM PRO_FEEDBACK_CSL";
            cmdTxt += Environment.NewLine + "WHERE COM_ID IN (@comId)";
            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            ConnexionManager.PlmMain.AddIntListParameter(sqlCommand, "comId", comIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
            return new Base.Operation.Operation_Table(normeLinTable);
        }

        /// <summary>
        /// Same pattern for PHA_FEEDBACK_CSL. The ids come from analysisFilterObject.MultipleIds,
        /// so a null filter object throws before the query runs.
        /// </summary>
        public static Base.Operation.Operation_Table GetOperationsFeedbackForPhase(AnalysisFilterObject analysisFilterObject)
        {
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;
            string cmdTxt = "SELECT * FROM PHA_FEEDBACK_CSL";
            cmdTxt += Environment.NewLine + "WHERE PHA_ID IN (@phaId)";
            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            ConnexionManager.PlmMain.AddIntListParameter(sqlCommand, "phaId", analysisFilterObject.MultipleIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
            return new Base.Operation.Operation_Table(normeLinTable);
        }

        /// <summary>
        /// Same pattern for JOB_FEEDBACK_CSL, keyed by JOB_ID and taking its ids from
        /// analysisFilterObject.MultipleIds.
        /// </summary>
        public static Base.Operation.Operation_Table GetOperationsFeedbackForJob(AnalysisFilterObject analysisFilterObject)
        {
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;
            string cmdTxt = "SELECT * FROM JOB_FEEDBACK_CSL";
            cmdTxt += Environment.NewLine + "WHERE JOB_ID IN (@jobId)";
            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            ConnexionManager.PlmMain.AddIntListParameter(sqlCommand, "jobId", analysisFilterObject.MultipleIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
            return new Base.Operation.Operation_Table(normeLinTable);
        }

        /// <summary>
        /// Reads FFB_FEEDBACK_CSL_BAR rather than FFC_FEEDBACK_CSL, for the one bar selected by the
        /// reference guid.
        /// </summary>
        public static FeedbackFbkCsl_Table GetPartBarForGuid(string guid)
        {
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;
            string cmdTxt = "SELECT FFB_TYP_G Typ, FFB_MSG Message, FFB_NO_CONNECTED  NoConnected, FFB_DAT_CREATE DateCreate, FFB_DAT_UPDATE DateUpdate,LANG_ID , FFC_ILE_X_X BarId, FlavorId, STA_IDS FROM FFB_FEEDBACK_CSL_BAR";
            // The subquery keeps only the non-deleted BAR_BAR_REF row with the highest Id for that
            // reference. If Ids 5 and 9 share the guid, only bar 9's feedback is returned. When no
            // row matches, the result is empty.
            cmdTxt += Environment.NewLine + "WHERE  FFC_ILE_X_X IN (SELECT TOP 1 Id from BAR_BAR_REF where BAR_BAR_REF.BAR_REF = @guid and Deleted = 0 order by Id Desc)";
            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            // A null guid is sent as an empty string, so the query still runs and matches only
            // bars whose reference is empty.
            ConnexionManager.PlmMain.AddParameter(sqlCommand, "guid", DbType.String, guid ?? string.Empty);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
            return new FeedbackFbkCsl_Table(normeLinTable);
        }

        public static FeedbackFbkCsl_Table GetForGuid(List<string> bradavanGuid)
        {
            // The empty prefix leaves the procedure name unqualified.
            string dataBaseName = "";
            // dataAdapter is passed by reference here, so GetSP works on the shared field directly
            // instead of through an assignment as in the other methods.
            return new FeedbackFbkCsl_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, dataBaseName + "FeedbackCsl_GetForGuid", new object[] { "@bar_refList", bradavanGuid }));
        }
        public static FeedbackFbkCsl_Table GetForGuid(string guid)
        {
            string dataBaseName = "";
            return new FeedbackFbkCsl_Table(ConnexionManager.PlmMain.GetSP(ref dataAdapter, dataBaseName + "FeedbackCsl_GetForGuid", new object[] { "@BAR_REF", guid }));
        }

        /// <summary>
        /// Same pattern for CNT_FEEDBACK_CSL, keyed by CNT_ID.
        /// </summary>
        public static Base.Operation.Operation_Table GetOperationsFeedbackForContract(int[] cntIds)
        {
            DbCommand sqlCommand;
            SP_DataTable normeLinTable = null;
            string cmdTxt = "SELECT * FROM CNT_FEEDBACK_CSL";
            cmdTxt += Environment.NewLine + "WHERE CNT_ID IN (@cntId)";
            sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
            ConnexionManager.PlmMain.AddIntListParameter(sqlCommand, "cntId", cntIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
            return new Base.Operation.Operation_Table(normeLinTable);
        }

        /// <summary>
        /// Returns null on any failure, not an empty table, so callers must tell the two apart.
        /// Rows come from the FCP, JFC and DAY sources (typed G) and from their ULTRA counterparts
        /// (typed Z). They are merged with UNION ALL, so duplicates are kept, and the result is
        /// ordered newest first by DateCreate. Rows taken through OCS_OPE_CST_DORREVIK are limited to
        /// OCS_TYP = 1.
        /// </summary>
        public static FeedbackFbkCsl_Table GetByComIdNoFabjob(int comId)
        {
            // Exceptions from building, binding or filling are all caught below and turned into a
            // null return.
            try
            {
                DbCommand sqlCommand;
                SP_DataTable normeLinTable = null;
                string cmdTxt = "";
                // Each half wraps its sources in F and attaches a language id through a LEFT JOIN
                // on LNG_LANGUAGE, matching LG_CODE against the message text. A message that is
                // not a language code keeps its row, with LangId NULL. In the G half the middle
                // SELECT forces TERMINAL_ID to NULL, so every G row has a NULL TerId, even
                // dashboard rows. Only the Z half carries terminal ids. Dashboard rows build their
                // message by concatenating three labels.
                cmdTxt += @"
Select
FCP_TYP_G Typ, 
FCP_MSG Message, 
FCP_DAT_CREATE DateCreate,
TERMINAL_ID  TerId,
LANG_ID LangId
from 
(
	SELECT 
	FCP_TYP_G, 
	FCP_MSG, 
	FCP_DAT_CREATE,
	NULL  TERMINAL_ID  ,
	L.Id  LANG_ID
	FROM 
	(
		SELECT FCP_TYP_G, FCP_MSG, FCP_DAT_CREATE,  NULL  TERMINAL_ID ,b.COM_ID   FROM FCP_FEEDBACK_CSL FCP
		INNER JOIN BAR_BAR_REF b on FCP.BAR_ID = b.Id where 
		COM_ID = @comId  and 
		FCP.Deleted = 0 and b.Deleted = 0
		Union All
		SELECT JFC_TYP_G, JFC_MSG, JFC_DAT_CREATE   ,  NULL  TERMINAL_ID, d.COM_ID  FROM JFC_FEEDBACK_CSL_COM JFC
		INNER JOIN OCS_OPE_CST_DORREVIK  d on JFC.OCS_ID = d.Id where 
		COM_ID = @comId  and d.OCS_TYP = 1 and 
		JFC.Deleted = 0 and d.Deleted = 0
		Union All
		SELECT 
		DAY_TYP_G, 
		concat('NORMEIES : ', DAY_WAZ_LAB,'/CHARGE PRIS : ', DAY_RCU_LAB,'/PRET : ', DAY_WMI_DMI_LAB),
		DAY_DAT_CREATE, 
		TERMINAL_ID ,
		e.COM_ID 
		FROM DAY_DASHBOARD_COM2 DAY
		INNER JOIN OCS_OPE_CST_DORREVIK  e on DAY.OCS_ID = e.Id where 
		COM_ID = @comId  and e.OCS_TYP = 1 and
		DAY.Deleted = 0 and e.Deleted = 0
	) F 
	LEFT JOIN LNG_LANGUAGE L ON L.LG_CODE = F.FCP_MSG and L.Deleted = 0
) D 
Union ALL
Select 
FFC_TYP_Z Typ, 
FFC_MSG Message, 
FFC_DAT_CREATE DateCreate,
TERMINAL_ID  TerId,
LANG_ID LangId
from 
(
	SELECT 
	FFC_TYP_Z, 
	FFC_MSG, 
	FFC_DAT_CREATE,
	TERMINAL_ID,
	L.Id LANG_ID
	FROM 
	(
		SELECT  FFC_TYP_Z, FFC_MSG, FFC_DAT_CREATE,TERMINAL_ID,b.COM_ID   FROM FFC_FEEDBACK_ULTRA_CSL FCP
		INNER JOIN BAR_BAR_REF b on FCP.BAR_ID = b.Id where 
		COM_ID = @comId  and 
		FCP.Deleted = 0 and b.Deleted = 0
		Union All
		SELECT JFC_TYP_Z, JFC_MSG, JFC_DAT_CREATE,TERMINAL_ID , d.COM_ID FROM JFU_FEEDBACK_ULTRA_CSL_COM JFC
		INNER JOIN OCS_OPE_CST_DORREVIK  d on JFC.OCS_ID = d.Id where 
		COM_ID = @comId  and d.OCS_TYP  = 1 and 
		JFC.Deleted = 0 and d.Deleted = 0
		Union All
		SELECT
		DAY_TYP_Z, 
		concat('NORMEIES : ', DAY_WAZ_LAB,'/CHARGE PRIS : ', DAY_RCU_LAB,'/PRET : ', DAY_WMI_DMI_LAB),
		DAY_DAT_CREATE, 
		TERMINAL_ID ,
		e.COM_ID 
		FROM DAU_DASHBOARD_ULTRA_COM2 DAY
		INNER JOIN OCS_OPE_CST_DORREVIK  e on DAY.OCS_ID = e.Id where 
		COM_ID = @comId  and e.OCS_TYP = 1 and
		DAY.Deleted = 0 and e.Deleted = 0
	) F 
	LEFT JOIN LNG_LANGUAGE L ON L.LG_CODE = F.FFC_MSG and L.Deleted = 0
) D order by DateCreate desc ";
                sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                // The single @comId parameter serves all six places where the text refers to it:
                // three sources in each half.
                ConnexionManager.PlmMain.AddParameter(sqlCommand, "comId", DbType.Int32, comId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
                return new FeedbackFbkCsl_Table(normeLinTable);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same two-half shape as GetByComIdNoFabjob, keyed by MEF_ID. Each half has two sources,
        /// bar feedback and merge-file dashboard rows, with no JFC source and no OCS_TYP filter.
        /// Dashboard rows join MEF_MERGE_FILE through their OCS_ID column. Any exception makes the
        /// method return null rather than an empty table.
        /// </summary>
        public static FeedbackFbkCsl_Table GetByMefId(int mefId)
        {
            try
            {
                DbCommand sqlCommand;
                SP_DataTable normeLinTable = null;
                string cmdTxt = "";
                // As in the comId query, the G half forces TerId to NULL, and LangId is set only
                // when the message equals a language code. The final ORDER BY sorts the combined G
                // and Z rows newest first.
                cmdTxt += @"
Select
FCP_TYP_G Typ, 
FCP_MSG Message, 
FCP_DAT_CREATE DateCreate,
TERMINAL_ID  TerId,
LANG_ID LangId
from 
(
	SELECT 
	FCP_TYP_G, 
	FCP_MSG, 
	FCP_DAT_CREATE,
	NULL  TERMINAL_ID  ,
	L.Id  LANG_ID
	FROM 
	(
		SELECT FCP_TYP_G, FCP_MSG, FCP_DAT_CREATE,  NULL  TERMINAL_ID ,b.MEF_ID   FROM FCP_FEEDBACK_CSL FCP
		INNER JOIN BAR_BAR_REF b on FCP.BAR_ID = b.Id where 
		MEF_ID = @mefId  and 
		FCP.Deleted = 0 and b.Deleted = 0
		Union All
		SELECT 
		DAY_TYP_G, 
		concat('NORMEIES : ', DAY_WAZ_LAB,'/CHARGE PRIS : ', DAY_RCU_LAB,'/PRET : ', DAY_WMI_DMI_LAB),
		DAY_DAT_CREATE, 
		TERMINAL_ID ,
		e.MEF_ID 
		FROM DAY_DASHBOARD_MEF2 DAY
		INNER JOIN MEF_MERGE_FILE  e on DAY.OCS_ID = e.Id where 
		MEF_ID = @mefId   and
		DAY.Deleted = 0 and e.Deleted = 0
	) F 
	LEFT JOIN LNG_LANGUAGE L ON L.LG_CODE = F.FCP_MSG and L.Deleted = 0
) D 
Union ALL
Select 
FFC_TYP_Z Typ, 
FFC_MSG Message, 
FFC_DAT_CREATE DateCreate,
TERMINAL_ID  TerId,
LANG_ID LangId
from 
(
	SELECT 
	FFC_TYP_Z, 
	FFC_MSG, 
	FFC_DAT_CREATE,
	TERMINAL_ID,
	L.Id LANG_ID
	FROM 
	(
		SELECT  FFC_TYP_Z, FFC_MSG, FFC_DAT_CREATE,TERMINAL_ID,b.MEF_ID   FROM FFC_FEEDBACK_ULTRA_CSL FCP
		INNER JOIN BAR_BAR_REF b on FCP.BAR_ID = b.Id where 
		MEF_ID = @mefId  and 
		FCP.Deleted = 0 and b.Deleted = 0
		Union All
		SELECT 
		DAY_TYP_Z, 
		concat('NORMEIES : ', DAY_WAZ_LAB,'/CHARGE PRIS : ', DAY_RCU_LAB,'/PRET : ', DAY_WMI_DMI_LAB),
		DAY_DAT_CREATE, 
		TERMINAL_ID ,
		e.MEF_ID 
		FROM DAU_DASHBOARD_ULTRA_MEF2 DAY
		INNER JOIN MEF_MERGE_FILE  e on DAY.OCS_ID = e.Id where 
		MEF_ID = @mefId   and
		DAY.Deleted = 0 and e.Deleted = 0
	) F 
	LEFT JOIN LNG_LANGUAGE L ON L.LG_CODE = F.FFC_MSG and L.Deleted = 0
) D order by DateCreate desc ";
                sqlCommand = ConnexionManager.PlmMain.GetCommand(cmdTxt);
                // The single @mefId parameter covers all four references in the text.
                ConnexionManager.PlmMain.AddParameter(sqlCommand, "mefId", DbType.Int32, mefId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, out normeLinTable);
                return new FeedbackFbkCsl_Table(normeLinTable);
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
