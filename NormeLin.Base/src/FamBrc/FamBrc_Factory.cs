/*
 * Loads and saves the FAM_BRC family-branch records through stored procedures on
 * ConnexionManager.PlmMain, and wraps each result in a FamBrc_Table. GetAll, GetById, GetByFamTyp
 * and SetAll each replace the shared m_da adapter. Save writes through whichever adapter was
 * stored last, so a table should be saved after the load that produced it and before any other
 * load.
 */
namespace NormeLin.Base.FamBrc
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Runtime.CompilerServices;

    public static class FamBrc_Factory
    {
        /// <summary>
        /// Shared by all callers and holds the adapter of the most recent load, so at any moment
        /// the factory keeps only one adapter.
        /// </summary>
        private static DbDataAdapter m_da;

        public static FamBrc_Table GetAll()
        {
            return new FamBrc_Table(ConnexionManager.PlmMain.GetSPAll("SP_T_PN_FAM_BRC", ref m_da));
        }

        public static FamBrc_Table GetById(int iIdFamBrc)
        {
            return new FamBrc_Table(ConnexionManager.PlmMain.GetSPById("SP_T_PN_FAM_BRC", "FAM_BRC_ID", iIdFamBrc, ref m_da, ""));
        }

        public static FamBrc_Table GetByFamTyp(string famTyp)
        {
            SP_DataTable dtResultat = null;
            try
            {
                string sQLReqUpdate = "";
                sQLReqUpdate = string.Concat(sQLReqUpdate, "EXEC SP_T_PN_FAM_BRC_LOAD_BY_TYP @FAM_TYP", Environment.NewLine);

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sQLReqUpdate);
                ConnexionManager.PlmMain.AddParameter(cmd, "@FAM_TYP", DbType.String, famTyp);
                m_da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtResultat);

                // Every column is made editable first; then FAM_BRC_ID alone becomes a read-only
                // auto-increment key with seed 1 and step 1, so rows added locally get generated
                // ids.
                for (int iIndexOfColumns = 0; iIndexOfColumns < dtResultat.Columns.Count; iIndexOfColumns++)
                {
                    dtResultat.Columns[iIndexOfColumns].ReadOnly = false;
                }

                dtResultat.Columns["FAM_BRC_ID"].AutoIncrement = true;
                dtResultat.Columns["FAM_BRC_ID"].AutoIncrementSeed = 1;
                dtResultat.Columns["FAM_BRC_ID"].AutoIncrementStep = 1;
                dtResultat.Columns["FAM_BRC_ID"].ReadOnly = true;
                dtResultat.TableName = "#__FAM_BRC";
                return new FamBrc_Table(dtResultat);
            }
            catch
            {
                // Any failure, including a missing FAM_BRC_ID column, returns null rather than
                // throwing, so callers must check for null.
                return null;
            }
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SP_T_RE_FAM_BRC", ref m_da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("SP_T_PN_FAM_BRC_DEL_ALL");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("SP_T_PN_FAM_BRC");
        }

        public static void Save(FamBrc_Table tblFamBrc)
        {
            ConnexionManager.PlmMain.SaveTable(m_da, tblFamBrc);
        }
    }
}
