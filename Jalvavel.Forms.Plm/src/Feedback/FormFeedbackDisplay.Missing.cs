using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// The raw feedback screen (in no part), written from its manager FormFeedbackDisplayManager, which the feedback
    /// main screen's raw-data button opens: the raw feedback grid over the consolidated feedback grid, each bound to its
    /// table through a binding source (the columns are added by RawColumns/CslColumns), and the employee
    /// consolidation button in the tools menu.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormFeedbackDisplay : FormStandard
    {
        private System.ComponentModel.IContainer components;

        internal ButtonItem btnConsolidEmployeeCsl;
        internal SplitContainer splitGrids;
        internal SP_DataGridView spdgvxFFR;
        internal SP_DataGridView spdgvxFFC;
        internal BindingSource feedbackFbkRawTableBindingSource;
        internal BindingSource feedbackFbkCslTableBindingSource;

        public FormFeedbackDisplay()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnConsolidEmployeeCsl = new ButtonItem();
            this.splitGrids = new SplitContainer();
            this.spdgvxFFR = new SP_DataGridView();
            this.spdgvxFFC = new SP_DataGridView();
            this.feedbackFbkRawTableBindingSource = new BindingSource(this.components);
            this.feedbackFbkCslTableBindingSource = new BindingSource(this.components);
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();

            this.btnConsolidEmployeeCsl.Name = "btnConsolidEmployeeCsl";
            this.btnConsolidEmployeeCsl.Text = "Consolidation employés";
            this.tsBtnTools.SubItems.AddRange(new BaseItem[] { this.btnConsolidEmployeeCsl });

            this.spdgvxFFR.AutoGenerateColumns = false;
            this.spdgvxFFR.DataSource = this.feedbackFbkRawTableBindingSource;
            this.spdgvxFFR.Dock = DockStyle.Fill;
            this.spdgvxFFR.Name = "spdgvxFFR";
            this.spdgvxFFR.ReadOnly = true;
            this.spdgvxFFC.AutoGenerateColumns = false;
            this.spdgvxFFC.DataSource = this.feedbackFbkCslTableBindingSource;
            this.spdgvxFFC.Dock = DockStyle.Fill;
            this.spdgvxFFC.Name = "spdgvxFFC";
            this.spdgvxFFC.ReadOnly = true;

            this.splitGrids.Dock = DockStyle.Fill;
            this.splitGrids.Name = "splitGrids";
            this.splitGrids.Orientation = Orientation.Horizontal;
            this.splitGrids.Panel1.Controls.Add(this.spdgvxFFR);
            this.splitGrids.Panel2.Controls.Add(this.spdgvxFFC);
            this.pnlPrincipal.Controls.Add(this.splitGrids);

            this.Name = "FormFeedbackDisplay";
            this.Text = "Données brutes";
            this.Titre = "Données brutes";
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
