/*
 * Builds a non-resizable dialog with a grid filling a panel above a bottom status bar holding an
 * Ok button. Nothing here fills the grid or handles the click; both are reachable through the
 * non-private fields.
 */
using System.Windows.Forms;
using ElnoRa.Graphics;
using System.Drawing;
using Jalvavel.Forms.Base;
using ElnoRa;
using NormeLin;
using System.Collections.Generic;
using Jalvavel.Forms.Base.WA;
namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormListPartialProductionJob : WaFormBase
    {
        #region "Constructeurs"
        public FormListPartialProductionJob()
        {
            InitializeComponent();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListPartialProductionJob));
            barBtnAction = new DevComponents.DotNetBar.Bar();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            pnlTop = new DevComponents.DotNetBar.PanelEx();
            dgvEmployee = new SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvEmployee)).BeginInit();
            SuspendLayout();
            // 
            // barBtnAction
            // 
            barBtnAction.AntiAlias = true;
            barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barBtnAction.Dock = DockStyle.Bottom;
            barBtnAction.Font = new System.Drawing.Font("DefaultDotNetBarFont", 9F);
            barBtnAction.IsMaximized = false;
            barBtnAction.ItemSpacing = 15;
            barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnOk});
            barBtnAction.Location = new System.Drawing.Point(0, 324);
            barBtnAction.Margin = new Padding(4, 5, 4, 5);
            barBtnAction.Name = "barBtnAction";
            barBtnAction.Size = new System.Drawing.Size(734, 37);
            barBtnAction.Stretch = true;
            barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            barBtnAction.TabIndex = 11;
            barBtnAction.TabStop = false;
            barBtnAction.Text = "barButton";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "Ok";
            // 
            // pnlTop
            // 
            pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            pnlTop.Controls.Add(dgvEmployee);
            pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTop.Dock = DockStyle.Fill;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(734, 324);
            pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTop.Style.GradientAngle = 90;
            pnlTop.TabIndex = 13;
            // 
            // dgvEmployee
            // 
            dgvEmployee.AllowExpandButtons = false;
            dgvEmployee.AllowUserToAddRows = false;
            dgvEmployee.AllowUserToChangeEditGrid = false;
            dgvEmployee.AllowUserToDeleteRows = false;
            dgvEmployee.AllowUserToResizeColumns = true;
            dgvEmployee.AllowUserToResizeRows = false;
            dgvEmployee.AutoGenerateColumns = false;
            dgvEmployee.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            dgvEmployee.CanEditGrid = true;
            dgvEmployee.CanShowToolBar = false;
            dgvEmployee.ColumnHeadersHeight = 32;
            dgvEmployee.ColumnHeaderVisible = true;
            dgvEmployee.DataMember = "";
            dgvEmployee.DataSource = null;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvEmployee.DefaultCellStyle = dataGridViewCellStyle2;
            dgvEmployee.Dock = DockStyle.Fill;
            dgvEmployee.EditGrid = true;
            dgvEmployee.EnableButtonNewInBar = false;
            dgvEmployee.EnableButtonSupprInBar = false;
            dgvEmployee.EnableWaitAnim = false;
            dgvEmployee.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            dgvEmployee.Location = new System.Drawing.Point(0, 0);
            dgvEmployee.Margin = new Padding(4, 5, 4, 5);
            dgvEmployee.MultiSelect = true;
            dgvEmployee.Name = "dgvEmployee";
            dgvEmployee.RowHeadersVisible = true;
            dgvEmployee.RowHeadersWidth = 32;
            dgvEmployee.RowTemplateHeight = 32;
            dgvEmployee.SaveConfig = false;
            dgvEmployee.ShowColumnContextMenu = true;
            dgvEmployee.ShowToolBar = false;
            dgvEmployee.Size = new System.Drawing.Size(734, 324);
            dgvEmployee.SortString = null;
            dgvEmployee.StringAlphaNumeric = true;
            dgvEmployee.SupportFiltering = false;
            dgvEmployee.TabIndex = 3;
            dgvEmployee.VirtualMode = false;
            // 
            // FormListPartialProductionJob
            // 
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(734, 361);
            Controls.Add(pnlTop);
            Controls.Add(barBtnAction);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            HelpId = 214;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Margin = new Padding(4, 5, 4, 5);
            MinimumSize = new System.Drawing.Size(750, 400);
            Name = "FormListPartialProductionJob";
            Sizable = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            TitleText = "Liste des op\x00E9rations non termin\x00E9es";
            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).EndInit();
            pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvEmployee)).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        internal SP_DataGridView dgvEmployee;
        public DevComponents.DotNetBar.ButtonItem btnOk;
        public DevComponents.DotNetBar.Bar barBtnAction;
    }
}
