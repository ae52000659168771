/*
 * Builds SQL text for assembly filter lists, runs it through ConnexionManager.PlmMain and wraps
 * the result in an AssemblyFilter_Table. The first overload starts from inventory rows and narrows
 * them by company, drawing status, drawing, COM and CNT ids. The second starts from an explicit
 * list of assembly ids. In both, each optional filter adds its clause and binds its parameter only
 * when its id is above zero, so the SQL text and the parameters must change together. Any failure
 * is swallowed and returned as a null table.
 */
using System.Data.Common;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis.AssemblyFilter
{
    public static class AssemblyFilter_Factory
    {
        /// <summary>
        /// Shared by both overloads and replaced by every call that reaches the adapter step;
        /// nothing in this class reads it back.
        /// </summary>
        private static DbDataAdapter da;

        public static AssemblyFilter_Table GetAssemblyFilterTable(int cpyId, int dwgId, int comId, int cntId, DrawingStatus[] drawingStatus)
        {
            DbCommand cmd = null;
            AssemblyFilter_Table res = null;
            SP_DataTable SP_dt = null;

            try
            {
                string sqlFormulation = "";


                sqlFormulation += "SELECT" + System.Environment.NewLine;
                sqlFormulation += "\tA.ASS_NAM, A.ASS_ID"+ System.Environment.NewLine;
                sqlFormulation += "\t, A.DWG_ID, D.DWG_NAM" + System.Environment.NewLine;
                sqlFormulation += "\t, A.COM_ID, C.COM_NAM" + System.Environment.NewLine;
                sqlFormulation += "\t, A.CPY_ID" + System.Environment.NewLine;

                // The CNT columns are selected only together with the CNT join below, because the
                // alias N does not exist otherwise.
                if (cntId > 0)
                {
                    sqlFormulation += "\t, C.CNT_ID" + System.Environment.NewLine;
                    sqlFormulation += "\t, N.CNT_NAM" + System.Environment.NewLine;
                }

                // Because the query starts from MTSK_INV, only assemblies that have inventory rows
                // are listed.
                sqlFormulation += "\tFROM MTSK_INV as I" + System.Environment.NewLine;
                sqlFormulation += "\t\tLEFT OUTER JOIN ASS as A ON A.ASS_ID = I.ASS_ID" + System.Environment.NewLine;
                sqlFormulation += "\t\tLEFT OUTER JOIN DWG as D" + System.Environment.NewLine;
                sqlFormulation += "\t\t\tON D.DWG_ID = A.DWG_ID" + System.Environment.NewLine;
                sqlFormulation += "\t\tLEFT OUTER JOIN COM as C ON C.COM_ID = A.COM_ID" + System.Environment.NewLine;

                if (cntId > 0)
                {
                    sqlFormulation += "\t\tLEFT OUTER JOIN CNT as N ON N.CNT_ID = C.CNT_ID" + System.Environment.NewLine;
                }

                sqlFormulation += "\tWHERE" + System.Environment.NewLine;

                sqlFormulation += "\t\tA.CPY_ID = @CPY_ID" + System.Environment.NewLine;
                sqlFormulation += "AND" + System.Environment.NewLine;
                sqlFormulation += "\t\tI.MTSK_SFX IN (10 , 11)" + System.Environment.NewLine;
                sqlFormulation += "AND" + System.Environment.NewLine;
                sqlFormulation += "\t\tI.ASS_ID >0" + System.Environment.NewLine;
                sqlFormulation += "AND" + System.Environment.NewLine;
                // A is left-joined, but this condition and A.CPY_ID drop inventory rows that have
                // no matching assembly, so the join behaves as an inner join.
                sqlFormulation += "\t\tA.ASS_ID IS NOT NULL" + System.Environment.NewLine;

                // Status values are written into the SQL text through ToStringClause instead of
                // being bound as parameters.
                if (!drawingStatus.IsNull())
                {
                    sqlFormulation += "AND" + System.Environment.NewLine;
                    sqlFormulation += "A.DWG_STATUS_ID in (" + drawingStatus.ToStringClause() + ")";
                }

                if (dwgId > 0)
                {
                    sqlFormulation += "AND" + System.Environment.NewLine;
                    sqlFormulation += "A.DWG_ID = @DWG_ID" + System.Environment.NewLine;
                }

                if (comId > 0)
                {
                    sqlFormulation += "AND" + System.Environment.NewLine;
                    sqlFormulation += "A.COM_ID = @COM_ID" + System.Environment.NewLine;
                }

                if (cntId > 0)
                {
                    sqlFormulation += "AND" + System.Environment.NewLine;
                    sqlFormulation += "C.CNT_ID = @CNT_ID" + System.Environment.NewLine;
                }

                // Grouping by ASS_ID and the other selected columns collapses the several inventory
                // rows one assembly can have into a single row.
                sqlFormulation += "GROUP BY A.ASS_ID, A.ASS_NAM, A.DWG_ID, D.DWG_NAM, A.COM_ID, C.COM_NAM, A.CPY_ID"
                    + (cntId > 0 ? ", C.CNT_ID, N.CNT_NAM" : "") + ";" + System.Environment.NewLine;

                // Each @ name placed in the text above needs a matching AddParameter call below,
                // under the same condition.
                cmd = ConnexionManager.PlmMain.GetCommand((sqlFormulation));

                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", cpyId);

                if (dwgId > 0)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@DWG_ID", dwgId);

                if (comId > 0)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", comId);

                if (cntId > 0)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@CNT_ID", cntId);

                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref SP_dt);
                res = new AssemblyFilter_Table(SP_dt);
            }
            catch
            {
                // Every exception, including SQL and connection errors, ends here, so callers get
                // null and must check for it.
                res = null;
            }

            return res;
        }

        public static AssemblyFilter_Table GetAssemblyFilterTable(int comId, int dwgId, int[] assIds)
        {
            DbCommand cmd = null;
            AssemblyFilter_Table res = null;
            SP_DataTable SP_dt = null;

            try
            {
                string sqlFormulation = "";


                sqlFormulation += "SELECT" + System.Environment.NewLine;
                sqlFormulation += "\tA.ASS_NAM, A.ASS_ID" + System.Environment.NewLine;
                sqlFormulation += "\t, C.COM_NAM, N.CNT_NAM" + System.Environment.NewLine;
                // With a drawing id, DWG_NAM is selected and CNT_NAM comes from the drawing's CNT.
                // Without one, CNT_NAM comes from the company's CNT and no drawing column is
                // selected.
                if (dwgId > 0)
                {
                    sqlFormulation += "\t, D.DWG_NAM" + System.Environment.NewLine;
                }
                sqlFormulation += "\tFROM ASS as A " + System.Environment.NewLine;

                sqlFormulation += "\t\tLEFT OUTER JOIN COM as C" + System.Environment.NewLine;
                sqlFormulation += "\t\t\tON C.COM_ID = A.COM_ID" + System.Environment.NewLine;
                if (dwgId > 0)
                {
                    sqlFormulation += "\t\tLEFT OUTER JOIN DWG as D" + System.Environment.NewLine;
                    sqlFormulation += "\t\t\tON D.DWG_ID = A.DWG_ID" + System.Environment.NewLine;
                    sqlFormulation += "\t\tLEFT OUTER JOIN CNT as N ON N.CNT_ID = D.CNT_ID" + System.Environment.NewLine;
                }
                else
                {
                    sqlFormulation += "\t\tLEFT OUTER JOIN CNT as N ON N.CNT_ID = C.CNT_ID" + System.Environment.NewLine;
                }

                sqlFormulation += "\tWHERE A.ASS_ID IN (" + System.Environment.NewLine;
                sqlFormulation += "\t\t\tSELECT Col1 FROM @INTLIST_TBL" + System.Environment.NewLine;
                sqlFormulation += "\t\t)" + System.Environment.NewLine;
                sqlFormulation += "\t\tAND" + System.Environment.NewLine;
                sqlFormulation += "\t\tA.ASS_ID > 0" + System.Environment.NewLine;

                if (comId > 0)
                {
                    sqlFormulation += "\t\tAND" + System.Environment.NewLine;
                    sqlFormulation += "\t\tA.COM_ID = @COM_ID" + System.Environment.NewLine;
                }

                if (dwgId > 0)
                {
                    sqlFormulation += "\t\tAND" + System.Environment.NewLine;
                    sqlFormulation += "\t\t A.DWG_ID = @DWG_ID" + System.Environment.NewLine;
                }

                sqlFormulation += "\t\tAND" + System.Environment.NewLine;
                sqlFormulation += "\tA.TIER_ASS_ID IS NULL;" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand((sqlFormulation));

                if (comId > 0)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", comId);

                if (dwgId > 0)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@DWG_ID", dwgId);


                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@INTLIST_TBL", assIds);

                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref SP_dt);
                
                // Keying the table on ASS_ID allows lookups by assembly id. DataTable rejects the
                // key if ids repeat, and that exception lands in the catch, which returns null.
                SP_dt.PrimaryKey = new[]{SP_dt.Columns[AssemblyFilter_Row.Description.FieldName_ASS_ID]};
                
                res = new AssemblyFilter_Table(SP_dt);
            }

            catch
            {
                res = null;
            }

            return res;
        }
    }
}
