/*
 * Loads, counts, clears and saves link-monitor rows, wrapping each result in a
 * LinkFabdetMonitor_Table. The detailed lookup builds its query from text fragments and binds the
 * link id as an integer parameter, while the simpler lookups pass a name and an id to the
 * connection. A single static adapter ties the lookups to Save, so the order of calls across all
 * callers decides which adapter a save uses.
 */
using ValvoNia.Base.Tools;
using System;
using System.Data.Common;

namespace NormeLin.Base.Feedback.LinkFabdetMonitor
{
    /// <summary>
    /// All lookups read from PlmMain, while the detailed query runs on Default; saving always goes
    /// through PlmMain with the adapter from whichever PlmMain lookup ran last.
    /// </summary>
    public static class LinkFabdetMonitor_Factory
    {
        /// <summary>
        /// Static and shared by every caller and thread. It is replaced through the ref argument of
        /// each PlmMain lookup and stays null until the first one runs.
        /// </summary>
        private static DbDataAdapter m_oAdapter;

        public static LinkFabdetMonitor_Table GetAll()
        {
            return new LinkFabdetMonitor_Table(ConnexionManager.PlmMain.GetSPAll(global::ed.azm(571242), ref m_oAdapter));
        }
        public static LinkFabdetMonitor_Table GetByLnkId(Int32 lnkId)
        {
            // Passes a parameter name together with lnkId, so the lookup filters on that single
            // link id.
            return new LinkFabdetMonitor_Table(ConnexionManager.PlmMain.GetSPById(global::ed.azm(571211), global::ed.azm(571231), lnkId, ref m_oAdapter));
        }
        public static LinkFabdetMonitor_Table GetByLnkIdWithFabDetDetails(Int32 lnkId)
        {
            // Fragments are joined with Environment.NewLine, so each one sits on its own line of
            // the command text.
            string sCommand = string.Empty;
            sCommand += global::ed.azm(576543) + Environment.NewLine;
            sCommand += global::ed.azm(570854) + Environment.NewLine;
            sCommand += global::ed.azm(570819) + Environment.NewLine;
            sCommand += global::ed.azm(571174) + Environment.NewLine;
            sCommand += global::ed.azm(571192) + Environment.NewLine;
            sCommand += global::ed.azm(574886) + Environment.NewLine;
            sCommand += global::ed.azm(574905) + Environment.NewLine;
            sCommand += global::ed.azm(576803) + Environment.NewLine;
            sCommand += global::ed.azm(576784) + Environment.NewLine;
            sCommand += global::ed.azm(577076) + Environment.NewLine;
            sCommand += global::ed.azm(577390) + Environment.NewLine;
            sCommand += global::ed.azm(577020) + Environment.NewLine;
            sCommand += global::ed.azm(576904) + Environment.NewLine;
            sCommand += global::ed.azm(570432) + Environment.NewLine;
            sCommand += global::ed.azm(570423) + Environment.NewLine;
            sCommand += global::ed.azm(570577) + Environment.NewLine;
            sCommand += global::ed.azm(570500) + Environment.NewLine;
            sCommand += global::ed.azm(571155) + Environment.NewLine;
            sCommand += global::ed.azm(570569) + Environment.NewLine;
            sCommand += global::ed.azm(576727) + Environment.NewLine;
            sCommand += global::ed.azm(576632) + Environment.NewLine;

            DbCommand cmd = ConnexionManager.Default.GetCommand(sCommand);
            // Binds lnkId as an integer parameter instead of pasting it into the command text.
            ConnexionManager.Default.AddIntParameter(cmd, global::ed.azm(570832), lnkId);
            // Starts as null and is filled through the ref argument.
            SP_DataTable dt = null;
            // Leaves the shared adapter untouched, so a Save that follows still works from the
            // last PlmMain lookup.
            ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new LinkFabdetMonitor_Table(dt);
        }
        public static void DeleteAll()
        {
            // Clears the whole table on PlmMain; no filter is passed.
            ConnexionManager.PlmMain.DeleteAll(global::ed.azm(576476));
        }
        public static Int32 NbEnregistrement()
        {
            // Counts rows on PlmMain, not on Default, where the detailed query runs.
            return ConnexionManager.PlmMain.GetRowCount(global::ed.azm(580804));
        }
        /// <summary>
        /// Needs one of the PlmMain Get methods above to have run first, otherwise no adapter is set.
        /// </summary>
        public static void Save(LinkFabdetMonitor_Table tblLinkFabdetMonitor)
        {
            ConnexionManager.PlmMain.SaveTable(m_oAdapter, tblLinkFabdetMonitor);
        }
    }
}
