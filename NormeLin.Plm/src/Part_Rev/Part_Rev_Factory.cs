using System;

namespace NormeLin.Plm.Part_Rev
{
    /// <summary>
    /// Every query here keeps one shared adapter; Save writes a loaded table through the adapter
    /// that loaded it, and uses the shared one only for a table no load filled.
    /// </summary>
    public static class Part_Rev_Factory
    {
        private static System.Data.Common.DbDataAdapter m_AdapterPartRevision;

        public static NormeLin.Plm.Part_Rev.Part_Rev_Table GetPartRevEmpty()
        {
            NormeLin.Plm.Part_Rev.Part_Rev_Table tbl;
            // Asking for id -1 is meant to return no rows, so the result has the schema and an
            // adapter for new revisions.
            tbl = new Part_Rev_Table(ConnexionManager.PlmMain.GetSPById("SP_SELECT_PCE_MAX_FOR_ID", "PCE_ID", -1, ref m_AdapterPartRevision, ""));
            return tbl;
        }

        /// <summary>
        /// Liste des enregistrements pour une pièce
        /// </summary>
        public static NormeLin.Plm.Part_Rev.Part_Rev_Table GetPartRevForPceId(int iPceId)
        {
            NormeLin.Plm.Part_Rev.Part_Rev_Table tbl;
            tbl = new Part_Rev_Table(ConnexionManager.PlmMain.GetSPById("SP_SELECT_PCE_REVISIONS_FOR_ID", "PCE_ID", iPceId, ref m_AdapterPartRevision, ""));
            return tbl;
        }

        /// <summary>
        /// Returns only the revisions still open (no end date) whose start day is on or before now,
        /// latest start first.
        /// </summary>
        public static NormeLin.Plm.Part_Rev.Part_Rev_Table GetDebFinCamWithNowForPceId(int iPceId)
        {
            string sSql = "";
            System.Data.Common.DbCommand cmd;
            NormeLin.SP_DataTable dtTryout = null;
            // ANSI_WARNINGS is turned off before the batch runs, which changes how the server
            // handles null aggregates and truncation.
            sSql += "SET ANSI_WARNINGS OFF" + Environment.NewLine;
            sSql += "DECLARE @dtNow datetime" + Environment.NewLine;
            sSql += "SET @dtNow = getdate()" + Environment.NewLine;
            sSql += "SELECT x.* FROM " + Environment.NewLine;
            // Start dates are cut to the day, so several revisions started on the same day with
            // the same end collapse to the highest PCE_REV_ID.
            sSql += "( SELECT max(PCE_REV_ID) as PCE_REV_ID, PCE_ID, CAST(PCE_REV_DEB AS date) as PCE_REV_DEB, PCE_REV_FIN FROM dbo.PCE_REV " + Environment.NewLine;
            sSql += "WHERE PCE_ID = @PCE_ID" + Environment.NewLine;
            sSql += "GROUP BY PCE_ID, CAST(PCE_REV_DEB AS date), PCE_REV_FIN ) x" + Environment.NewLine;
            sSql += "WHERE x.PCE_REV_DEB <= @dtNow AND x.PCE_REV_FIN is null " + Environment.NewLine;
            sSql += "ORDER BY x.PCE_REV_DEB DESC" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PCE_ID", System.Data.DbType.Int32, iPceId);
            // This path does not touch m_AdapterPartRevision; a table from here saves through
            // the adapter that filled it.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtTryout);
            return new Part_Rev_Table(dtTryout);
        }

        public static void Save(NormeLin.Plm.Part_Rev.Part_Rev_Table tblPartRev)
        {
            ConnexionManager.PlmMain.SaveTable(tblPartRev.DbDataAdapter ?? m_AdapterPartRevision, tblPartRev);
        }
    }
}
