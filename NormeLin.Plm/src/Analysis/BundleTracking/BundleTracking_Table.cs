/*
 * Loads bundle-tracking rows and the projects, contracts and tooling linked to them from the PLM
 * database, wrapping each result in a typed table. BundleTracking_Table supplies the table's
 * description key and columns, and leaves saving empty. BundleTracking_Factory runs either a
 * stored procedure name or SQL text through ConnexionManager.PlmMain.GetSP with named parameters.
 * Every call passes the same static adapter by ref.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using System;
using System.Data.Common;
using Core = ValvoNia;

namespace NormeLin.Plm.Analysis.BundleTracking
{
    /// <summary>
    /// Typed table of BundleTracking_Row; the constructor taking an SP_DataTable wraps query
    /// results.
    /// </summary>
    public class BundleTracking_Table : Table<BundleTracking_Row>
    {
        public BundleTracking_Table(SP_DataTable dt) : base(dt) { }
        public BundleTracking_Table() { }

        protected override void SetDescription()
        {
            // The description key is set before the columns are built, since CreateColumn comes
            // after it.
            nomTable = "Plm.MfgLogicalData/Analysis.Bundle/BundleTracking_Table";
            CreateColumn();
        }
        /// <summary>
        /// Empty, so changes to these rows are never written back through this table.
        /// </summary>
        protected override void GoFactorySave()
        {
        }


    }
    public static class BundleTracking_Factory
    {
        /// <summary>
        /// Shared by all factory methods and passed by ref to every GetSP call, so it may be
        /// replaced by whichever call runs last.
        /// </summary>
        private static DbDataAdapter da;

        /// <summary>
        /// The four GetBy* methods differ only in the stored procedure name and its single integer
        /// parameter.
        /// </summary>
        public static BundleTracking_Table GetByCpyId(int cpyId)
        {
            string query = "mfg.[PROC_GET_DAT_JOI_FOU_FFC_BY_CPY_ID]";
            return new BundleTracking_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@CPY_ID", cpyId));
        }
        public static BundleTracking_Table GetByComId(int comId)
        {
            string query = "mfg.[PROC_GET_DAT_JOI_FOU_FFC_BY_COM_ID]";
            return new BundleTracking_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@COM_ID", comId));
        }
        public static BundleTracking_Table GetByTolId(int tolId)
        {
            string query = "mfg.[PROC_GET_DAT_JOI_FOU_FFC_BY_TOL_ID]";
            return new BundleTracking_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@TOL_ID", tolId));
        }
        public static BundleTracking_Table GetByCntId(int cntId)
        {
            string query = "mfg.[PROC_GET_DAT_JOI_FOU_FFC_BY_CNT_ID]";
            return new BundleTracking_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@CNT_ID", cntId));
        }
        /// <summary>
        /// Picks the distinct company rows (c.*) reached from the bundle history view through its
        /// drawing, filtered on one company id.
        /// </summary>
        public static NormeLin.Base.Project.Project_Table GetProjectWithBundleTracking(int cpyId)
        {
            string query = "SELECT DISTINCT c.*" +
                "\r\n FROM mfg.DAT_JOI_FOU_FFC_V_FFC_HIS fi" +
                "\r\n LEFT JOIN mfg.REF_DWG d ON d.DWG_ID = fi.DWG_ID" +
                "\r\n LEFT JOIN mfg.CMD_CPY c ON c.CPY_ID = d.CPY_ID" +
                "\r\n WHERE c.CPY_ID = @CPY_ID";
            return new NormeLin.Base.Project.Project_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@CPY_ID", cpyId));
        }
        /// <summary>
        /// Same join as GetProjectWithBundleTracking. The status values are pasted into the SQL
        /// text by ToStringClause rather than passed as parameters.
        /// </summary>
        public static NormeLin.Base.Project.Project_Table GetProjectWithBundleTrackingByProjectStatus(int cpyId, ValvoNia.Base.Enums.DrawingStatus[] projectStatus)
        {
            string query = "SELECT DISTINCT c.*" +
                "\r\n FROM mfg.DAT_JOI_FOU_FFC_V_FFC_HIS fi" +
                "\r\n LEFT JOIN mfg.REF_DWG d ON d.DWG_ID = fi.DWG_ID" +
                "\r\n LEFT JOIN mfg.CMD_CPY c ON c.CPY_ID = d.CPY_ID";

            // With statuses given, the text ends in "WHERE c.CPY_STT IN <clause>" followed by a
            // newline, so the company filter below is joined with "AND ".
            if (!projectStatus.IsNull())
            {
                query += "\r\n WHERE" + Environment.NewLine;
                query = query + "c.CPY_STT IN " + ValvoNia.Base.Extensions.EnumExtensions.ToStringClause(projectStatus) + Environment.NewLine;
            }
            // The company filter starts its own WHERE clause when no status clause was added.
            query += (projectStatus.IsNull() ? "\r\n WHERE " : "AND ") + "c.CPY_id = @CPY_ID";
            return new NormeLin.Base.Project.Project_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@CPY_ID", cpyId));
        }
        /// <summary>
        /// Builds exactly the same SQL as GetProjectWithBundleTrackingByProjectStatus and wraps the
        /// result in a Contract_Table instead.
        /// </summary>
        public static NormeLin.Base.Contract.Contract_Table GetContractWithBundleTracking(int cpyId, ValvoNia.Base.Enums.DrawingStatus[] projectStatus)
        {
            string query = "SELECT DISTINCT c.*" +
                "\r\n FROM mfg.DAT_JOI_FOU_FFC_V_FFC_HIS fi" +
                "\r\n LEFT JOIN mfg.REF_DWG d ON d.DWG_ID = fi.DWG_ID" +
                "\r\n LEFT JOIN mfg.CMD_CPY c ON c.CPY_ID = d.CPY_ID";

            if (!projectStatus.IsNull())
            {
                query += "\r\n WHERE" + Environment.NewLine;
                query = query + "c.CPY_STT IN " + ValvoNia.Base.Extensions.EnumExtensions.ToStringClause(projectStatus) + Environment.NewLine;
            }
            query += (projectStatus.IsNull() ? "\r\n WHERE " : "AND ") + "c.CPY_id = @CPY_ID";
            return new NormeLin.Base.Contract.Contract_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@CPY_ID", cpyId));
        }
        /// <summary>
        ///   Return a collection of bundleTracking from the traceabilityCode, the contractId or the toolingId
        /// </summary>
        /// <param name="traceability"></param>
        /// <param name="cntId"></param>
        /// <param name="tolId"></param>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static BundleTracking_Table GetByTraceability(string traceability, int comId, int cntId, int tolId)
        {
            // Each filter is added only when given (non-empty code, or id above zero) and joined
            // with AND. For example, an empty code, comId 5, cntId 0 and tolId 7 give "b.COM_ID =
            // @COM_ID AND b.TOL_ID = @TOL_ID". A null traceability throws on .Length.
            string whereCondition = string.Empty;
            if (traceability.Length > 0)
            { whereCondition += "\r\n b.FFC_TRA = @FFC_TRA"; }
            if (comId > 0)
            {
                if (whereCondition.Length > 0)
                    whereCondition += "\r\n AND";
                whereCondition += "\r\n b.COM_ID = @COM_ID";
            }

            if (cntId > 0)
            {
                if (whereCondition.Length > 0)
                    whereCondition += "\r\n AND";
                whereCondition += "\r\n b.CNT_ID = @CNT_ID";
            }
            if (tolId > 0)
            {
                if (whereCondition.Length > 0)
                    whereCondition += "\r\n AND";
                whereCondition += "\r\n b.TOL_ID = @TOL_ID";
            }

            // PCE_NAM falls back to the supplier name when the piece has no name. PCE_LEN and
            // PCE_WDT take the per-spec values from Ref_Prm_Pce when present, otherwise the
            // piece's own size.
            string query = "SELECT DISTINCT b.*" +
                "\r\n , o.FFC_TRA" +
                "\r\n , co.FFC_ID AS CHJ_ID" +
                "\r\n , ot.EMP_ID" +
                "\r\n , cm.COM_NAM" +
                "\r\n , dwg.DWG_NAM" +
                "\r\n , ass.ASS_NAM" +
                "\r\n , case" +
                "\r\n  when" +
                "\r\n    pce.PCE_NAM" +
                "\r\n 	is not null" +
                "\r\n    then pce.PCE_NAM" +
                "\r\n 	else" +
                "\r\n    	spl.SPL_NAM" +
                "\r\n 	end as PCE_NAM" +
                "\r\n , prf.PRF_NAM" +
                "\r\n , mat.MAT_NAM" +
                "\r\n , case" +
                "\r\n  when" +
                "\r\n    pc.PCE_LEN is not NULL then pc.PCE_LEN" +
                "\r\n    else pce.PCE_LEN" +
                "\r\n 	end as PCE_LEN" +
                "\r\n 	,case" +
                "\r\n  when" +
                "\r\n    pc.PCE_WDT is not NULL then pc.PCE_WDT" +
                "\r\n    else pce.PCE_WDT" +
                "\r\n 	end as PCE_WDT" +
                "\r\n , ws.WS_NAM" +
                "\r\n , f.FFC_DAT_FIN" +
                "\r\n , e.EMP_NAME" +
                "\r\n , b.ASS_ID" +
                "\r\n , b.COM_ID" +
                "\r\n  from dat_joi_fou_ffc_v_ffc_his b" +
                "\r\n LEFT JOIN ref_dwg as dwg on  dwg.dwg_id = b.dwg_id" +
                "\r\n LEFT JOIN  Ref_Ass  as ass on ass.ass_id = dwg.ass_id" +
                "\r\n LEFT JOIN ref_pce as pce on pce.pce_id = b.pce_id" +
                "\r\n LEFT JOIN ref_spl as spl on spl.spl_id = ass.spl_id" +
                "\r\n LEFT JOIN ref_spe as spe on spe.dwg_id =dwg.dwg_id" +
                "\r\n LEFT JOIN dat_prm_dwg_pce as dpc on dpc.dwg_id = dwg.dwg_id"+
                "\r\n LEFT JOIN ref_com as cm on cm.com_id = spl.com_id" +
                "\r\n LEFT JOIN ref_prf as prf on prf.prf_id = spe.prf_id" +
                "\r\n LEFT JOIN ref_mat as mat on mat.mat_id = spe.mat_id" +
                "\r\n LEFT JOIN ref_wrk_sta as ws on ws.ws_id = spe.ws_id" +
                "\r\n Left JOIN Ref_Prm_Pce as pc ON pc.pce_id = b.pce_id and spe.spe_id = pc.spe_id and dpc.dpc_id = pc.dpc_id";
            // With no filter at all, no WHERE is added and every row of the view is returned.
            if (!string.IsNullOrWhiteSpace(whereCondition))
                query += "\r\n where " + whereCondition;
            // Rows are sorted by drawing, assembly name and number, then piece name and size.
            query += "\r\n  ORDER BY dwg.dwg_nam,ass.ass_nam,ass.ass_num, pce.pce_nam,pce.pce_len,pce_wdt";

            // All four parameters are always sent, including those the WHERE text does not
            // reference.
            return new BundleTracking_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@FFC_TRA", traceability, "@COM_ID", comId, "@CNT_ID", cntId, "@TOL_ID", tolId));
        }
        /// <summary>
        /// Same SQL as GetProjectWithBundleTracking, with the result wrapped in a Tooling_Table.
        /// </summary>
        public static NormeLin.Base.Tooling.Tooling_Table GetToolingWithBundleTracking(int cpyId)
        {
            string query = "SELECT DISTINCT c.*" +
                "\r\n FROM mfg.DAT_JOI_FOU_FFC_V_FFC_HIS fi" +
                "\r\n LEFT JOIN mfg.REF_DWG d ON d.DWG_ID = fi.DWG_ID" +
                "\r\n LEFT JOIN mfg.CMD_CPY c ON c.CPY_ID = d.CPY_ID" +
                "\r\n WHERE c.CPY_ID = @CPY_ID";
            return new NormeLin.Base.Tooling.Tooling_Table(ConnexionManager.PlmMain.GetSP(ref da, query, "@CPY_ID", cpyId));
        }
    }
}
