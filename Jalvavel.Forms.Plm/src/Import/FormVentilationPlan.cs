/*
 * Builds a fixed-size, centred dialog in which a grid fills the area above a bottom status bar.
 * The bar holds a text item limited to 31 characters that rejects commas, Contract, Project and
 * Drawing buttons that each open a Find sub-item, and OK and Cancel buttons aligned to the far
 * side. Three database search boxes are also set up against the contract, project and drawing
 * tables.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Processes.Plm;
using ElnoRa;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Import
{    
    public class FormVentilationPlan : SpOffice2007Form
    {
        private System.ComponentModel.IContainer components;

        public FormVentilationPlan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Frees designer-held components only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The grid is added before the bar, so the bottom-docked bar is laid out first and the
        /// filling grid gets the remaining 557x369.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVentilationPlan));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.tbAffPlan = new ElnoRa.SPTextBoxItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.btnContract = new DevComponents.DotNetBar.ButtonItem();
            this.btnFindContract = new DevComponents.DotNetBar.ButtonItem();
            this.btnAff = new DevComponents.DotNetBar.ButtonItem();
            this.btnFindProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.btnFindDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dbstbProject = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbDrawing = new ElnoRa.Data.DBSearchTextBox();
            this.dgvConversion = new ElnoRa.SP_DataGridView();
            this.dbstbContract = new ElnoRa.Data.DBSearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConversion)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.barButton.IsMaximized = false;
            this.barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.btnOK,
            this.btnCancel});
            this.barButton.Location = new System.Drawing.Point(0, 369);
            this.barButton.Name = "barButton";
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barButton.Size = new System.Drawing.Size(557, 44);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barButton.TabIndex = 8;
            this.barButton.TabStop = false;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2});
            this.itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 5;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbAffPlan,
            this.itemContainer3});
            this.itemContainer2.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tbAffPlan
            // 
            this.tbAffPlan.MaxLength = 31;
            this.tbAffPlan.Name = "tbAffPlan";
            this.tbAffPlan.ForbiddenChar = new char[] {
        ','};
            this.tbAffPlan.TextBoxWidth = 200;
            this.tbAffPlan.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.BeginGroup = true;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnContract,
            this.btnAff,
            this.btnDrawing});
            this.itemContainer3.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnContract
            // 
            this.btnContract.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnContract.Icon = ((System.Drawing.Icon)(resources.GetObject("btnContract.Icon")));
            this.btnContract.Name = "btnContract";
            this.btnContract.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFindContract});
            this.btnContract.Tooltip = "Contract";
            // 
            // btnFindContract
            // 
            this.btnFindContract.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFindContract.Icon")));
            this.btnFindContract.Name = "btnFindContract";
            this.btnFindContract.Text = "Find";
            // 
            // btnAff
            // 
            this.btnAff.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAff.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAff.Icon")));
            this.btnAff.Name = "btnAff";
            this.btnAff.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFindProject});
            this.btnAff.Tooltip = "Project";
            // 
            // btnFindProject
            // 
            this.btnFindProject.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFindProject.Icon")));
            this.btnFindProject.Name = "btnFindProject";
            this.btnFindProject.Text = "Find";
            // 
            // btnDrawing
            // 
            this.btnDrawing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawing.Icon")));
            this.btnDrawing.Name = "btnDrawing";
            this.btnDrawing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFindDrawing});
            this.btnDrawing.Tooltip = "Drawing";
            // 
            // btnFindDrawing
            // 
            this.btnFindDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFindDrawing.Icon")));
            this.btnFindDrawing.Name = "btnFindDrawing";
            this.btnFindDrawing.Text = "Find";
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // dbstbProject
            // 
            this.dbstbProject.Table = "PROJECT";
            this.dbstbProject.Titre = "Project";

            this.dbstbProject.AffichageIcone = true;
            this.dbstbProject.AllowDBNull = true;
            this.dbstbProject.AllowManualBackColor = false;
            this.dbstbProject.AutoCreation = false;
            this.dbstbProject.bConfirmeCreation = true;
            this.dbstbProject.Champ = "name";
            this.dbstbProject.ChampCle = "idcsprojectrestricted";
            this.dbstbProject.ChampDefaultSort = null;
            this.dbstbProject.ForbiddenChar = null;
            this.dbstbProject.GetValRequete = false;
            this.dbstbProject.HasEmptyRow = false;
            this.dbstbProject.Location = new System.Drawing.Point(53, 129);
            this.dbstbProject.MandatoryField = false;
            this.dbstbProject.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProject.MaxLength = 32767;
            this.dbstbProject.ModeRequete = true;
            this.dbstbProject.Name = "dbstbProject";
            this.dbstbProject.ReadOnly = false;
            this.dbstbProject.Requete = null;
            this.dbstbProject.SelectionLength = 0;
            this.dbstbProject.SelectionStart = 0;
            this.dbstbProject.SelectProfileAuto = false;
            this.dbstbProject.Size = new System.Drawing.Size(200, 20);
            this.dbstbProject.TabIndex = 28;
            // 
            // dbstbDrawing
            // 
            this.dbstbDrawing.Table = "drawing";
            this.dbstbDrawing.Titre = "Drawing";
            this.dbstbDrawing.AffichageIcone = true;
            this.dbstbDrawing.AllowDBNull = true;
            this.dbstbDrawing.AllowManualBackColor = false;
            this.dbstbDrawing.AutoCreation = false;
            this.dbstbDrawing.bConfirmeCreation = true;
            this.dbstbDrawing.Champ = "num_cdc";
            this.dbstbDrawing.ChampCle = "iddrawing";
            this.dbstbDrawing.ChampDefaultSort = null;
            this.dbstbDrawing.ForbiddenChar = null;
            this.dbstbDrawing.GetValRequete = false;
            this.dbstbDrawing.HasEmptyRow = false;
            this.dbstbDrawing.Location = new System.Drawing.Point(53, 172);
            this.dbstbDrawing.MandatoryField = false;
            this.dbstbDrawing.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbDrawing.MaxLength = 32767;
            this.dbstbDrawing.ModeRequete = true;
            this.dbstbDrawing.Name = "dbstbDrawing";
            this.dbstbDrawing.ReadOnly = false;
            this.dbstbDrawing.Requete = null;
            this.dbstbDrawing.SelectionLength = 0;
            this.dbstbDrawing.SelectionStart = 0;
            this.dbstbDrawing.SelectProfileAuto = false;
            this.dbstbDrawing.Size = new System.Drawing.Size(200, 20);
            this.dbstbDrawing.TabIndex = 29;
            // 
            // dgvConversion
            // 
            this.dgvConversion.AllowExpandButtons = false;
            this.dgvConversion.AllowUserToAddRows = false;
            this.dgvConversion.AllowUserToChangeEditGrid = true;
            this.dgvConversion.AllowUserToDeleteRows = false;
            this.dgvConversion.AllowUserToResizeColumns = true;
            this.dgvConversion.AllowUserToResizeRows = false;
            this.dgvConversion.AutoGenerateColumns = false;
            this.dgvConversion.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvConversion.CanEditGrid = true;
            this.dgvConversion.CanShowToolBar = true;
            this.dgvConversion.ColumnHeaderVisible = true;
            this.dgvConversion.DataMember = "";
            this.dgvConversion.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConversion.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvConversion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConversion.EditGrid = false;
            this.dgvConversion.EnableButtonNewInBar = true;
            this.dgvConversion.EnableButtonSupprInBar = true;
            this.dgvConversion.EnableWaitAnim = false;
            this.dgvConversion.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvConversion.Location = new System.Drawing.Point(0, 0);
            this.dgvConversion.ManualConfigMode = false;
            this.dgvConversion.Margin = new System.Windows.Forms.Padding(4);
            this.dgvConversion.MultiSelect = true;
            this.dgvConversion.Name = "dgvConversion";
            this.dgvConversion.OverridedParent = null;
            this.dgvConversion.RowHeadersVisible = true;
            this.dgvConversion.SaveConfig = false;
            this.dgvConversion.ShowColumnContextMenu = true;
            this.dgvConversion.ShowToolBar = false;
            this.dgvConversion.Size = new System.Drawing.Size(557, 369);
            this.dgvConversion.SortString = null;
            this.dgvConversion.StringAlphaNumeric = true;
            this.dgvConversion.SupportFiltering = false;
            this.dgvConversion.SupportMove = false;
            this.dgvConversion.TabIndex = 7;
            this.dgvConversion.TradContext = 0;
            this.dgvConversion.VirtualMode = false;
            // 
            // dbstbContract
            // 
            this.dbstbContract.Table = "CONTRACT";
            this.dbstbContract.Titre = "Contract";
            this.dbstbContract.AffichageIcone = true;
            this.dbstbContract.AllowDBNull = true;
            this.dbstbContract.AllowManualBackColor = false;
            this.dbstbContract.AutoCreation = false;
            this.dbstbContract.bConfirmeCreation = true;
            this.dbstbContract.Champ = "designation";
            this.dbstbContract.ChampCle = "idcontract_project";
            this.dbstbContract.ChampDefaultSort = null;
            this.dbstbContract.ForbiddenChar = null;
            this.dbstbContract.GetValRequete = false;
            this.dbstbContract.HasEmptyRow = false;
            this.dbstbContract.Location = new System.Drawing.Point(53, 84);
            this.dbstbContract.MandatoryField = false;
            this.dbstbContract.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbContract.MaxLength = 32767;
            this.dbstbContract.ModeRequete = false;
            this.dbstbContract.Name = "dbstbContract";
            this.dbstbContract.ReadOnly = false;
            this.dbstbContract.Requete = null;
            this.dbstbContract.SelectionLength = 0;
            this.dbstbContract.SelectionStart = 0;
            this.dbstbContract.SelectProfileAuto = false;
            this.dbstbContract.Size = new System.Drawing.Size(200, 20);
            this.dbstbContract.TabIndex = 27;
            // 
            // FormVentilation
            // 
            this.ClientSize = new System.Drawing.Size(557, 413);
            this.Controls.Add(this.dgvConversion);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVentilation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project plan";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConversion)).EndInit();
            this.ResumeLayout(false);
        }
        internal SP_DataGridView dgvConversion;
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnDrawing;
        internal SPTextBoxItem tbAffPlan;
        internal DevComponents.DotNetBar.ButtonItem btnAff;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        internal DevComponents.DotNetBar.ButtonItem btnContract;
        internal DBSearchTextBox dbstbContract;
        internal DBSearchTextBox dbstbProject;
        internal DBSearchTextBox dbstbDrawing;
        internal DevComponents.DotNetBar.ButtonItem btnFindContract;
        internal DevComponents.DotNetBar.ButtonItem btnFindProject;
        internal DevComponents.DotNetBar.ButtonItem btnFindDrawing;
    }
}
