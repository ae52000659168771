/*
 * Builds a dialog whose plate remnants grid fills a padded panel above a bottom status bar holding
 * an Ok button. The button starts hidden and disabled, and the grid has no columns or data source,
 * so both must be supplied from outside the form.
 */
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ValvoNia.Base;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormPlateRemnants : Jalvavel.Forms.Base.WA.WaFormBase
    {

        #region Init Windows

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Bar tmBar;
        internal DevComponents.DotNetBar.PanelEx pnlPrincipal;
        internal ElnoRa.SP_DataGridView dgvPlateRemnants;
        internal DevComponents.DotNetBar.ButtonItem btnOk;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public FormPlateRemnants()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Surcharge de la méthode Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, which is an explicit Dispose
            // and not a finalizer run.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialise les composants.
        /// </summary>
        private void InitializeComponent()
            {
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParts));
                this.tmBar = new DevComponents.DotNetBar.Bar();
                this.btnOk = new DevComponents.DotNetBar.ButtonItem();
                this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
                this.dgvPlateRemnants = new ElnoRa.SP_DataGridView();
                ((System.ComponentModel.ISupportInitialize)(this.tmBar)).BeginInit();
                this.pnlPrincipal.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dgvPlateRemnants)).BeginInit();
                this.SuspendLayout();
                // 
                // tmBar
                // 
                this.tmBar.AntiAlias = true;
                this.tmBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
                this.tmBar.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.tmBar.Font = new System.Drawing.Font("StatusBarFont", 9F);
                this.tmBar.IsMaximized = false;
                this.tmBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk});
                this.tmBar.Location = new System.Drawing.Point(0, 452);
                this.tmBar.Name = "tmBar";
                this.tmBar.Size = new System.Drawing.Size(936, 44);
                this.tmBar.Stretch = true;
                this.tmBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
                this.tmBar.TabIndex = 16;
                this.tmBar.TabStop = false;
                // 
                // btnOk
                // 
                this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
                this.btnOk.Enabled = false;
                this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("aN._99")));
                this.btnOk.Name = "btnOk";
                this.btnOk.Text = "Ok";
                this.btnOk.Visible = false;
                // 
                // pnlPrincipal
                // 
                this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
                this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
                this.pnlPrincipal.Controls.Add(this.dgvPlateRemnants);
                this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
                this.pnlPrincipal.Dock = DockStyle.Fill;
                this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
                this.pnlPrincipal.Name = "pnlPrincipal";
                this.pnlPrincipal.Padding = new Padding(10);
                this.pnlPrincipal.Size = new System.Drawing.Size(936, 452);
                this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
                this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                this.pnlPrincipal.Style.GradientAngle = 90;
                this.pnlPrincipal.TabIndex = 15;
                // 
                // dgvPlateRemnants
                // 
                this.dgvPlateRemnants.AllowUserToResizeRows = false;
                this.dgvPlateRemnants.AutoGenerateColumns = false;
                this.dgvPlateRemnants.BackgroundColor = Color.White;
                this.dgvPlateRemnants.CanEditGrid = false;
                this.dgvPlateRemnants.CanShowToolBar = true;
                this.dgvPlateRemnants.ColumnHeadersHeight = 26;
                this.dgvPlateRemnants.ColumnHeaderVisible = true;
                this.dgvPlateRemnants.DataMember = "";
                this.dgvPlateRemnants.DataSource = null;
                dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle.BackColor = Color.White;
                dataGridViewCellStyle.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle.ForeColor = Color.Black;
                dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle.SelectionForeColor = Color.Black;
                dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                this.dgvPlateRemnants.DefaultCellStyle = dataGridViewCellStyle;
                this.dgvPlateRemnants.Dock = System.Windows.Forms.DockStyle.Fill;
                this.dgvPlateRemnants.EditGrid = false;
                this.dgvPlateRemnants.EnableButtonNewInBar = true;
                this.dgvPlateRemnants.EnableButtonSupprInBar = true;
                this.dgvPlateRemnants.EnableWaitAnim = false;
                this.dgvPlateRemnants.GridColor = Color.FromArgb(200, 200, 200);
                this.dgvPlateRemnants.Location = new System.Drawing.Point(10, 10);
                this.dgvPlateRemnants.ManualConfigMode = false;
                this.dgvPlateRemnants.Margin = new System.Windows.Forms.Padding(4);
                this.dgvPlateRemnants.MultiSelect = true;
                this.dgvPlateRemnants.Name = "dgvPlateRemnants";
                this.dgvPlateRemnants.OverridedParent = null;
                this.dgvPlateRemnants.RowHeadersVisible = true;
                this.dgvPlateRemnants.AllowExpandButtons = false;
                this.dgvPlateRemnants.AllowUserToAddRows = false;
                this.dgvPlateRemnants.AllowUserToChangeEditGrid = true;
                this.dgvPlateRemnants.AllowUserToDeleteRows = false;
                this.dgvPlateRemnants.AllowUserToResizeColumns = true;
                this.dgvPlateRemnants.SaveConfig = true;
                this.dgvPlateRemnants.ShowColumnContextMenu = true;
                this.dgvPlateRemnants.ShowToolBar = false;
                this.dgvPlateRemnants.Size = new System.Drawing.Size(916, 432);
                this.dgvPlateRemnants.SortString = null;
                this.dgvPlateRemnants.StringAlphaNumeric = true;
                this.dgvPlateRemnants.SupportFiltering = false;
                this.dgvPlateRemnants.SupportMove = false;
                this.dgvPlateRemnants.TabIndex = 38;
                this.dgvPlateRemnants.TradContext = 0;
                this.dgvPlateRemnants.VirtualMode = false;
                // 
                // FormPlateRemnants
                // 
                this.ClientSize = new System.Drawing.Size(936, 496);
                this.Controls.Add(this.pnlPrincipal);
                this.Controls.Add(this.tmBar);
                this.DoubleBuffered = true;
                this.KeyPreview = true;
                this.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
                this.Name = "FormPlateRemnants";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "Plate Remnants";
                ((System.ComponentModel.ISupportInitialize)(this.tmBar)).EndInit();
                this.pnlPrincipal.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.dgvPlateRemnants)).EndInit();
                this.ResumeLayout(false);

            }

            #endregion
        }


}
