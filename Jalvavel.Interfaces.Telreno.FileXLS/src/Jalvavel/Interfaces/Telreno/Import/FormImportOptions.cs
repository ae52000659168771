/*
 * Lays out an options dialog with a bottom-aligned tab strip over three docked panels: general
 * options, holes and punch. The holes and punch tabs start hidden. The general panel holds one
 * measure box, bound through bsOptions to UO_DefPosMarkY. The hole grid gets no columns here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data.Link;
using SP = ElnoRa;

namespace Jalvavel.Interfaces.Telreno.Import
{
    public class FormImportOptions : FormBaseExportOptions
    {
        private IContainer components;

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ((components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbOptions = new DevComponents.DotNetBar.TabStrip();
            this.tbHole = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlHole = new DevComponents.DotNetBar.PanelEx();
            this.dgvHoles = new ElnoRa.SP_DataGridView();
            this.tbGen = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGen = new DevComponents.DotNetBar.PanelEx();
            this.tbmPosMrkY = new ElnoRa.TexteBoxMesure();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblDefMrkY = new DevComponents.DotNetBar.LabelX();
            this.tbPunch = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlPunch = new DevComponents.DotNetBar.PanelEx();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlHole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoles)).BeginInit();
            this.pnlGen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlPunch.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 355);
            this.stateBar.Size = new System.Drawing.Size(661, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(661, 355);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tbOptions
            // 
            this.tbOptions.AutoSelectAttachedControl = true;
            this.tbOptions.CanReorderTabs = true;
            this.tbOptions.CloseButtonVisible = true;
            this.tbOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbOptions.ForeColor = System.Drawing.Color.Black;
            this.tbOptions.Location = new System.Drawing.Point(0, 0);
            this.tbOptions.Name = "tbOptions";
            this.tbOptions.SelectedTab = this.tbHole;
            this.tbOptions.Size = new System.Drawing.Size(661, 23);
            this.tbOptions.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tbOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tbOptions.TabIndex = 5;
            this.tbOptions.Tabs.Add(this.tbGen);
            this.tbOptions.Tabs.Add(this.tbHole);
            this.tbOptions.Tabs.Add(this.tbPunch);
            this.tbOptions.Text = "tabStrip1";
            // 
            // tbHole
            // 
            this.tbHole.AttachedControl = this.pnlHole;
            this.tbHole.Name = "tbHole";
            this.tbHole.Text = "Perçages";
            this.tbHole.Visible = false;
            // 
            // pnlHole
            // 
            this.pnlHole.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHole.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHole.Controls.Add(this.dgvHoles);
            this.pnlHole.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHole.Location = new System.Drawing.Point(0, 23);
            this.pnlHole.Name = "pnlHole";
            this.pnlHole.Size = new System.Drawing.Size(661, 332);
            this.pnlHole.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHole.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHole.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHole.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHole.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHole.Style.GradientAngle = 90;
            this.pnlHole.TabIndex = 6;
            this.pnlHole.Text = "Perçages";
            // 
            // dgvHoles
            // 
            this.dgvHoles.AllowExpandButtons = false;
            this.dgvHoles.AllowUserToAddRows = false;
            this.dgvHoles.AllowUserToChangeEditGrid = true;
            this.dgvHoles.AllowUserToDeleteRows = true;
            this.dgvHoles.AllowUserToResizeColumns = true;
            this.dgvHoles.AllowUserToResizeRows = false;
            this.dgvHoles.AutoGenerateColumns = false;
            this.dgvHoles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvHoles.CanEditGrid = true;
            this.dgvHoles.CanShowToolBar = true;
            this.dgvHoles.ColumnHeaderVisible = true;
            this.dgvHoles.DataMember = "";
            this.dgvHoles.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHoles.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHoles.EditGrid = false;
            this.dgvHoles.EnableButtonNewInBar = true;
            this.dgvHoles.EnableButtonSupprInBar = true;
            this.dgvHoles.EnableWaitAnim = false;
            this.dgvHoles.Filter = null;
            this.dgvHoles.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvHoles.Location = new System.Drawing.Point(0, 0);
            this.dgvHoles.Margin = new System.Windows.Forms.Padding(4);
            this.dgvHoles.MultiSelect = false;
            this.dgvHoles.Name = "dgvHoles";
            this.dgvHoles.RowHeadersVisible = true;
            this.dgvHoles.SaveConfig = true;
            this.dgvHoles.ShowColumnContextMenu = true;
            this.dgvHoles.ShowToolBar = false;
            this.dgvHoles.Size = new System.Drawing.Size(661, 332);
            this.dgvHoles.SortString = null;
            this.dgvHoles.StringAlphaNumeric = true;
            this.dgvHoles.SupportFiltering = false;
            this.dgvHoles.SupportMove = false;
            this.dgvHoles.TabIndex = 25;
            this.dgvHoles.TradContext = 0;
            this.dgvHoles.VirtualMode = false;
            // 
            // tbGen
            // 
            this.tbGen.AttachedControl = this.pnlGen;
            this.tbGen.Name = "tbGen";
            this.tbGen.Text = "Options générales";
            // 
            // pnlGen
            // 
            this.pnlGen.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGen.Controls.Add(this.tbmPosMrkY);
            this.pnlGen.Controls.Add(this.lblDefMrkY);
            this.pnlGen.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGen.Location = new System.Drawing.Point(0, 23);
            this.pnlGen.Name = "pnlGen";
            this.pnlGen.Size = new System.Drawing.Size(661, 332);
            this.pnlGen.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGen.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGen.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGen.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGen.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGen.Style.GradientAngle = 90;
            this.pnlGen.TabIndex = 17;
            this.pnlGen.Text = "Options générales";
            // 
            // tbmPosMrkY
            // 
            this.tbmPosMrkY.BackColor = System.Drawing.Color.Transparent;
            this.tbmPosMrkY.Bits = 3;
            this.tbmPosMrkY.DataBindings.Add(new System.Windows.Forms.Binding("DefaultValue", this.bsOptions, "UO_DefPosMarkY", true));
            this.tbmPosMrkY.Location = new System.Drawing.Point(222, 7);
            this.tbmPosMrkY.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPosMrkY.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPosMrkY.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPosMrkY.Name = "tbmPosMrkY";
            this.tbmPosMrkY.Size = new System.Drawing.Size(125, 20);
            this.tbmPosMrkY.TabIndex = 5;
            this.tbmPosMrkY.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPosMrkY.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // lblDefMrkY
            // 
            this.lblDefMrkY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDefMrkY.ForeColor = System.Drawing.Color.Black;
            this.lblDefMrkY.Location = new System.Drawing.Point(13, 7);
            this.lblDefMrkY.Name = "lblDefMrkY";
            this.lblDefMrkY.Size = new System.Drawing.Size(206, 23);
            this.lblDefMrkY.TabIndex = 0;
            this.lblDefMrkY.Text = "Distance du marquage/Bord plaque complète :";
            // 
            // tbPunch
            // 
            this.tbPunch.AttachedControl = this.pnlPunch;
            this.tbPunch.Name = "tbPunch";
            this.tbPunch.Text = "Poincon";
            this.tbPunch.Visible = false;
            // 
            // pnlPunch
            // 
            this.pnlPunch.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPunch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPunch.Controls.Add(this.buttonX1);
            this.pnlPunch.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPunch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPunch.Location = new System.Drawing.Point(0, 23);
            this.pnlPunch.Name = "pnlPunch";
            this.pnlPunch.Size = new System.Drawing.Size(661, 332);
            this.pnlPunch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPunch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPunch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPunch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPunch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPunch.Style.GradientAngle = 90;
            this.pnlPunch.TabIndex = 13;
            this.pnlPunch.Text = "Poincon";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonX1.Location = new System.Drawing.Point(13, 7);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 0;
            this.buttonX1.Text = "buttonX1";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(661, 397);
            this.Controls.Add(this.pnlGen);
            this.Controls.Add(this.pnlPunch);
            this.Controls.Add(this.pnlHole);
            this.Controls.Add(this.tbOptions);
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.tbOptions, 0);
            this.Controls.SetChildIndex(this.pnlHole, 0);
            this.Controls.SetChildIndex(this.pnlPunch, 0);
            this.Controls.SetChildIndex(this.pnlGen, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlHole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoles)).EndInit();
            this.pnlGen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlPunch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        internal TabStrip tbOptions;
        /// <summary>
        /// Together with tbPunch, this tab starts with Visible set to false, so only tbGen is shown
        /// once InitializeComponent finishes.
        /// </summary>
        internal TabItem tbHole;
        internal TabItem tbPunch;
        private ButtonX buttonX1;
        internal ElnoRa.SP_DataGridView dgvHoles;
        internal TabItem tbGen;
        internal LabelX lblDefMrkY;
        internal ElnoRa.TexteBoxMesure tbmPosMrkY;
        /// <summary>
        /// At design time this source is typed to ImportOptions. The manager later points it at a
        /// real instance, which then feeds tbmPosMrkY's DefaultValue.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        internal PanelEx pnlHole;
        internal PanelEx pnlPunch;
        internal PanelEx pnlGen;
    }
}
