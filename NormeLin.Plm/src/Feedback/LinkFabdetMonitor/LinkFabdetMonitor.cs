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
        /// Shared adapter for the whole class: each Get call replaces it, and Save uses whichever
        /// adapter was loaded last. Save a table before loading another one, or it goes through the
        /// wrong adapter.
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

            // Replaces the shared adapter, so a later Save works against this query.
            m_Dad = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            return new LinkFabdetMonitor_Table(dt);
        }

        /// <summary>
        /// Writes the exported quantity to NEST_MATRIX and the failed quantity to LINK_MATRIX in a
        /// single command batch. Returns false instead of throwing when the database call fails,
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
            strReq = strReq + "UPDATE NEST_MATRIX " + Environment.NewLine;
            strReq = strReq + "SET " + Environment.NewLine;
            strReq = strReq + "NMX_QTY = @P_INT_NMX_QTY " + Environment.NewLine;
            strReq = strReq + "WHERE " + Environment.NewLine;
            strReq = strReq + "NMX_ID = @P_INT_NMX_ID;" + Environment.NewLine;
            strReq = strReq + "UPDATE LINK_MATRIX " + Environment.NewLine;
            strReq = strReq + "SET " + Environment.NewLine;
            strReq = strReq + "LMM_SELF_FAILED_QTY = @P_INT_LMM_SELF_FAILED_QTY " + Environment.NewLine;
            strReq = strReq + "WHERE " + Environment.NewLine;
            strReq = strReq + "LMM_ID = @P_INT_LMM_ID" + Environment.NewLine;
            DbCommand cmd;

            bool retour;
            try
            {
                cmd = ConnexionManager.PlmMain.GetCommand(strReq);
                // On Ajoute les paramètres associés à la requête
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_NMX_ID", lnkId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_LMM_ID", lmmId);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_NMX_QTY", lnmQty);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@P_INT_LMM_SELF_FAILED_QTY", lnmErrorQty);
                // Both UPDATE statements run in one command, so they are sent to the database
                // together.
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
        /// Saves through the adapter from the most recent Get call, whichever table that call
        /// loaded.
        /// </summary>
        public static void Save(LinkFabdetMonitor_Table tblLinkFabdetMonitor)
        {
            ConnexionManager.PlmMain.SaveTable(m_Dad, tblLinkFabdetMonitor);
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
