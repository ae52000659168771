using NormeLin;
using NormeLin.Plm.Analysis.Filters;
using NormeLin.Plm.Analysis.GadgetRegroup;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Traduction = ValvoNia.Base.Traduction;
using ValvoNia.UI;

namespace ElnoRa.Data.Alridex.Dashboard
{
    /// <summary>
    /// The settings panel of a gadget tile: the grouping and the period of the gadget. It edits the
    /// tile's <see cref="GadgetSetting"/> in place; OK closes the panel and reloads the tile, Cancel
    /// only closes it.
    /// </summary>
    [DesignTimeVisible(false)]
    public class GadgetSettingControl : SpUserControl
    {
        private const int PeriodFilterKey = 7;

        private GadgetSetting m_Settings;
        private int m_CpyId = -1;

        private ComboBox cbRegroup;
        private ComboBox cbPeriod;
        private Button btOk;
        private Button btCancel;

        public GadgetSettingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the settings of the tile: its groupings (the tile's regroup rows), the selected one,
        /// and the period of its period filter, if it has one.
        /// </summary>
        public void LoadGadgetSetting(GadgetSetting settings, int cpyId)
        {
            m_Settings = settings ?? throw new ArgumentNullException(nameof(settings));
            m_CpyId = cpyId;

            cbRegroup.Items.Clear();
            cbRegroup.Items.Add(new RegroupItem(-1, string.Empty));
            cbRegroup.SelectedIndex = 0;
            GadgetControl gadget = Parent as GadgetControl;
            if (gadget?.Data != null && gadget.GadgetRow != null)
            {
                var rows = gadget.Data.GadgetRegroupTable.SelectDataRows(string.Format("GAD_ID = {0}", gadget.GadgetRow.GAD_ID), "GRE_ID ASC");
                foreach (DataRow dataRow in rows)
                {
                    GadgetRegroup_Row row = dataRow.ToSpRow<GadgetRegroup_Row>();
                    int greId = row.GRE_ID.ToInt32(-1);
                    int index = cbRegroup.Items.Add(new RegroupItem(greId, Traduction.TradWord(row.GRE_NAM.ToString())));
                    if (greId == settings.SelectedRegroupementId)
                        cbRegroup.SelectedIndex = index;
                }
            }

            cbPeriod.SelectedIndex = -1;
            if (settings.GetFilterValues(PeriodFilterKey) is GadgetPeriodFilter period)
                cbPeriod.SelectedItem = period.PeriodType;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            GadgetControl gadget = Parent as GadgetControl;
            if (m_Settings != null)
            {
                if (cbRegroup.SelectedItem is RegroupItem regroup)
                    m_Settings.SelectedRegroupementId = regroup.Id;
                if (cbPeriod.SelectedItem is GadgetPeriodType periodType && gadget?.GadgetRow != null)
                    m_Settings.AddFilterValue(PeriodFilterKey, periodType, gadget.GadgetRow.Comparison);
            }
            if (gadget != null)
            {
                gadget.SettingIsOpen = false;
                if (gadget.ChartLoaded)
                    gadget.UpdateGadget();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (Parent is GadgetControl gadget)
                gadget.SettingIsOpen = false;
        }

        private class RegroupItem
        {
            public RegroupItem(int id, string text)
            {
                Id = id;
                Text = text;
            }

            public int Id { get; }
            public string Text { get; }

            public override string ToString() => Text;
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            this.cbRegroup = new ComboBox();
            this.cbPeriod = new ComboBox();
            this.btOk = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            layout.ColumnCount = 2;
            layout.RowCount = 3;
            layout.Dock = DockStyle.Fill;
            layout.Controls.Add(new Label { Text = Traduction.TradWord("Regroupement"), AutoSize = true }, 0, 0);
            layout.Controls.Add(this.cbRegroup, 1, 0);
            layout.Controls.Add(new Label { Text = Traduction.TradWord("Période"), AutoSize = true }, 0, 1);
            layout.Controls.Add(this.cbPeriod, 1, 1);
            layout.Controls.Add(this.btOk, 0, 2);
            layout.Controls.Add(this.btCancel, 1, 2);
            this.cbRegroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRegroup.Name = "cbRegroup";
            this.cbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPeriod.Name = "cbPeriod";
            foreach (GadgetPeriodType periodType in Enum.GetValues(typeof(GadgetPeriodType)))
                this.cbPeriod.Items.Add(periodType);
            this.btOk.Name = "btOk";
            this.btOk.Text = "OK";
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btCancel.Name = "btCancel";
            this.btCancel.Text = Traduction.TradWord("Annuler");
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            this.Controls.Add(layout);
            this.Name = "GadgetSettingControl";
            this.ResumeLayout(false);
        }
    }
}
