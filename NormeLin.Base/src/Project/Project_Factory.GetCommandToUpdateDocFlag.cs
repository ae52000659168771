/*
 * Builds and runs SQL over the project tables: project_design, project_elements, job_service,
 * documents and status data. GetCommandToUpdateDocFlag returns an update command, not yet
 * executed, that sets a design's prd_docFlg once all of its counted elements carry pre_docFlg;
 * GetAreProductsInProject then returns that flag as a read-only column. The other readers return
 * per-element process and step data, per-design lock and document columns, schedule rows chosen by
 * project, job, drawing or phase, and the part codes under a project prefix. The three
 * DataView/DataTable readers take a ConnectionMsSql that falls back to ConnexionManager.PlmMain
 * when null, pass id sets as integer list parameters read with SELECT * FROM @name, and fill an
 * SP_DataTable through GetSPTableEtDataAdapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Enums;
using NormeLin.Base.Tooling;
using Core = ValvoNia;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// Returns a command for the caller to execute, or null if building it failed; idList holds
        /// project_design ids, since the SQL compares them with pre_prdId.
        /// </summary>
        public static DbCommand GetCommandToUpdateDocFlag(List<int> idList)
        {
            DbCommand returnValue = null;
            var strcmd = string.Empty;

            // The derived table counts, per design, the elements whose pre_isRefImpAss is not 1
            // (totPart) and how many of those have pre_docFlg = 1 (totValPart); COUNT over a CASE
            // with ELSE NULL counts only matching rows. For example, 4 counted elements with 4
            // flagged sets prd_docFlg to 1, while 3 of 4 flagged leaves the row untouched. Designs
            // with no counted element get NULL counts, and NULL = NULL is not true, so they are
            // never updated. The flag is only ever set to 1 here, never cleared.
            strcmd += @"
UPDATE prd_prd SET prd_docFlg = 1

FROM project_design AS prd_prd
    LEFT JOIN
(SELECT
pre_prdId, 
    COUNT(pre_id) AS totPart,
    COUNT(CASE WHEN pre_docFlg = 1 THEN pre_id ELSE NULL END) AS totValPart
    FROM project_elements
    
    WHERE pre_isRefImpAss <> 1
    AND pre_prdId IN (SELECT * FROM @bradavanPrdId)

    
    GROUP BY pre_prdId)
    AS act_pre ON pre_prdId = prd_prd.prd_id
    
    WHERE totPart = totValPart 
    AND pre_prdId IN (SELECT * FROM @bradavanPrdId)";
            // Any exception while creating the command or binding the parameter, including a null
            // idList failing at ToArray, is caught so that the method returns null instead of
            // throwing.
            try
            {
                // The command text is created on ConnexionManager.Default.
                var cmd = ConnexionManager.Default.GetCommand(strcmd);

                // Binds the ids once as a table parameter; the SQL reads @bradavanPrdId twice, in
                // the derived table and in the outer WHERE.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@bradavanPrdId", idList.ToArray());

                returnValue = cmd;
            }
            catch (Exception e)
            {
                // The exception is only logged; callers must test for a null command before
                // executing it.
                Core.Base.Log.WriteLog(e);
                returnValue = null;
            }

            return returnValue;
        }

        /// <param name="idList">List of pre_id, filter select with pre_id</param>
        public static DataView GetAdditionalsInformationsForProjects(List<int> idList, ConnectionMsSql connection)
        {
            // Returns one row per project_elements row whose pre_id is in idList. Each row
            // combines the part tree weight, a flag and a step value for each of seven machining
            // types, and step aggregates taken from job_service. The SQL is assembled from string
            // fragments with enum values inlined as integers, and only the id list is passed as a
            // parameter.
            DbCommand cmd = default;
            // Creating the command, binding the parameter and filling the table all use this one
            // connection, so the fallback applies to every step.
            if (connection == null) connection = ConnexionManager.PlmMain;
            // Filled by reference in GetSPTableEtDataAdapter and then wrapped in the returned
            // DataView.
            SP_DataTable value = null;

            // Each procX column is 1 when an element tooling field holds one of the tool ids from
            // Tooling_Row.GetListForMainTooling for a machining type, and NULL otherwise. Its
            // companion column returns js_st from a chosen subquery under the same test:
            // pre_bpBendF/Threw uses js, pre_bpTapF/Sheet uses rh, pre_bpCutF/PostCutting uses mm,
            // pre_bpPaintF/Painting and pre_bpPlast/MarkingPlasticPart use fv, and
            // pre_bpClip/FunctionalAssembling and pre_bpDress/Packaging use op. Each tool list is
            // fetched twice, and must contain at least one id, because an empty list produces IN
            // (), which SQL Server rejects.
            var strcmd = new[]
            {
                @"SELECT 
",
                Tools.PartWeight.DbField("pre_partTreeWeight", false),
                @", 

CASE WHEN pre_bpBendF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Threw, true).ToArray().Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procAI,

CASE WHEN pre_bpBendF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Threw, true).ToArray().Select(tool => (int) tool)),
                @") THEN js.js_st
ELSE NULL
END AS procAI_js_st,

CASE WHEN pre_bpTapF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Sheet, true).ToArray().Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procTDA,

CASE WHEN pre_bpTapF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Sheet, true).ToArray().Select(tool => (int) tool)),
                @") THEN rh.js_st
ELSE NULL
END AS procTDA_js_rh,

CASE WHEN pre_bpCutF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.PostCutting, true).ToArray().Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procLP,

CASE WHEN pre_bpCutF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.PostCutting, true).ToArray().Select(tool => (int) tool)),
                @") THEN mm.js_st
ELSE NULL
END AS procLP_js_mm,

CASE WHEN pre_bpPaintF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Painting, true).ToArray().Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procFIN,

CASE WHEN pre_bpPaintF IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Painting, true).ToArray().Select(tool => (int) tool)),
                @") THEN fv.js_st
ELSE NULL
END AS procFIN_js_fv,

CASE WHEN pre_bpPlast IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.MarkingPlasticPart, true).ToArray().Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procPLS,

CASE WHEN pre_bpPlast IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.MarkingPlasticPart, true).ToArray().Select(tool => (int) tool)),
                @") THEN fv.js_st
ELSE NULL
END AS procPLS_js_fv,


CASE WHEN pre_bpClip IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.FunctionalAssembling, true).ToArray()
                        .Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procAF,

CASE WHEN pre_bpClip IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.FunctionalAssembling, true).ToArray()
                        .Select(tool => (int) tool)),
                @") THEN op.js_st
ELSE NULL
END AS procAF_js_op,

CASE WHEN pre_bpDress IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Packaging, true).ToArray().Select(tool => (int) tool)),
                @") THEN 1
ELSE NULL
END AS procCOND,

CASE WHEN pre_bpDress IN (",
                string.Join(",",
                    Tooling_Row.GetListForMainTooling(Usinage.Packaging, true).ToArray().Select(tool => (int) tool)),
                @") THEN op.js_st
ELSE NULL
END AS procCOND_js_op


FROM project_elements

LEFT JOIN   (SELECT js_pre, 
count(js_id)AS js_nbr, 
count(CASE WHEN js_step = " + (int) Step.TopLevel + @" THEN js_id ELSE NULL END) AS js_tl,
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
            AND js_step <> " + (int) Step.PriceCalculation + @"
			 THEN js_id ELSE NULL END) AS js_in,

SUM(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
            AND js_step <> " + (int) Step.PriceCalculation +
                @"
			THEN js_nbReal 
			
            ELSE 0 END) AS js_nbReal,
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
            AND js_step <> " + (int) Step.PriceCalculation +
                @"
			AND js_nbReal IS NULL THEN js_id ELSE NULL END) AS js_nrl,

MIN(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
            AND js_step <> " + (int) Step.PriceCalculation +
                @" THEN js_step ELSE NULL END) AS js_st,
MAX(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
            AND js_step <> " + (int) Step.PriceCalculation +
                @" THEN js_step ELSE NULL END) AS js_sx
FROM job_service
 GROUP BY js_pre
 ) AS js

 ON js_pre = pre_id

LEFT JOIN   (SELECT js_pre AS rh_pre,
			count(js_id)AS rh_nbr, 
            SUM (CASE
			WHEN js_step <> " + (int) Step.Disconnected + " AND js_step <> " + (int) Step.Open + " AND js_step <> " +
                (int) Step.Constraints + " AND js_step <> " + (int) Step.TopLevel + @" THEN js_nbReal ELSE NULL 
      END) AS js_nbReal,
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			AND js_nbReal IS NULL THEN js_id ELSE NULL END) AS js_nrl,


count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_id ELSE NULL END) AS js_in,

MIN(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_st,
MAX(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_sx
FROM job_service
 " + job_Service_RowsBase.GetJoinCostGroup(Cost.RunTime, true) + @" 
 WHERE " + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"510.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56604.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56611.%'

  GROUP BY js_pre)
 AS rh
 ON rh_pre = pre_id


LEFT JOIN

(SELECT js_pre AS mm_pre,
count(js_id)AS mm_nbr, 
            SUM (CASE
			WHEN js_step <> " + (int) Step.Disconnected + " AND js_step <> " + (int) Step.Open + " AND js_step <> " +
                (int) Step.Constraints + " AND js_step <> " + (int) Step.TopLevel + @" THEN js_nbReal ELSE NULL 
      END) AS js_nbReal,count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			AND js_nbReal IS NULL THEN js_id ELSE NULL END) AS js_nrl,
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_id ELSE NULL END) AS js_in,
			MIN(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_st,
MAX(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_sx
FROM job_service
 " + job_Service_RowsBase.GetJoinCostGroup(Cost.Machining, true) + @"
 WHERE " + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"512.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56604.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56622.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56634.%'


GROUP BY js_pre)AS mm
 ON mm_pre = pre_id

LEFT JOIN

(SELECT js_pre AS op_pre,
count(js_id)AS op_nbr,
            SUM (CASE
			WHEN js_step <> " + (int) Step.Disconnected + " AND js_step <> " + (int) Step.Open + " AND js_step <> " +
                (int) Step.Constraints + " AND js_step <> " + (int) Step.TopLevel + @" THEN js_nbReal ELSE NULL 
      END) AS js_nbReal, 
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			AND js_nbReal IS NULL THEN js_id ELSE NULL END) AS js_nrl,
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_id ELSE NULL END) AS js_in,
			MIN(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_st,
MAX(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_sx
FROM job_service
 " + job_Service_RowsBase.GetJoinCostGroup(Cost.Clipping, true) + @"
 WHERE " + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"513.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56670.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56690.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56692.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56693.%'

 GROUP BY js_pre)AS op

 ON op_pre = pre_id

LEFT JOIN


(SELECT js_pre AS fv_pre,
count(js_id) AS fv_nbr,
            SUM (CASE
			WHEN js_step <> " + (int) Step.Disconnected + " AND js_step <> " + (int) Step.Open + " AND js_step <> " +
                (int) Step.Constraints + " AND js_step <> " + (int) Step.TopLevel + @" THEN js_nbReal ELSE NULL 
      END) AS js_nbReal, 
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			AND js_nbReal IS NULL THEN js_id ELSE NULL END) AS js_nrl,
count(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_id ELSE NULL END) AS js_in,
			MIN(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_st,
MAX(CASE WHEN js_step <> " + (int) Step.Disconnected + @" 
			AND js_step <> " + (int) Step.Open + @"
			AND js_step <> " + (int) Step.Constraints + @"
			AND js_step <> " + (int) Step.TopLevel + @"
			THEN js_step ELSE NULL END) AS js_sx
FROM job_service
 " + job_Service_RowsBase.GetJoinCostGroup(Cost.Painting, true) + @"
 WHERE " + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"514.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56640.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"56660.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"5666.%' OR "
                + Core.Base.Enums.SQL.AccountancyAccount.SQLConcatFncName +
                @"(" + Core.Base.Enums.SQL.DbTables.AccountancyAccountItem.Name +
                @"." + Core.Base.Enums.SQL.DbField.AccountancyAccount +
                @", '.', ecg_number, '.') LIKE '" +
                @"566011.%'

GROUP BY js_pre)AS fv
 ON fv_pre = pre_id


WHERE pre_id IN (SELECT * FROM @id);"
            };

            // Subquery js groups all of job_service by js_pre. It counts all rows (js_nbr) and
            // TopLevel rows (js_tl), and applies the other aggregates only to steps other than
            // Disconnected, Open, Constraints, TopLevel and PriceCalculation; its js_nbReal SUM
            // uses ELSE 0. The rh, mm, op and fv subqueries exclude only the first four of those
            // steps, so PriceCalculation rows count there, and their SUM uses ELSE NULL. Each of
            // them joins the cost group text from GetJoinCostGroup and keeps rows whose account, a
            // dot, ecg_number and a dot match one of its listed prefixes. The trailing dot makes
            // account 510 with ecg 3 give '510.3.', which matches '510.%', while 5100 gives
            // '5100.3.', which does not.
            cmd = connection.GetCommand(string.Concat(strcmd));

            // Only the final WHERE uses @id; the subqueries aggregate over all of job_service and
            // are then joined by pre_id. Because every join is a LEFT JOIN, an element with no
            // job_service rows still appears, with NULL aggregates.
            connection.AddIntListParameter(cmd, "@id", idList);

            connection.GetSPTableEtDataAdapter(cmd, ref value, false);

            // The view is unsorted and unfiltered; it shows rows in the order the server returned
            // them.
            return new DataView(value);
        }

        /// <summary>
        /// Returns one row per project_design id in bradavanId. Each row carries lock, status,
        /// phase, company and work area columns. It also carries the summed dw_layoutDrawn of its
        /// drawings and the counts of DelSol and PrdInBuffer documents, with ISNULL turning a
        /// missing drawing or document into 0. The jobInCurProd columns are set only when prd_job
        /// is not one of the requested ids. For example, with ids {10, 20}, row 20 whose prd_job is
        /// 10 gets jobInCurProd_val 0, while row 10 whose prd_job is 30 gets 1, 30 and its own
        /// prd_number. A NULL prd_job makes NOT IN unknown, so that row falls to the ELSE values,
        /// NULL and 0.
        /// </summary>
        public static DataView GetAreProductsInProject(HashSet<int> bradavanId,
            ConnectionMsSql connection = null)
        {
            var query = string.Empty;
            DbCommand cmd = default;
            // All three uses below go through this connection, so the null fallback covers command
            // creation, parameter binding and the fill.
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable value = null;

            query = string.Empty;
            // The document type ids come from DocType_GetAttributes().DM_ID and are parsed with
            // Int32.Parse, so a non-numeric DM_ID throws FormatException before any SQL runs. The
            // drawing and document subqueries are limited to the same id set as the outer query,
            // which keeps each aggregate to one row per design.
            query += @"SELECT
prd_id,
prd_number,
prd_project,
prd_prefix,
prd_tLock,
prd_job,
prd_defaultPath,
prd_comId,
prd_realCost,
prd_mil,
prd_customerReference,
PlateauNuances,
statusProdNum,
phaseTypeNum,
ComNameWork,
statusProd,
phaseType,
phaseColor,
ComName,
wka_guid,
wka_pathState,
hasSap,
CASE WHEN prd_job NOT IN (SELECT * FROM @bradavanIds) THEN prd_job
    ELSE NULL END AS jobInCurProd
,CASE WHEN prd_job NOT IN (SELECT * FROM @bradavanIds) THEN 1
    ELSE 0 END AS jobInCurProd_val
    ,CASE WHEN prd_job NOT IN (SELECT * FROM @bradavanIds) THEN prd_number
    ELSE NULL END AS jobInCurProd_prdNb,
prd_partCode,
prd_compositionSheetPrint,
prd_pLock_dat,
prd_pLock_id,
ISNULL(hasDrawnLayout, 0) As hasDrawnLayout,
ISNULL(hasDelSol,0) AS hasDelSol,
ISNULL(hasPrdInBuffer,0) AS hasPrdInBuffer, 
prd_docFlg
FROM project_design

LEFT JOIN (SELECT
    dw_prdId,
SUM( dw_layoutDrawn) AS hasDrawnLayout
FROM drawing_new

WHERE dw_prdId IN (SELECT * FROM @bradavanIds)

GROUP BY dw_prdId)
AS dw_new
ON dw_prdId = prd_id

LEFT JOIN (SELECT ind_prdId,
SUM(CASE WHEN ind_docId = " +
                    Int32.Parse(DocumentType.DelSol.DocType_GetAttributes().DM_ID) +
                    @" THEN 1 ELSE 0 END) AS hasDelSol,
SUM(CASE WHEN ind_docId = " +
                    Int32.Parse(DocumentType.PrdInBuffer.DocType_GetAttributes().DM_ID) +
                    @" THEN 1 ELSE 0 END) AS hasPrdInBuffer

FROM info_document
WHERE ind_prdId IN (SELECT * FROM @bradavanIds)
GROUP BY ind_prdId)

AS bradavanDocument
ON ind_prdId = prd_id


 

LEFT JOIN status_prod ON statusProd_guid = prd_statusGuid
LEFT JOIN phase_type ON phaseType_guid = prd_phaseGuid
LEFT JOIN company ON ComID = prd_comID
LEFT JOIN Company_Work On ComID = ComIDWork


LEFT JOIN work_area ON wka_id = prd_wkaId

WHERE prd_id IN (SELECT * FROM @bradavanIds)
";
            cmd = connection.GetCommand(query);

            // One table parameter feeds all five reads of @bradavanIds in the query.
            connection.AddIntListParameter(cmd, "@bradavanIds", bradavanId);

            connection.GetSPTableEtDataAdapter(cmd, ref value, false);

            // Callers bound to the view cannot edit prd_docFlg. The column must exist under this
            // exact name, since the column indexer returns null for an unknown name and the
            // assignment would then throw.
            value.Columns["prd_docFlg"].ReadOnly = true;

            return new DataView(value);
        }

        /// <summary>
        /// Returns schedule rows from project_design matching any of four sets: prd_id in
        /// bradavanProjectId, prd_job in bradavanJobId, prd_id owning a drawing in
        /// bradavanDrawingId, or prd_phaseGuid in bradavanPhaseId. An empty set adds no rows, so
        /// four empty sets give an empty table. The INNER JOIN with company drops designs with no
        /// matching company. The LEFT JOINs to cfgij and sub_contracting can each return several
        /// rows for one design, which then appears once per match.
        /// </summary>
        public static DataTable GetAdditionalsInformationsForProjectSchedule(HashSet<int> bradavanProjectId,
            HashSet<int> bradavanDrawingId,
            HashSet<int> bradavanPhaseId, HashSet<int> bradavanJobId,
            ConnectionMsSql connection = null)
        {
            string query = default;
            DbCommand cmd = default;
            if (connection == null) connection = ConnexionManager.PlmMain;
            SP_DataTable value = null;

            // prd_issueDatePlanned falls back to prd_sttDatePlanned when no issue date exists. A
            // row with no prd_job is treated as a project, so project_id is its prd_id and job_id
            // is NULL. A row with a prd_job gets that value as job_id and NULL as project_id.
            // cfgij is keyed the same way, on prd_job when present and on prd_id otherwise.
            // inf_doc keeps a design only when its lot numbers differ or their maximum is NULL.
            // js_srv and js_prd keep only keys with at least one changed service value, so their
            // flags are either 1 or NULL after the join.
            query = @"SELECT 
            *,
            CASE WHEN prd_issueDate IS NULL THEN prd_sttDatePlanned
            ELSE prd_issueDate END AS prd_issueDatePlanned
             
,CASE WHEN prd_job IS NULL THEN prd_id ELSE NULL END AS project_id
,CASE WHEN prd_job IS NOT NULL THEN prd_job ELSE NULL END AS job_id

   FROM dbo.project_design
	INNER JOIN dbo.company ON dbo.project_design.prd_comId = dbo.company.ComID
	LEFT OUTER JOIN dbo.phase_type ON dbo.project_design.prd_phaseGuid = dbo.phase_type.phaseType_guid
    LEFT OUTER JOIN dbo.status_prod as aut_act ON aut_act.statusProd_guid = prd_statusGuid

LEFT OUTER JOIN dbo.status_prod AS Aut ON dbo.project_design.prd_statusGuid = Aut.statusProd_guid


LEFT OUTER JOIN (
    SELECT cfgij_key,
CASE WHEN cfgij_typePary = 'i' THEN 'PROJECT'
      ELSE 'JOB' END AS prj_info_type

FROM config_item_job
 
 GROUP BY cfgij_key,
CASE WHEN cfgij_typePary = 'i' THEN 'PROJECT'
      ELSE 'JOB' END
)
AS cfgij ON cfgij_key = CASE WHEN prd_job IS NULL THEN prd_id ELSE prd_job END

LEFT JOIN (SELECT 
CASE WHEN srv_key IS NULL THEN js_key ELSE srv_key END AS srv_key,
CASE WHEN SUM(CAST( srv_valueChanged AS INT)) > 0 THEN 1 ELSE 0 END AS prj_info_isValueChanged

FROM job_service
	LEFT JOIN Service ON srv_id = js_srvId
	WHERE js_warehouseId IS NOT NULL
GROUP BY js_key, srv_key
HAVING SUM(CAST( srv_valueChanged AS INT)) > 0
) AS js_srv ON prd_id = js_srv.srv_key

LEFT JOIN (SELECT COUNT(ind_docRefLotNumber) AS ind_docRefLotNumberCount, ind_prdId as ind_prdId
FROM info_document
GROUP BY ind_prdId
HAVING MAX(ind_docRefLotNumber) <> MIN(ind_docRefLotNumber) OR MAX(ind_docRefLotNumber) IS NULL
) AS inf_doc ON inf_doc.ind_prdId = prd_id

LEFT JOIN (SELECT srv_key,
CASE WHEN SUM(CAST(srv_valueChanged AS INT))  >= 1 THEN 1 ELSE 0 END AS prd_justiActive


FROM Jalvavel.Fn.dbo.Service
WHERE srv_valueChanged = 1
GROUP BY srv_key

) AS js_prd ON js_prd.srv_key = prd_id

    LEFT JOIN sub_contracting ON son_productId = prd_id AND son_isDisabled = 0

WHERE (prd_id IN (SELECT * FROM @bradavanProjectId) OR prd_job IN (SELECT * FROM @bradavanJobId)
 OR prd_id IN (SELECT dw_prdId
 FROM Jalvavel.Fn.dbo.drawing_new
 WHERE Jalvavel.Fn.dbo.drawing_new.dw_id IN (SELECT * FROM @bradavanDrawingId))
 OR prd_phaseGuid IN (SELECT * FROM @bradavanPhaseId))";

            cmd = connection.GetCommand(query);

            // Each set is bound under its own name, matching the four parameters the WHERE clause
            // reads.
            connection.AddIntListParameter(cmd, "@bradavanProjectId", bradavanProjectId);
            connection.AddIntListParameter(cmd, "@bradavanDrawingId", bradavanDrawingId);
            connection.AddIntListParameter(cmd, "@bradavanPhaseId", bradavanPhaseId);
            connection.AddIntListParameter(cmd, "@bradavanJobId", bradavanJobId);

            connection.GetSPTableEtDataAdapter(cmd, ref value, false);

            // The filled SP_DataTable is returned as a DataTable, without a view.
            return value;
        }

        /// <summary>
        /// Looks up a project id with GetProjectId for the current company and the given name. It
        /// then returns the trimmed prd_partCode of every project_design row whose prd_prefix
        /// equals that id. Duplicates are kept, and with no ORDER BY the order is whatever the
        /// server returns. A NULL part code becomes an empty string, since DBNull.ToString returns
        /// one.
        /// </summary>
        public static string[] GetPartNamForProject(string comNam)
        {
            var query = string.Empty;
            DbCommand cmd = default;
            List<string> ret = default;
            int _itm = GetProjectId(CurrentCompany.ID, comNam);

            // The id is an int, so it is concatenated into the text without quotes.
            query = @"SELECT *
FROM project_design

WHERE prd_prefix = " + _itm;

            // Unlike the readers above, this query always runs on ConnexionManager.Default, not on
            // a caller-supplied connection.
            cmd = ConnexionManager.Default.GetCommand(query);

            ret = new List<string>();
            using (var reader = ConnexionManager.Default.GetReader(cmd))
            {
                while (reader.Read())
                    ret.Add(reader["prd_partCode"].ToString().Trim());
                reader.Close();
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Builds the command with DbCommandUpdateProdProgress from the same four arguments and
        /// executes it at once. The affected-row count is discarded, and any exception reaches the
        /// caller because there is no try block here.
        /// </summary>
        public static void CalcProdProgressBar(List<int> bradavanId, NormeLin.Base.Enums.ProgressBarLevel level, bool updateCalcProd = true,
            ConnectionMsSql connection = null)
        {
            DbCommandUpdateProdProgress(bradavanId, level, updateCalcProd, connection).ExecuteNonQuery();
        }

    }
}
