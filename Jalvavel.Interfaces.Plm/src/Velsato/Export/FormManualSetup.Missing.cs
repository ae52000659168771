using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    /// <summary>
    /// The AFPS export's manual setup screen, which FormManualSetupManager shows and no part holds for this namespace
    /// (written from the manager): the holes' list (lvDiameters, its columns added by the manager), the six punching stations
    /// in tlpSetup (rows 1 to 6 = Device1 to Device6; column 0 the station label, column 1 its M function, column 2 the tool
    /// combo box cbDiameter1..6, all filled by the manager) and OK/Cancel on the dialog's status bar.
    /// </summary>
    public class FormManualSetup : FormBaseDialog
    {
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        internal ListView lvDiameters;
        internal TableLayoutPanel tlpSetup;
        internal ValvoNia.UI.SpComboBox cbDiameter1;
        internal ValvoNia.UI.SpComboBox cbDiameter2;
        internal ValvoNia.UI.SpComboBox cbDiameter3;
        internal ValvoNia.UI.SpComboBox cbDiameter4;
        internal ValvoNia.UI.SpComboBox cbDiameter5;
        internal ValvoNia.UI.SpComboBox cbDiameter6;

        public FormManualSetup()
        {
            btnOK = new ButtonItem { Name = "btnOK", ItemAlignment = eItemAlignment.Far };
            btnCancel = new ButtonItem { Name = "btnCancel", ItemAlignment = eItemAlignment.Far };
            stateBar.Items.AddRange(new BaseItem[] { btnOK, btnCancel });

            lvDiameters = new ListView { Name = "lvDiameters", Dock = DockStyle.Left, Width = 220, View = View.Details, FullRowSelect = true };
            tlpSetup = new TableLayoutPanel { Name = "tlpSetup", Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 7 };
            var combos = new[]
            {
                cbDiameter1 = new ValvoNia.UI.SpComboBox(), cbDiameter2 = new ValvoNia.UI.SpComboBox(), cbDiameter3 = new ValvoNia.UI.SpComboBox(),
                cbDiameter4 = new ValvoNia.UI.SpComboBox(), cbDiameter5 = new ValvoNia.UI.SpComboBox(), cbDiameter6 = new ValvoNia.UI.SpComboBox()
            };
            for (int row = 1; row <= 6; row++)
            {
                tlpSetup.Controls.Add(new Label { AutoSize = true }, 0, row);
                tlpSetup.Controls.Add(new Label { AutoSize = true }, 1, row);
                combos[row - 1].Name = "cbDiameter" + row;
                combos[row - 1].DropDownStyle = ComboBoxStyle.DropDownList;
                tlpSetup.Controls.Add(combos[row - 1], 2, row);
            }
            PnlPrincipal.Controls.Add(tlpSetup);
            PnlPrincipal.Controls.Add(lvDiameters);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // the OK/Cancel texts are those of the Danobat manual setup screen's buttons in this assembly (the same hidden
            // ids of its string table, not decoded), read when the screen is shown
            btnOK.Text = ih.ffq(67976);
            btnCancel.Text = ih.ffq(67649);
            base.OnLoad(e);
        }
    }
}
