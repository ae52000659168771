using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using ValvoNia;
using NormeLin.Base.Feedback.LinkFabdetMonitor;

namespace NormeLin.Plm.Feedback.LinkFabdetMonitor
{
    public class LinkFabdetMonitor_Table : LinkFabdetMonitorBase_Table<LinkFabdetMonitor_Row>
    {
        public LinkFabdetMonitor_Table(SP_DataTable dt) : base(dt) { }
        public LinkFabdetMonitor_Table() : base() { }

        protected override void GoFactorySave()
        {
            LinkFabdetMonitor_Factory.Save(this);
        }
    }

    public static class LinkFabdetMonitor_Factory
    {
        #region Variables

        /// <summary>
        /// Shared adapter for the whole class: each Get call replaces it. Save uses the adapter that
        /// loaded the table, and this one only for a table that no Get call loaded.
        /// </summary>
        static DbDataAdapter m_Dad;

        #endregion

        #region Méthodes

        public static LinkFabdetMonitor_Table GetAll()
        {
            return new LinkFabdetMonitor_Table(LinkFabdetMonitorBase_Factory<LinkFabdetMonitor_Row, LinkFabdetMonitor_Table>.GetAll(ConnexionManager.PlmMain, out m_Dad));
        }

        public static LinkFabdetMonitor_Table GetByLnkId(Int32 lnkId)
        {
            return new LinkFabdetMonitor_Table(LinkFabdetMonitorBase_Factory<LinkFabdetMonitor_Row, LinkFabdetMonitor_Table>.GetByLnkId(ConnexionManager.PlmMain, lnkId, out m_Dad));
        }
        
        /// <summary>
        /// Returns the link rows attached to a MEF through LINK_FABDET_MONITOR_MEF. The MEF id is
        /// passed as a parameter, not concatenated into the SQL.
        /// </summary>
        public static LinkFabdetMonitor_Table GetByMefId(int mefId)
        {
            string str = null;
            DbCommand cmd;
            SP_DataTable dt = null;

            // une requête
            str = str + "select L.* " + Environment.NewLine;
            str = str + "from LINK_FABDET_MONITOR L " + Environment.NewLine;
            str = str + "inner join LINK_FABDET_MONITOR_MEF MEF on  MEF.LNK_ID = L.LNK_ID " + Environment.NewLine;
            str = str + "where MEF.MEF_ID = @P_INT_MEF_ID " + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(str);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_MEF_ID", mefId);

            // Replaces the shared adapter; the table keeps this adapter too, and its Save uses it.
            m_Dad = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            return new LinkFabdetMonitor_Table(dt);
        }

        /// <summary>
        /// Writes the exported and the failed quantity to the link's row for the monitor in
        /// LINK_FABDET_MONITOR. Returns false instead of throwing when the database call fails,
        /// but argument checks still throw.
        /// </summary>
        public static bool SetExportedQuantity(int lnkId, int lmmId, int lnmQty, int lnmErrorQty)
        {
            // On test les paramètres
            if (lnkId <= 0)
                throw new ArgumentOutOfRangeException("lnkId");
            if (lmmId <= 0)
                throw new ArgumentOutOfRangeException("lmmId");
            if (lnmQty < 0)
                throw new ArgumentOutOfRangeException("lnmQty");
            if (lnmErrorQty < 0)
                throw new ArgumentOutOfRangeException("lnmErrorQty");

            String strReq = null;
            // On prépare la requète
            strReq = strReq + "UPDATE LINK_FABDET_MONITOR " + Environment.NewLine;
            strReq = strReq + "SET " + Environment.NewLine;
            strReq = strReq + "LNM_QTY = @P_INT_LNM_QTY, " + Environment.NewLine;
            strReq = strReq + "LNM_ERROR_QTY = @P_INT_LNM_ERROR_QTY " + Environment.NewLine;
            strReq = strReq + "WHERE " + Environment.NewLine;
            strReq = strReq + "LNK_ID = @P_INT_LNK_ID AND LMM_ID = @P_INT_LMM_ID" + Environment.NewLine;
            DbCommand cmd;

            bool retour;
            try
            {
                cmd = ConnexionManager.PlmMain.GetCommand(strReq);
                // On Ajoute les paramètres associés à la requête
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_LNK_ID", lnkId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_LMM_ID", lmmId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_LNM_QTY", lnmQty);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_LNM_ERROR_QTY", lnmErrorQty);
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                retour = true;
            }
            catch
            {
                retour = false;
            }

            return retour;

        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("LINK_FABDET_MONITOR");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("LINK_FABDET_MONITOR");
        }

        /// <summary>
        /// Saves through the adapter that loaded the table, or the one from the most recent Get
        /// call when no Get call loaded it.
        /// </summary>
        public static void Save(LinkFabdetMonitor_Table tblLinkFabdetMonitor)
        {
            ConnexionManager.PlmMain.SaveTable(tblLinkFabdetMonitor.DbDataAdapter ?? m_Dad, tblLinkFabdetMonitor);
        }
        #endregion
    }
    public class LinkFabdetMonitor_Row : LinkFabdetMonitorBase_Row
    {
        #region Constructeur

        public LinkFabdetMonitor_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public LinkFabdetMonitor_Row(System.Data.DataTable dt) : base(dt)
        {
        }
        #endregion

    }
}
