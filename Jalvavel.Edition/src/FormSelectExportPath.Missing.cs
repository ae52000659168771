// The export-folder dialog, which no part holds: written from its manager (FormSelectExportPathManager), with only the
// controls the manager touches (the report grid and its binding source, the default folder, the file prefix, OK and cancel); no layout.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvavel.Edition
{
    public class FormSelectExportPath : Jalvavel.Forms.FormBaseDialog
    {
        internal ElnoRa.SP_DataGridView dgvReport;
        internal BindingSource bsListViewReportItem;
        internal ElnoRa.PathTextBox ptbDefaultPath;
        internal TextBox tbPrefix;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        public FormSelectExportPath()
        {
            bsListViewReportItem = new BindingSource();
            dgvReport = new ElnoRa.SP_DataGridView { Name = "dgvReport", AutoGenerateColumns = false, Dock = DockStyle.Fill, DataSource = bsListViewReportItem };
            ptbDefaultPath = new ElnoRa.PathTextBox { Name = "ptbDefaultPath", Dock = DockStyle.Top };
            tbPrefix = new TextBox { Name = "tbPrefix", Dock = DockStyle.Top };
            btnOk = new ButtonItem { Name = "btnOk" };
            btnCancel = new ButtonItem { Name = "btnCancel" };
            var barButtons = new Bar { Name = "barButtons", Dock = DockStyle.Bottom };
            barButtons.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            Controls.Add(dgvReport);
            Controls.Add(tbPrefix);
            Controls.Add(ptbDefaultPath);
            Controls.Add(barButtons);
            KeyPreview = true;
            Name = "FormSelectExportPath";
        }
    }
}
