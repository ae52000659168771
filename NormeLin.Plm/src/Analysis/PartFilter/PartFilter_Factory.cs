/*
 * Builds the part filter list by querying specs joined to drawings, assemblies, pieces, suppliers,
 * materials and companies, and wraps the result in a PartFilter_Table. One overload filters by
 * company owner and optional statuses. The other filters by company, drawing, assembly and a list
 * of piece ids. Both assemble SQL text, add parameters through AddParameter, fill the table with
 * GetSPTableEtDataAdapter, keep the adapter in a static field, and return null if anything throws.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using System;
using System.Data;
using System.Data.Common;
using Core = ValvoNia;


namespace NormeLin.Plm.Analysis.PartFilter
{

    public static class PartFilter_Factory
    {
        /// <summary>
        /// Overwritten by every fill, so it holds the adapter from the most recent call.
        /// </summary>
        private static DbDataAdapter da;
        /// <summary>
        /// Returns specs whose supplier's company belongs to cpyId, optionally limited to the given
        /// statuses.
        /// </summary>
        public static PartFilter_Table GetPartFilterTable(int cpyId, ValvoNia.Base.Enums.DrawingStatus[] drawingStatus)
        {
            try
            {
                string query = "";
                // COALESCE makes a spec with no piece show its supplier's id, number and name in
                // the piece columns.
                query += "SELECT DISTINCT spe.spe_id,spe.spe_nam," + // -- Part or Spec
                "\r\n dwg.dwg_id,dwg.dwg_nam,dwg.dwg_num," +
                "\r\n ass.ass_id, ass.ass_nam,ass.ass_num," +
                "\r\n COALESCE(pce.pce_id, spe.pce_id) as pce_id," +
                "\r\n COALESCE(pce.pce_num, spls.spl_num) as pce_num,COALESCE(pce.pce_nam, spls.spl_nam) as pce_nam," +
                "\r\n  pce.pce_ppr as pce_ppr," +
                "\r\n  pce.pce_len,pce.pce_wdt," + // -- Part size
                "\r\n  usi.usi_id,usi.usi_nam,usi.usi_num," +
                "\r\n  prf.prf_id, prf.prf_nam," +
                "\r\n  gra.gra_id, gra.gra_nam," +
                "\r\n  mat.mat_id, mat.mat_nam," +
                "\r\n  spl.spl_id, spl.spl_nam,spl.spl_num," +
                "\r\n  cm.com_id,cm.com_nam";
                query += "\r\n  FROM mfg.Ref_Spe as spe";
                query += "\r\n LEFT JOIN mfg.Ref_Pce as pce ON  pce.pce_id = spe.pce_id";
                // The inner join drops specs that have no drawing; the other joins are LEFT, so
                // missing links give NULL columns.
                query += "\r\n inner join mfg.ref_dwg as dwg on dwg.dwg_id = spe.dwg_id";
                query += "\r\n LEFT JOIN mfg.ref_ass as ass on ass.ass_id = dwg.ass_id";
                query += "\r\n LEFT join mfg.Ref_Usi as usi on usi.usi_id = ass.usi_id" +
                         "\r\n LEFT JOIN mfg.Ref_Grd as grd on grd.grd_id = spe.grd_id" +
                         "\r\n LEFT JOIN mfg.Ref_Gra as gra on gra.gra_id = grd.gra_id" +
                         "\r\n LEFT JOIN mfg.Ref_Prl as prl on prl.prl_id = spe.prl_id" +
                         "\r\n LEFT JOIN mfg.Ref_Prf as prf on prf.prf_id = prl.prf_id" +
                         "\r\n LEFT JOIN mfg.Ref_Mat as mat on mat.mat_id = spe.mat_id" +
                         "\r\n LEFT JOIN mfg.ref_spl as spls on spls.spl_id = spe.spl_id" +
                         "\r\n LEFT JOIN mfg.ref_spl as spl on spl.spl_id = ass.spl_id" +
                         "\r\n LEFT JOIN mfg.ref_com as cm on cm.com_id = spls.com_id";
                // The company filter goes through spls, the spec's own supplier, not the
                // assembly's supplier spl.
                query += "\r\n WHERE";
                query += "\r\n cm.cpy_id = @CPY_ID";
                // Status values are pasted into the SQL text inside parentheses rather than bound
                // as parameters.
                if (!drawingStatus.IsNull())
                {
                    query += " AND cm.com_stt IN" + Environment.NewLine;
                    query = query + "(" + Environment.NewLine + drawingStatus.ToStringClause() + Environment.NewLine + ")" + Environment.NewLine;
                }
                
                query += " ORDER BY cm.com_nam, dwg_nam, ass_nam,  COALESCE(pce.pce_nam, spls.spl_nam)";



                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                // Only @CPY_ID is bound.
                AddParameter(cmd, "@CPY_ID", cpyId);

                SP_DataTable dt = null;
                // Returns the adapter and fills dt through the ref argument.
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new PartFilter_Table(dt);
            }
            catch
            {
                // Any failure, from building the SQL to filling the table, gives null rather than
                // an exception, so callers must check for null.
                return null;
            }
        }
        /// <summary>
        /// Always excludes terminated or deleted assembly suppliers and specs with fil_flg 1. Rows
        /// whose fil_flg is NULL also drop out, since the comparison is not true for NULL. A
        /// missing piece format reads 'veuillez definir le format'.
        /// </summary>
        public static PartFilter_Table GetPartFilterTable(int comId, int dwgId, int assId, int[] pceIds)
        {
            try
            {
                string query = "";
                query += "SELECT DISTINCT spe.spe_id,spe.spe_nam," + // -- Part or Spec
                "\r\n dwg.dwg_id,dwg.dwg_nam,dwg.dwg_num," +
                "\r\n ass.ass_id, ass.ass_nam,ass.ass_num," +
                "\r\n COALESCE(pce.pce_id, spe.pce_id) as pce_id," +
                "\r\n COALESCE(pce.pce_num, spls.spl_num) as pce_num,COALESCE(pce.pce_nam, spls.spl_nam) as pce_nam," +
                "\r\n 	CASE" +
                "\r\n      WHEN pce.pce_ppr IS NOT NULL THEN pce.pce_ppr " +
                "\r\n         ELSE 'veuillez definir le format'" +
                "\r\n    END as pce_ppr,\r\n" +
                "\r\n  pce.pce_len,pce.pce_wdt," + // -- Part size
                "\r\n  usi.usi_id,usi.usi_nam,usi.usi_num," +
                "\r\n  prf.prf_id, prf.prf_nam," +
                "\r\n  gra.gra_id, gra.gra_nam," +
                "\r\n  mat.mat_id, mat.mat_nam," +
                "\r\n  spl.spl_id, spl.spl_nam,spl.spl_num," +
                "\r\n  cm.com_id,cm.com_nam";
                query += "\r\n  from mfg.Ref_Spe as spe";
                query += "\r\n inner join mfg.ref_dwg as dwg on dwg.dwg_id = spe.dwg_id";
                query += "\r\n LEFT JOIN mfg.ref_ass as ass on ass.ass_id = dwg.ass_id";
                query += "\r\n LEFT JOIN mfg.Ref_Pce as pce ON  pce.pce_id = spe.pce_id";
                query += "\r\n LEFT JOIN mfg.Ref_Prl as prl on prl.prl_id = spe.prl_id" +
                         "\r\n LEFT join mfg.Ref_Usi as usi on usi.usi_id = ass.usi_id" +
                         "\r\n LEFT JOIN mfg.Ref_Grd as grd on grd.grd_id = spe.grd_id" +
                         "\r\n LEFT JOIN mfg.Ref_Gra as gra on gra.gra_id = grd.gra_id" +
                         "\r\n LEFT JOIN mfg.Ref_Prf as prf on prf.prf_id = prl.prf_id" +
                         "\r\n LEFT JOIN mfg.Ref_Mat as mat on mat.mat_id = spe.mat_id" +
                         "\r\n LEFT JOIN mfg.ref_spl as spls on spls.spl_id = spe.spl_id" +
                         "\r\n LEFT JOIN mfg.ref_spl as spl on spl.spl_id = ass.spl_id" +
                         "\r\n LEFT JOIN mfg.ref_com as cm on cm.com_id = spls.com_id";

                query += "\r\n where" +
                    "\r\n (spl.terminated is null or spl.terminated != '1') AND (spl.deleted is null or spl.deleted != '1')" +
                    "\r\n and spe.fil_flg != 1";
                // Ids of zero or below add no condition.
                if (comId > 0)
                {
                    query += "\r\n and cm.com_id = @COM_ID";
                }
                if (dwgId > 0)
                {
                    query += "\r\n and dwg.dwg_id = @DWG_ID";
                }
                // Both assembly and drawing: assembly plus piece list. Assembly only: the piece
                // list is ignored. No assembly: the piece list always applies. For example, dwgId
                // 4 with assId 0 filters on the drawing and @vals, while assId 8 with dwgId 0
                // filters on the assembly alone.
                if (assId > 0 && dwgId > 0)
                {
                    query += "\r\n and ass.ass_id = @ASS_ID" +
                    "\r\n and spe.pce_id in (select * from @vals)";
                }
                else if (assId > 0 )
                {
                    query += "\r\n and ass.ass_id = @ASS_ID";
                }
                else
                {
                    query += "\r\n and spe.pce_id in (select * from @vals)";
                }
                query += "\r\n ORDER BY com_nam,dwg.dwg_nam, ass_nam, COALESCE(pce.pce_nam, spls.spl_nam)";


                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                // All three ids are bound even when the SQL does not use them.
                AddParameter(cmd, "@COM_ID", comId);
                AddParameter(cmd, "@DWG_ID", dwgId);
                AddParameter(cmd, "@ASS_ID", assId);

                // The piece ids go in as one list parameter, which the SQL reads as a table
                // through "select * from @vals".
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@vals", pceIds);

                SP_DataTable dt = null;
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                // Rows become findable by spec id. Duplicate spe_id values make this assignment
                // throw, which the catch turns into null.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["spe_id"] };
                return new PartFilter_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the parameter from the command itself, so it matches the command's provider. No
        /// DbType is set, so the type comes from the value.
        /// </summary>
        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;
            cmd.Parameters.Add(param);
        }
    }
}
