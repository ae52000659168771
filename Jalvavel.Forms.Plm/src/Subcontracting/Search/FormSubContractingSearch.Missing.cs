using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Subcontracting.Search
{
    /// <summary>
    /// The subcontracting search window (in no part), written from its manager FormSubContractingSearchManager:
    /// a bar with the search pattern box, the assembly/part mode boxes, the result count and the Go to/Close
    /// buttons, over the results grid bound to its binding source, with the grid's context menu bar.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormSubContractingSearch : FormBase
    {
        private System.ComponentModel.IContainer components;

        internal Bar menuBar;
        internal TextBoxItem tbSearchPattern;
        internal CheckBoxItem chkAssembly;
        internal CheckBoxItem chkPart;
        internal LabelItem lblResult;
        internal ButtonItem btnGoto;
        internal ButtonItem btnClose;
        internal SP_DataGridView dgvResults;
        internal BindingSource bsResults;
        internal ContextMenuBar CmbFind;

        public FormSubContractingSearch()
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
            this.menuBar = new Bar();
            this.tbSearchPattern = new TextBoxItem();
            this.chkAssembly = new CheckBoxItem();
            this.chkPart = new CheckBoxItem();
            this.lblResult = new LabelItem();
            this.btnGoto = new ButtonItem();
            this.btnClose = new ButtonItem();
            this.dgvResults = new SP_DataGridView();
            this.bsResults = new BindingSource(this.components);
            this.CmbFind = new ContextMenuBar();
            this.SuspendLayout();

            this.tbSearchPattern.Name = "tbSearchPattern";
            // The two mode boxes act as one choice: checking one unchecks the other.
            this.chkAssembly.Name = "chkAssembly";
            this.chkAssembly.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.chkPart.Name = "chkPart";
            this.chkPart.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.lblResult.Name = "lblResult";
            this.btnGoto.Name = "btnGoto";
            this.btnClose.Name = "btnClose";
            this.menuBar.Dock = DockStyle.Top;
            this.menuBar.Name = "menuBar";
            this.menuBar.Items.AddRange(new BaseItem[] { this.tbSearchPattern, this.chkAssembly, this.chkPart, this.lblResult, this.btnGoto, this.btnClose });

            this.CmbFind.Name = "CmbFind";
            this.dgvResults.AutoGenerateColumns = false;
            this.dgvResults.DataSource = this.bsResults;
            this.dgvResults.Dock = DockStyle.Fill;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;

            this.Controls.Add(this.dgvResults);
            this.Controls.Add(this.menuBar);
            this.Controls.Add(this.CmbFind);
            this.KeyPreview = true;
            this.Name = "FormSubContractingSearch";
            this.ResumeLayout(false);
        }
    }
}
