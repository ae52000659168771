/*
 * Shows welding view table rows in a grid docked left, with a weld symbol viewer filling the rest
 * of the main panel and one button on the base dialog's state bar.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using NormeLin.Plm.AssemblyWeld;
    using NormeLin.Plm.WeldingView;
    using Jalvavel.Forms.Base.WA;
    using Jalvavel.Forms.Plm.ProjectManager.Welding;

    public class FormAssemblyWeldingPF : WaFormBaseDialog
    {
        private IContainer components;
        internal SP_DataGridView dgvData;
        internal BindingSource bsWeldingViewTable;
        internal ButtonItem btnClose;
        internal WeldSymbolViewer weldSymbolViewer;

        public FormAssemblyWeldingPF()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds the binding source created with it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid's equal minimum and maximum sizes keep it 350 pixels wide, so the viewer fills
        /// the remaining 708 of the 1058-pixel panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FormAssemblyWeldingPF));
            DataGridViewCellStyle style = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.dgvData = new ElnoRa.SP_DataGridView();
            this.bsWeldingViewTable = new System.Windows.Forms.BindingSource(this.components);
            this.weldSymbolViewer = new Jalvavel.Forms.Plm.ProjectManager.Welding.WeldSymbolViewer();
            ((ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)this.dgvData).BeginInit();
            ((ISupportInitialize)this.bsWeldingViewTable).BeginInit();
            this.SuspendLayout();

            this.stateBar.Items.AddRange(new BaseItem[] { this.btnClose });
            this.stateBar.Location = new Point(0, 481);
            this.stateBar.Size = new Size(1058, 42);

            this.pnlPrincipal.Controls.Add(this.weldSymbolViewer);
            this.pnlPrincipal.Controls.Add(this.dgvData);
            this.pnlPrincipal.Size = new Size(1058, 481);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            this.btnClose.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnClose.Icon = (Icon)manager.GetObject(dv.ceo(41780));
            this.btnClose.ItemAlignment = eItemAlignment.Far;
            this.btnClose.Name = dv.ceo(41762);
            this.btnClose.Text = dv.ceo(41773);

            this.dgvData.AllowExpandButtons = false;
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToChangeEditGrid = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeColumns = true;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.BackgroundColor = Color.White;
            this.dgvData.CanEditGrid = false;
            this.dgvData.CanShowToolBar = false;
            this.dgvData.ColumnHeaderVisible = true;
            this.dgvData.DataMember = "";
            this.dgvData.DataSource = this.bsWeldingViewTable;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = Color.White;
            style.Font = new Font(dv.ceo(41746), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = Color.Black;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = Color.Black;
            style.WrapMode = DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = style;
            this.dgvData.Dock = DockStyle.Left;
            this.dgvData.EditGrid = false;
            this.dgvData.EnableButtonNewInBar = false;
            this.dgvData.EnableButtonSupprInBar = false;
            this.dgvData.EnableWaitAnim = false;
            this.dgvData.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvData.Location = new Point(0, 0);
            this.dgvData.ManualConfigMode = false;
            this.dgvData.Margin = new Padding(4);
            this.dgvData.MaximumSize = new Size(350, 480);
            this.dgvData.MinimumSize = new Size(350, 480);
            this.dgvData.MultiSelect = true;
            this.dgvData.Name = dv.ceo(41821);
            this.dgvData.OverridedParent = null;
            this.dgvData.RowHeadersVisible = true;
            this.dgvData.SaveConfig = false;
            this.dgvData.ShowColumnContextMenu = true;
            this.dgvData.ShowToolBar = true;
            this.dgvData.Size = new Size(350, 480);
            this.dgvData.SortString = null;
            this.dgvData.StringAlphaNumeric = true;
            this.dgvData.SupportFiltering = false;
            this.dgvData.SupportMove = false;
            this.dgvData.TabIndex = 0;
            this.dgvData.TradContext = 0;
            this.dgvData.VirtualMode = false;

            this.bsWeldingViewTable.DataSource = typeof(WeldingViewTable);

            this.weldSymbolViewer.BackColor = Color.Transparent;
            this.weldSymbolViewer.Dock = DockStyle.Fill;
            this.weldSymbolViewer.Location = new Point(350, 0);
            this.weldSymbolViewer.Name = dv.ceo(41797);
            this.weldSymbolViewer.SelectedWeldingRow = null;
            this.weldSymbolViewer.Size = new Size(708, 481);
            this.weldSymbolViewer.TabIndex = 1;

            this.ClientSize = new Size(1058, 523);
            this.DoubleBuffered = true;
            this.Icon = (Icon)manager.GetObject(dv.ceo(41737));
            this.MinimumSize = new Size(1074, 562);
            this.Name = dv.ceo(41970);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = dv.ceo(41960);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)this.dgvData).EndInit();
            ((ISupportInitialize)this.bsWeldingViewTable).EndInit();
            this.ResumeLayout(false);
        }
    }
}
