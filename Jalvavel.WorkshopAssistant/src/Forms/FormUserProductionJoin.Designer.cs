using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Properties;
using Jalvavel.Forms.Base.WA;
namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormUserProductionJoin:WaFormBase
    {
        private IContainer components;

        public FormUserProductionJoin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUserProductionJoin));
            barBtnAction = new DevComponents.DotNetBar.Bar();
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            pnlTop = new DevComponents.DotNetBar.PanelEx();
            dgvPartOrAssembly = new ElnoRa.SP_DataGridView();
            dgvJobStarted = new ElnoRa.SP_DataGridView();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvPartOrAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvJobStarted)).BeginInit();
            SuspendLayout();
            // 
            // barBtnAction
            // 
            barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barBtnAction.Dock = DockStyle.Bottom;
            barBtnAction.Font = new System.Drawing.Font("Arial Narrow", 9F);
            barBtnAction.IsMaximized = false;
            barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnOk,
            btnCancel});
            barBtnAction.ItemSpacing = 15;
            barBtnAction.Location = new Point(0, 313);
            barBtnAction.Margin = new Padding(4, 5, 4, 5);
            barBtnAction.Name = "barBtnAction";
            barBtnAction.Size = new Size(880, 44);
            barBtnAction.Stretch = true;
            barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            barBtnAction.TabIndex = 11;
            barBtnAction.TabStop = false;
            barBtnAction.Text = "...";
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = ((Icon)(resources.GetObject("btnOk.Icon")));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "btnOk";
            btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = ((Icon)(resources.GetObject("btnCancel.Icon")));
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "btnCancel";
            // 
            // pnlTop
            // 
            pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTop.Style.GradientAngle = 90;
            pnlTop.CanvasColor = SystemColors.Control;
            pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlTop.Controls.Add(dgvPartOrAssembly);
            pnlTop.Controls.Add(dgvJobStarted);
            pnlTop.DisabledBackColor = Color.Empty;
            pnlTop.Dock = DockStyle.Fill;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(880, 313);
            pnlTop.Style.Alignment = StringAlignment.Center;
            pnlTop.TabIndex = 13;
            // 
            // dgvPartOrAssembly
            // 
            dgvPartOrAssembly.AllowExpandButtons = false;
            dgvPartOrAssembly.AllowUserToAddRows = false;
            dgvPartOrAssembly.AllowUserToChangeEditGrid = false;
            dgvPartOrAssembly.AllowUserToDeleteRows = false;
            dgvPartOrAssembly.AllowUserToResizeColumns = true;
            dgvPartOrAssembly.AllowUserToResizeRows = false;
            dgvPartOrAssembly.AutoGenerateColumns = false;
            dgvPartOrAssembly.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dgvPartOrAssembly.CanEditGrid = false;
            dgvPartOrAssembly.CanShowToolBar = false;
            dgvPartOrAssembly.ColumnHeadersHeight = 32;
            dgvPartOrAssembly.ColumnHeaderVisible = true;
            dgvPartOrAssembly.DataMember = "";
            dgvPartOrAssembly.DataSource = null;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvPartOrAssembly.DefaultCellStyle = dataGridViewCellStyle1;
            dgvPartOrAssembly.Dock = DockStyle.Right;
            dgvPartOrAssembly.EditGrid = false;
            dgvPartOrAssembly.EnableButtonNewInBar = false;
            dgvPartOrAssembly.EnableButtonSupprInBar = false;
            dgvPartOrAssembly.EnableWaitAnim = false;
            dgvPartOrAssembly.GridColor = Color.FromArgb(200, 200, 200);
            dgvPartOrAssembly.Location = new Point(529, 0);
            dgvPartOrAssembly.ManualConfigMode = false;
            dgvPartOrAssembly.Margin = new Padding(4, 5, 4, 5);
            dgvPartOrAssembly.MultiSelect = true;
            dgvPartOrAssembly.Name = "dgvPartOrAssembly";
            dgvPartOrAssembly.OverridedParent = null;
            dgvPartOrAssembly.RowHeadersVisible = true;
            dgvPartOrAssembly.RowHeadersWidth = 32;
            dgvPartOrAssembly.RowTemplateHeight = 32;
            dgvPartOrAssembly.SaveConfig = false;
            dgvPartOrAssembly.ShowColumnContextMenu = true;
            dgvPartOrAssembly.ShowToolBar = true;
            dgvPartOrAssembly.Size = new Size(351, 313);
            dgvPartOrAssembly.SortString = null;
            dgvPartOrAssembly.StringAlphaNumeric = true;
            dgvPartOrAssembly.SupportFiltering = false;
            dgvPartOrAssembly.SupportMove = false;
            dgvPartOrAssembly.TabIndex = 4;
            dgvPartOrAssembly.TradContext = 0;
            dgvPartOrAssembly.VirtualMode = false;
            // 
            // dgvJobStarted
            // 
            dgvJobStarted.AllowExpandButtons = false;
            dgvJobStarted.AllowUserToAddRows = false;
            dgvJobStarted.AllowUserToChangeEditGrid = false;
            dgvJobStarted.AllowUserToDeleteRows = false;
            dgvJobStarted.AllowUserToResizeColumns = true;
            dgvJobStarted.AllowUserToResizeRows = false;
            dgvJobStarted.AutoGenerateColumns = false;
            dgvJobStarted.BackgroundColor = Color.White;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dgvJobStarted.CanEditGrid = false;
            dgvJobStarted.CanShowToolBar = false;
            dgvJobStarted.ColumnHeadersHeight = 32;
            dgvJobStarted.ColumnHeaderVisible = true;
            dgvJobStarted.DataMember = "";
            dgvJobStarted.DataSource = null;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvJobStarted.DefaultCellStyle = dataGridViewCellStyle2;
            dgvJobStarted.Dock = DockStyle.Left;
            dgvJobStarted.EditGrid = false;
            dgvJobStarted.EnableButtonNewInBar = false;
            dgvJobStarted.EnableButtonSupprInBar = false;
            dgvJobStarted.EnableWaitAnim = false;
            dgvJobStarted.GridColor = Color.FromArgb(200, 200, 200);
            dgvJobStarted.Location = new Point(0, 0);
            dgvJobStarted.ManualConfigMode = false;
            dgvJobStarted.Margin = new Padding(4, 5, 4, 5);
            dgvJobStarted.MultiSelect = true;
            dgvJobStarted.Name = "dgvJobStarted";
            dgvJobStarted.OverridedParent = null;
            dgvJobStarted.RowHeadersVisible = true;
            dgvJobStarted.RowHeadersWidth = 32;
            dgvJobStarted.RowTemplateHeight = 32;
            dgvJobStarted.SaveConfig = false;
            dgvJobStarted.ShowColumnContextMenu = true;
            dgvJobStarted.ShowToolBar = true;
            dgvJobStarted.Size = new Size(521, 313);
            dgvJobStarted.SortString = null;
            dgvJobStarted.StringAlphaNumeric = true;
            dgvJobStarted.SupportFiltering = false;
            dgvJobStarted.SupportMove = false;
            dgvJobStarted.TabIndex = 3;
            dgvJobStarted.TradContext = 0;
            dgvJobStarted.VirtualMode = false;
            // 
            // FormUserProductionJoin
            // 
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(880, 357);
            Controls.Add(pnlTop);
            Controls.Add(barBtnAction);
            DoubleBuffered = true;
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            HelpId = 212;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Margin = new Padding(4, 5, 4, 5);
            MaximumSize = new Size(900, 400);
            MinimumSize = new Size(900, 400);
            Name = "FormUserProductionJoin";
            Sizable = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            TitleText = "Nomenclature";
            ((System.ComponentModel.ISupportInitialize)(barBtnAction)).EndInit();
            pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvPartOrAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvJobStarted)).EndInit();
            ResumeLayout(false);
        }
        #endregion
        public DevComponents.DotNetBar.Bar barBtnAction;
        public DevComponents.DotNetBar.ButtonItem btnOk;
        public DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        internal ElnoRa.SP_DataGridView dgvJobStarted;
        internal ElnoRa.SP_DataGridView dgvPartOrAssembly;
    }
}
