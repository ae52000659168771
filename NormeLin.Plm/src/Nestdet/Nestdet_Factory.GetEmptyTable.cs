/*
 * Reads rows of the table named by Nestdet_T.TABLE_NAME through ConnexionManager.PlmMain and wraps
 * each result in a Nestdet_Table. GetEmptyTable, GetAll and GetById pass the table name, plus a
 * procedure name and id for GetById, to library calls that fill both the table and the adapter.
 * GetByIdWithPceName and GetByNedIdList build their own SELECT text and receive the table through
 * a ref argument.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// Every method stores the adapter state in the shared static dataAdapter field, so the class keeps
        /// one adapter at a time and concurrent calls overwrite each other's.
        /// </summary>
        public static Nestdet_Table GetEmptyTable()
        {
            return new Nestdet_Table(ConnexionManager.PlmMain.GetEmptyDataTable(Nestdet_T.TABLE_NAME, ref dataAdapter));
        }

        public static Nestdet_Table GetAll()
        {
            return new Nestdet_Table(ConnexionManager.PlmMain.GetSPAll(Nestdet_T.TABLE_NAME, ref dataAdapter));
        }

        public static Nestdet_Table GetById(int iIdNestdet)
        {
            return new Nestdet_Table(ConnexionManager.PlmMain.GetSPById(Nestdet_T.TABLE_NAME, Nestdet_T.SP_GET_BY_ID, iIdNestdet, ref dataAdapter, ""));
        }

        public static Nestdet_Table GetByIdWithPceName(int nedId)
        {
            string sql = "";

            // Starts as null and is filled through the ref argument of GetSPTableEtDataAdapter
            // below.
            SP_DataTable dt = null;

            // Each column is qualified with Param.TnestDet and placed on its own line. The first
            // column has no comma and every later one is prefixed with one.
            sql += $"SELECT" + Environment.NewLine;
            sql += (Param.TnestDet) + "." + Nestdet_T.C_COMPANY + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_FABNESTHEAD + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_FABNESTBARINPROFIL + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_FABNESTDET + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_REFBAROFSTOCK + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_NEDLGT + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_NEDLETTER + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_LIKEUSINAGE_FLAG + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_CUTCODE + Environment.NewLine;
            sql += "," + (Param.TnestDet) + "." + Nestdet_T.C_BETONING + Environment.NewLine;

            sql += "FROM " + (Param.TnestDet) + Environment.NewLine;

            // Keeps only rows whose C_ENREGOK is 0 and whose C_FABNESTHEAD equals nedId. As an
            // int, nedId is written into the text as digits, so 42 gives "= 42)".
            sql += "WHERE(" + (Param.TnestDet) + "." + Nestdet_T.C_ENREGOK + " = 0) " + Environment.NewLine;
            sql += "AND (" + (Param.TnestDet) + "." + Nestdet_T.C_FABNESTHEAD + " = " + nedId + ") " + Environment.NewLine;

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql, ref dt);
            return new Nestdet_Table(dt);
        }

        public static Nestdet_Table GetByNedIdList(System.Collections.Generic.HashSet<int> bradavanNedIds)
        {
            DbCommand cmd;

            string strSql = "";
            SP_DataTable dt = null;

            // Selects every column, unlike the fixed column list in GetByIdWithPceName.
            strSql += "SELECT " + Param.TnestDet + ".*" + Environment.NewLine;
            strSql += "FROM " + Param.TnestDet + Environment.NewLine;
            strSql += "WHERE " + Environment.NewLine;
            // Matches on C_FABNESTDET, whereas GetByIdWithPceName filters on C_FABNESTHEAD.
            strSql += Param.TnestDet + "." + Nestdet_T.C_FABNESTDET + " in @FabNestDetIds" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            // The id set is bound as one list parameter named FabNestDetIds instead of being
            // written into the SQL text.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "FabNestDetIds", bradavanNedIds);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Nestdet_Table(dt);
        }
    }
}
