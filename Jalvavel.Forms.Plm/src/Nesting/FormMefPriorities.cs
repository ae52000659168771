using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;

using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms.DataVisualization.Charting;

using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;

using ValvoNia;
using ValvoNia.Base;
using ValvoNia.UI;

using NormeLin;
using NormeLin.Base;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Schedule;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Fixed-size confirm/cancel dialog around the priority grid. The buttons get no click handlers
    /// here, so any result or closing behaviour has to be wired up elsewhere.
    /// </summary>
    public class FormMefPriorities : Jalvavel.Forms.FormBase
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Both buttons are internal, so code in the same assembly can attach their handlers.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// AutoGenerateColumns is false and DataSource is null, so the grid stays empty until
        /// columns are added.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvMEF;

        
        public FormMefPriorities()
        {
            // Every control field stays null until this call returns.
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true; on the finalizer path
        /// (false), managed components must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // This runs on both the dispose and finalizer paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added panel first, then bar. Docking is applied in reverse add order, so
        /// the bottom bar claims its 42 pixels before the panel fills the remaining 410. Swapping
        /// them would overlap the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMefPriorities));
            bar1 = new DevComponents.DotNetBar.Bar();
            btnOK = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            dgvMEF = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(bar1)).BeginInit();
            panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvMEF)).BeginInit();
            SuspendLayout();
            // 
            // bar1
            // 
            bar1.AntiAlias          = true;
            bar1.Font               = new System.Drawing.Font("Verdana", 9F);
            bar1.Location           = new System.Drawing.Point(0, 410);
            bar1.Name               = "bar1";
            bar1.RoundCorners       = false;
            bar1.Size               = new System.Drawing.Size(702, 42);
            bar1.Stretch            = true;
            bar1.Style              = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            bar1.TabIndex           = 12;
            bar1.TabStop            = false;
            bar1.Text               = "bar1";
            bar1.BarType            = DevComponents.DotNetBar.eBarType.StatusBar;
            bar1.Dock               = System.Windows.Forms.DockStyle.Bottom;
            bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOK, btnCancel });
            // 
            // btnOK
            // 
            btnOK.ButtonStyle            = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOK.Icon                   = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            btnOK.ItemAlignment          = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOK.Name                   = "btnOK";
            btnOK.Text                   = "Okay";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle        = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon               = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            btnCancel.ItemAlignment      = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name               = "btnCancel";
            btnCancel.Text               = "Annuler";
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor                               = System.Drawing.SystemColors.Control;
            panelEx1.ColorSchemeStyle                          = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            panelEx1.Controls.Add(dgvMEF);
            panelEx1.Dock                                      = System.Windows.Forms.DockStyle.Fill;
            panelEx1.Location                                  = new System.Drawing.Point(0, 0);
            panelEx1.Margin                                    = new System.Windows.Forms.Padding(0);
            panelEx1.Name                                      = "panelEx1";
            panelEx1.Padding                                   = new System.Windows.Forms.Padding(3);
            panelEx1.Size                                      = new System.Drawing.Size(702, 410);
            panelEx1.Style.Alignment                           = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart          = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart          = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border                              = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart         = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart           = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle                       = 90;
            panelEx1.TabIndex                                  = 13;
            // 
            // dgvMEF
            // 
            dgvMEF.AllowUserToAddRows                       = false;
            dgvMEF.AllowUserToChangeEditGrid                = true;
            dgvMEF.AllowUserToDeleteRows                    = false;
            dgvMEF.AllowUserToResizeColumns                 = true;
            dgvMEF.AllowUserToResizeRows                    = false;
            dgvMEF.AutoGenerateColumns                      = false;
            dataGridViewCellStyle2.Alignment                = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor                = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font                     = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor                = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor       = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor       = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode                 = System.Windows.Forms.DataGridViewTriState.False;
            dgvMEF.BackgroundColor                          = System.Drawing.Color.White;
            dgvMEF.CanEditGrid                              = false;
            dgvMEF.CanShowToolBar                           = false;
            dgvMEF.ColumnHeaderVisible                      = true;
            dgvMEF.DataMember                               = "";
            dgvMEF.DataSource                               = null;
            dgvMEF.DefaultCellStyle                         = dataGridViewCellStyle2;
            dgvMEF.Dock                                     = System.Windows.Forms.DockStyle.Fill;
            dgvMEF.EditGrid                                 = false;
            dgvMEF.EnableButtonNewInBar                     = true;
            dgvMEF.EnableButtonSupprInBar                   = true;
            dgvMEF.EnableWaitAnim                           = false;
            dgvMEF.GridColor                                = System.Drawing.Color.FromArgb(208, 215, 229);
            dgvMEF.Location                                 = new System.Drawing.Point(3, 3);
            dgvMEF.MultiSelect                              = true;
            dgvMEF.Name                                     = "dgvMEF";
            dgvMEF.RowHeadersVisible                        = true;
            dgvMEF.SaveConfig                               = true;
            dgvMEF.ShowColumnContextMenu                    = true;
            dgvMEF.ShowToolBar                              = false;
            dgvMEF.Size                                     = new System.Drawing.Size(696, 404);
            dgvMEF.SortString                               = null;
            dgvMEF.SupportFiltering                         = false;
            dgvMEF.TabIndex                                 = 0;
            dgvMEF.VirtualMode                              = false;
            // 
            // FormMefPriorities
            // 
            DoubleBuffered          = true;
            HelpId                  = 112;
            Icon                    = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview              = true;
            Name                    = "FormMefPriorities";
            ShowInTaskbar           = false;
            Sizable                 = false;
            StartPosition           = System.Windows.Forms.FormStartPosition.CenterParent;
            Text                    = "Configuration des MéF spéciaux à mettre en priorité";
            ClientSize              = new System.Drawing.Size(702, 452);
            Controls.Add(panelEx1);
            Controls.Add(bar1);
            ((System.ComponentModel.ISupportInitialize)(bar1)).EndInit();
            panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvMEF)).EndInit();
            ResumeLayout(false);
        }
    }
}
