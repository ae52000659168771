/*
 * Lays out a fixed-size dialog: a priorities grid fills a padded panel above a bar holding OK and
 * Cancel, plus a background worker with cancellation off. Disposal releases the worker first.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using NormeLin.Plm;
using Jalvavel.Edition;

namespace Jalvavel.Forms.Plm
{
    public class FormEditPriorities : FormBase
    {
        private IContainer components;
        private Bar barBottom;
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        private PanelEx panelClient;
        internal ElnoRa.SP_DataGridView dgvPriorities;
        internal ValvoNia.UI.SpBackgroundWorker bgwUpdate;

        public FormEditPriorities()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true. Nulling the field makes a repeated call skip
            // it.
            if (bgwUpdate != null)
            {
                bgwUpdate.Dispose();
                bgwUpdate = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The container is created before the worker because the worker is handed that container
        /// when it is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FormEditPriorities));
            this.dgvPriorities = new ElnoRa.SP_DataGridView();
            this.components = new Container();
            this.bgwUpdate = new ValvoNia.UI.SpBackgroundWorker(this.components);
            this.barBottom = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelClient = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).BeginInit();
            this.panelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorities)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPriorities
            // 
            this.dgvPriorities.AllowExpandButtons = false;
            this.dgvPriorities.AllowUserToAddRows = false;
            this.dgvPriorities.AllowUserToChangeEditGrid = true;
            this.dgvPriorities.AllowUserToDeleteRows = false;
            this.dgvPriorities.AllowUserToResizeColumns = true;
            this.dgvPriorities.AllowUserToResizeRows = false;
            this.dgvPriorities.AutoGenerateColumns = false;
            this.dgvPriorities.BackgroundColor = System.Drawing.Color.White;
            this.dgvPriorities.CanEditGrid = true;
            this.dgvPriorities.CanShowToolBar = true;
            this.dgvPriorities.ColumnHeaderVisible = true;
            style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = System.Drawing.SystemColors.Window;
            style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            style.ForeColor = System.Drawing.SystemColors.ControlText;
            style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            style.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPriorities.DefaultCellStyle = style;
            this.dgvPriorities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPriorities.EditGrid = false;
            this.dgvPriorities.EnableButtonNewInBar = true;
            this.dgvPriorities.EnableButtonSupprInBar = true;
            this.dgvPriorities.EnableWaitAnim = false;
            this.dgvPriorities.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvPriorities.Location = new System.Drawing.Point(3, 3);
            this.dgvPriorities.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPriorities.MultiSelect = false;
            this.dgvPriorities.Name = "dgvPriorities";
            this.dgvPriorities.RowHeadersVisible = true;
            this.dgvPriorities.SaveConfig = false;
            this.dgvPriorities.ShowColumnContextMenu = true;
            this.dgvPriorities.ShowToolBar = true;
            this.dgvPriorities.Size = new System.Drawing.Size(774, 472);
            this.dgvPriorities.SortString = null;
            this.dgvPriorities.SupportFiltering = false;
            this.dgvPriorities.TabIndex = 0;
            this.dgvPriorities.VirtualMode = false;
            this.dgvPriorities.DataSource = null;
            this.dgvPriorities.DataMember = "";
            // 
            // bgwUpdate
            // 
            this.bgwUpdate.WorkerSupportsCancellation = false;
            // 
            // barBottom
            // 
            this.barBottom.AntiAlias = true;
            this.barBottom.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.barBottom.IsMaximized = false;
            this.barBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.barBottom.Location = new System.Drawing.Point(0, 478);
            this.barBottom.Name = "barBottom";
            this.barBottom.RoundCorners = false;
            this.barBottom.Size = new System.Drawing.Size(780, 42);
            this.barBottom.Stretch = true;
            this.barBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barBottom.TabIndex = 12;
            this.barBottom.TabStop = false;
            this.barBottom.Text = "barBottom";
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(manager.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(manager.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // panelClient
            // 
            this.panelClient.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelClient.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelClient.Controls.Add(this.dgvPriorities);
            this.panelClient.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 0);
            this.panelClient.Margin = new System.Windows.Forms.Padding(0);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(3);
            this.panelClient.Size = new System.Drawing.Size(780, 478);
            this.panelClient.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelClient.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelClient.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelClient.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelClient.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelClient.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelClient.Style.GradientAngle = 90;
            this.panelClient.TabIndex = 13;
            // 
            // FormEditPriorities
            // 
            this.ClientSize = new System.Drawing.Size(780, 520);
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.barBottom);
            this.DoubleBuffered = true;
            this.HelpId = 100;
            this.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormEditPriorities";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project priorities editor ";
            ((System.ComponentModel.ISupportInitialize)(this.barBottom)).EndInit();
            this.panelClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorities)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
