using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// The manual bar choice window of the automatic linear nesting (in no part), written from its manager
    /// FormSelectManualBarManager: the grid of computed bars, beside the selected bar's item tree over the grids of its
    /// parts and of the parts in progress (split, the lower panel hidden when there is nothing in progress); the manual
    /// run settings (scrap percentage, seconds, solutions, most part marks with its label), the warning picture, and the
    /// Select and Auto buttons.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormSelectManualBar : FormBase
    {
        private System.ComponentModel.IContainer components;

        internal SP_DataGridView dgvBar;
        internal DevComponents.AdvTree.AdvTree advItems;
        internal SplitContainer splCtPart;
        internal SP_DataGridView dgvPart;
        internal SP_DataGridView dgvInProgress;
        internal IntegerInput iiPourcentRiblonManual;
        internal IntegerInput iiSecondManual;
        internal IntegerInput iiMaxSolutManual;
        internal IntegerInput iiNbRepereMax;
        internal LabelX lblRepereMax;
        internal PictureBox pictWarning;
        internal Bar barButtons;
        internal ButtonItem btnSelect;
        internal ButtonItem btnAuto;
        internal FlowLayoutPanel pnlSettings;
        internal SplitContainer splMain;

        public FormSelectManualBar()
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
            this.dgvBar = new SP_DataGridView();
            this.advItems = new DevComponents.AdvTree.AdvTree();
            this.splCtPart = new SplitContainer();
            this.dgvPart = new SP_DataGridView();
            this.dgvInProgress = new SP_DataGridView();
            this.iiPourcentRiblonManual = new IntegerInput();
            this.iiSecondManual = new IntegerInput();
            this.iiMaxSolutManual = new IntegerInput();
            this.iiNbRepereMax = new IntegerInput();
            this.lblRepereMax = new LabelX();
            this.pictWarning = new PictureBox();
            this.barButtons = new Bar();
            this.btnSelect = new ButtonItem();
            this.btnAuto = new ButtonItem();
            this.pnlSettings = new FlowLayoutPanel();
            this.splMain = new SplitContainer();
            this.SuspendLayout();

            this.dgvBar.Dock = DockStyle.Fill;
            this.dgvBar.Name = "dgvBar";
            this.dgvBar.ReadOnly = true;
            this.advItems.Dock = DockStyle.Fill;
            this.advItems.Name = "advItems";
            this.dgvPart.Dock = DockStyle.Fill;
            this.dgvPart.Name = "dgvPart";
            this.dgvPart.ReadOnly = true;
            this.dgvInProgress.Dock = DockStyle.Fill;
            this.dgvInProgress.Name = "dgvInProgress";
            this.dgvInProgress.ReadOnly = true;

            this.splCtPart.Dock = DockStyle.Fill;
            this.splCtPart.Name = "splCtPart";
            this.splCtPart.Orientation = Orientation.Horizontal;
            this.splCtPart.Panel1.Controls.Add(this.dgvPart);
            this.splCtPart.Panel2.Controls.Add(this.dgvInProgress);

            this.splMain.Dock = DockStyle.Fill;
            this.splMain.Name = "splMain";
            this.splMain.Panel1.Controls.Add(this.dgvBar);
            this.splMain.Panel2.Controls.Add(this.splCtPart);
            this.splMain.Panel2.Controls.Add(this.advItems);
            this.advItems.Dock = DockStyle.Top;

            this.iiPourcentRiblonManual.Name = "iiPourcentRiblonManual";
            this.iiSecondManual.Name = "iiSecondManual";
            this.iiMaxSolutManual.Name = "iiMaxSolutManual";
            this.iiNbRepereMax.Name = "iiNbRepereMax";
            this.lblRepereMax.Name = "lblRepereMax";
            this.pictWarning.Name = "pictWarning";
            this.pictWarning.Visible = false;
            this.pnlSettings.Dock = DockStyle.Top;
            this.pnlSettings.AutoSize = true;
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Controls.AddRange(new Control[] { this.iiPourcentRiblonManual, this.iiSecondManual, this.iiMaxSolutManual, this.lblRepereMax, this.iiNbRepereMax, this.pictWarning });

            this.btnSelect.Name = "btnSelect";
            this.btnAuto.Name = "btnAuto";
            this.barButtons.Dock = DockStyle.Bottom;
            this.barButtons.Name = "barButtons";
            this.barButtons.Items.AddRange(new BaseItem[] { this.btnSelect, this.btnAuto });

            this.Controls.Add(this.splMain);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.barButtons);
            this.Name = "FormSelectManualBar";
            this.ResumeLayout(false);
        }
    }
}
