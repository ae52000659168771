/*
 * Builds a resizable dialog whose main panel holds a read-only, single-select grid filling the
 * panel, with Ok and Annuler buttons on the state bar; it creates and lays out the controls but
 * attaches no event handlers.
 */
namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using Jalvavel.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormPrjExportBrowse : FormBaseDialog
    {
        private IContainer components;
        internal SP_DataGridView dgvBrowse;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        public FormPrjExportBrowse()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid, panel and state bar share one width, and the state bar starts where the grid's
        /// height ends.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormPrjExportBrowse));
            this.dgvBrowse = new SP_DataGridView();
            this.btnCancel = new ButtonItem();
            this.btnOk = new ButtonItem();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            this.stateBar.BeginInit();
            base.pnlPrincipal.SuspendLayout();
            this.dgvBrowse.BeginInit();
            base.SuspendLayout();
            this.dgvBrowse.AllowUserToResizeColumns = true;
            this.dgvBrowse.AllowUserToResizeRows = false;
            this.dgvBrowse.AlternateRowColor = true;
            this.dgvBrowse.AutoGenerateColumns = false;
            this.dgvBrowse.BackgroundColor = Color.White;
            this.dgvBrowse.CanEditGrid = false;
            this.dgvBrowse.CanShowToolBar = true;
            this.dgvBrowse.ColumnHeaderVisible = true;
            this.dgvBrowse.AllowExpandButtons = false;
            this.dgvBrowse.AllowUserToAddRows = false;
            this.dgvBrowse.AllowUserToChangeEditGrid = false;
            this.dgvBrowse.AllowUserToDeleteRows = false;
            this.dgvBrowse.ShowColumnContextMenu = true;
            this.dgvBrowse.ShowToolBar = false;
            this.dgvBrowse.Size = new Size(0x323, 0x1bd);
            this.dgvBrowse.SortString = null;
            style.WrapMode = DataGridViewTriState.False;
            this.dgvBrowse.DefaultCellStyle = style;
            this.dgvBrowse.Dock = DockStyle.Fill;
            this.dgvBrowse.EditGrid = false;
            this.dgvBrowse.EnableButtonNewInBar = false;
            this.dgvBrowse.EnableButtonSupprInBar = false;
            this.dgvBrowse.EnableWaitAnim = false;
            this.dgvBrowse.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvBrowse.DataMember = "";
            this.dgvBrowse.DataSource = null;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = Color.Black;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = Color.Black;
            this.dgvBrowse.StringAlphaNumeric = true;
            this.dgvBrowse.SupportFiltering = true;
            this.dgvBrowse.SupportMove = false;
            this.dgvBrowse.TabIndex = 1;
            this.dgvBrowse.TradContext = 0;
            this.dgvBrowse.VirtualMode = false;
            this.dgvBrowse.Name = "dgvBrowse";
            this.dgvBrowse.OverridedParent = null;
            this.dgvBrowse.RowHeadersVisible = true;
            this.dgvBrowse.SaveConfig = true;
            this.dgvBrowse.Location = new Point(0, 0);
            this.dgvBrowse.ManualConfigMode = false;
            this.dgvBrowse.Margin = new Padding(4);
            this.dgvBrowse.MultiSelect = false;
            this.stateBar.Items.AddRange(new BaseItem[] { this.btnOk, this.btnCancel });
            this.stateBar.Location = new Point(0, 0x1bd);
            this.stateBar.Size = new Size(0x323, 0x2a);
            base.pnlPrincipal.Controls.Add(this.dgvBrowse);
            base.pnlPrincipal.Size = new Size(0x323, 0x1bd);
            base.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            base.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            base.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            base.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            base.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            base.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            base.pnlPrincipal.Style.GradientAngle = 90;
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon)manager.GetObject("btnOk.Icon");
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon)manager.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            base.StartPosition = FormStartPosition.CenterParent;
            base.ClientSize = new Size(0x323, 0x1e7);
            this.DoubleBuffered = true;
            base.Name = "FormPrjExportBrowse";
            this.Sizable = true;
            this.Text = "Parcourir les projets du fichier d'exportation";
            base.Controls.SetChildIndex(this.stateBar, 0);
            base.Controls.SetChildIndex(base.pnlPrincipal, 0);
            this.stateBar.EndInit();
            base.pnlPrincipal.ResumeLayout(false);
            this.dgvBrowse.EndInit();
            base.ResumeLayout(false);
        }
    }
}
