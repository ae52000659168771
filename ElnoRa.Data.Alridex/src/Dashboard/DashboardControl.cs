using Jalvavel.Processes;
using NormeLin;
using NormeLin.Plm.Analysis.Dashboard;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.Analysis.Gadget;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;

namespace ElnoRa.Data.Alridex.Dashboard
{
    /// <summary>
    /// One dashboard tab of the <see cref="DashboardManagerControl"/>: a tile (a
    /// <see cref="GadgetControl"/>) for each gadget row of the dashboard, laid out two a row. It
    /// raises Completed once every tile has finished loading.
    /// </summary>
    [DesignTimeVisible(false)]
    public class DashboardControl : SpUserControl
    {
        private const int ColumnCount = 2;

        private readonly DashboardManagerControl m_DashboardManagerControl;
        private readonly Dashboard_Row m_Dashboard;
        private readonly List<GadgetControl> m_Gadgets = new List<GadgetControl>();
        private readonly List<GadgetControl> m_Loading = new List<GadgetControl>();
        private readonly TableLayoutPanel m_Layout;

        public event CompletedEventHandler Completed;

        public DashboardControl(DashboardManagerControl dashboardManagerControl, Dashboard_Row dashboardRow)
        {
            m_DashboardManagerControl = dashboardManagerControl ?? throw new ArgumentNullException(nameof(dashboardManagerControl));
            m_Dashboard = dashboardRow ?? throw new ArgumentNullException(nameof(dashboardRow));
            m_Layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = ColumnCount };
            for (int i = 0; i < ColumnCount; i++)
                m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / ColumnCount));
            Controls.Add(m_Layout);
        }

        public Dashboard_Row DashboardRow
        {
            get { return m_Dashboard; }
        }

        /// <summary>
        /// The tiles of the dashboard, in the order of their rows.
        /// </summary>
        public IList<GadgetControl> Gadgets
        {
            get { return m_Gadgets.AsReadOnly(); }
        }

        /// <summary>
        /// Builds a tile for each gadget row of the dashboard whose gadget exists, then loads them.
        /// A dashboard with no tile completes at once.
        /// </summary>
        public void LoadDashboard(int cpyId)
        {
            IDashboardData data = m_DashboardManagerControl.Data;
            var rows = data.DashBoardGadget.SelectDataRows(string.Format("DSH_ID = {0}", m_Dashboard.DSH_ID), "DGA_ID ASC");
            foreach (DataRow dataRow in rows)
            {
                DashboardGadget_Row dga = dataRow.ToSpRow<DashboardGadget_Row>();
                Gadget_Row gad = data.GadgetTable.FindPrimaryKey(dga.GAD_ID);
                if (gad == null)
                    continue;

                var gadget = new GadgetControl(cpyId, m_DashboardManagerControl, dga, gad) { Dock = DockStyle.Fill };
                gadget.Completed += Gadget_Completed;
                m_Gadgets.Add(gadget);
            }

            m_Layout.RowCount = Math.Max(1, (m_Gadgets.Count + ColumnCount - 1) / ColumnCount);
            m_Layout.RowStyles.Clear();
            for (int i = 0; i < m_Layout.RowCount; i++)
                m_Layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / m_Layout.RowCount));
            for (int i = 0; i < m_Gadgets.Count; i++)
                m_Layout.Controls.Add(m_Gadgets[i], i % ColumnCount, i / ColumnCount);

            m_Loading.Clear();
            m_Loading.AddRange(m_Gadgets);
            if (m_Loading.Count == 0)
                Completed?.Invoke(this, new CompletedEventArgs((string)null));
            foreach (GadgetControl gadget in m_Gadgets)
                gadget.LoadGadget();
        }

        /// <summary>
        /// Reloads every tile; Completed is raised again once they have all finished.
        /// </summary>
        public void UpdateGadget()
        {
            m_Loading.Clear();
            m_Loading.AddRange(m_Gadgets);
            if (m_Loading.Count == 0)
                Completed?.Invoke(this, new CompletedEventArgs((string)null));
            foreach (GadgetControl gadget in m_Gadgets)
                gadget.UpdateGadget();
        }

        public void CancelLoad()
        {
            foreach (GadgetControl gadget in m_Gadgets)
                gadget.CancelLoad();
        }

        private void Gadget_Completed(object sender, CompletedEventArgs e)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new CompletedEventHandler(Gadget_Completed), sender, e);
                return;
            }
            if (m_Loading.Remove(sender as GadgetControl) && m_Loading.Count == 0)
                Completed?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (GadgetControl gadget in m_Gadgets)
                    gadget.Completed -= Gadget_Completed;
            }
            base.Dispose(disposing);
        }
    }
}
