/*
 * Builds a fixed-size dialog with a grid on the left and a side panel holding a duration editor, a
 * dispatch button and two label pairs, with OK and Cancel in a bottom status bar. Most controls
 * are internal fields, so code in the same assembly can fill the grid, read the duration and
 * attach handlers.
 */
namespace Jalvavel.Forms.Plm.Production
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ValvoNia.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog shell only: it builds the controls and wires no event handlers, so the dispatch
    /// button, OK and Cancel do nothing until a caller or subclass attaches behaviour.
    /// </summary>
    public class FormEditWorkstationTimes : FormBase
    {
        private IContainer components;
        private Bar barButtons;
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        private PanelEx layoutPanel;
        internal ElnoRa.SP_DataGridView dgvTimes;
        /// <summary>
        /// Created with the components container, so the container owns
        /// this worker and Dispose releases it.
        /// </summary>
        internal SpBackgroundWorker bgwUpdate;
        internal PanelEx pnlTimes;
        internal GroupPanel grpInfos;
        internal GroupPanel grpTime;
        private Panel panel1;
        internal ButtonX btnDispatch;
        internal LabelX lblTotalQty;
        internal LabelX lblTotal;
        internal LabelX lblEntitiesCount;
        internal LabelX lblEntities;
        internal LongTimeSpanEdit ltsDuration;

        public FormEditWorkstationTimes()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes only what the components container holds; controls are released through the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows the order controls are added: dgvTimes, added after pnlTimes, docks left
        /// first and pnlTimes fills the rest; grpTime, added last, sits topmost, with panel1 as a
        /// ten-pixel spacer above grpInfos.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormEditWorkstationTimes));
            this.barButtons = new Bar();
            this.btnOK = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.layoutPanel = new PanelEx();
            this.pnlTimes = new PanelEx();
            this.grpInfos = new GroupPanel();
            this.lblTotalQty = new LabelX();
            this.lblTotal = new LabelX();
            this.lblEntitiesCount = new LabelX();
            this.lblEntities = new LabelX();
            this.panel1 = new Panel();
            this.grpTime = new GroupPanel();
            this.ltsDuration = new LongTimeSpanEdit();
            this.btnDispatch = new ButtonX();
            this.dgvTimes = new SP_DataGridView();
            this.components = new Container();
            this.bgwUpdate = new SpBackgroundWorker(this.components);
            this.barButtons.BeginInit();
            this.layoutPanel.SuspendLayout();
            this.pnlTimes.SuspendLayout();
            this.grpInfos.SuspendLayout();
            this.grpTime.SuspendLayout();
            ((ISupportInitialize) this.dgvTimes).BeginInit();
            base.SuspendLayout();
            this.barButtons.AntiAlias = true;
            this.barButtons.Dock = DockStyle.Bottom;
            this.barButtons.Font = new Font("Segoe UI", 9f);
            this.barButtons.Items.AddRange(new BaseItem[] { this.btnOK, this.btnCancel });
            this.barButtons.Location = new Point(0, 0x1f7);
            this.barButtons.Name = "barButtons";
            this.barButtons.RoundCorners = false;
            this.barButtons.Size = new Size(0x333, 0x2a);
            this.barButtons.BarType = eBarType.StatusBar;
            this.barButtons.Stretch = true;
            this.barButtons.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barButtons.TabIndex = 12;
            this.barButtons.TabStop = false;
            this.barButtons.Text = "bar1";
            this.btnOK.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOK.Icon = (Icon) manager.GetObject("btnOK.Icon");
            this.btnOK.ItemAlignment = eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "button1";
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon) manager.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "button2";
            this.layoutPanel.CanvasColor = SystemColors.Control;
            this.layoutPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.layoutPanel.Controls.Add(this.pnlTimes);
            this.layoutPanel.Controls.Add(this.dgvTimes);
            this.layoutPanel.DisabledBackColor = Color.Empty;
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new Point(0, 0);
            this.layoutPanel.Margin = new Padding(0);
            this.layoutPanel.Name = "layoutPanel1";
            this.layoutPanel.Padding = new Padding(3);
            this.layoutPanel.Size = new Size(0x333, 0x1f7);
            this.layoutPanel.Style.Alignment = StringAlignment.Center;
            this.layoutPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.layoutPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.layoutPanel.Style.Border = eBorderType.SingleLine;
            this.layoutPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.layoutPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.layoutPanel.Style.GradientAngle = 90;
            this.layoutPanel.TabIndex = 13;
            this.pnlTimes.CanvasColor = SystemColors.Control;
            this.pnlTimes.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlTimes.Controls.Add(this.grpInfos);
            this.pnlTimes.Controls.Add(this.panel1);
            this.pnlTimes.Controls.Add(this.grpTime);
            this.pnlTimes.DisabledBackColor = Color.Empty;
            this.pnlTimes.Dock = DockStyle.Fill;
            this.pnlTimes.Location = new Point(0x21e, 3);
            this.pnlTimes.Name = "pnlTimes";
            this.pnlTimes.Padding = new Padding(5);
            this.pnlTimes.Size = new Size(0x112, 0x1f1);
            this.pnlTimes.Style.Alignment = StringAlignment.Center;
            this.pnlTimes.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlTimes.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlTimes.Style.Border = eBorderType.SingleLine;
            this.pnlTimes.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlTimes.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlTimes.Style.GradientAngle = 90;
            this.pnlTimes.TabIndex = 0;
            this.grpInfos.CanvasColor = SystemColors.Control;
            this.grpInfos.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpInfos.Controls.Add(this.lblTotalQty);
            this.grpInfos.Controls.Add(this.lblTotal);
            this.grpInfos.Controls.Add(this.lblEntitiesCount);
            this.grpInfos.Controls.Add(this.lblEntities);
            this.grpInfos.DisabledBackColor = Color.Empty;
            this.grpInfos.Dock = DockStyle.Top;
            this.grpInfos.Location = new Point(5, 0x7c);
            this.grpInfos.Name = "grpInfos";
            this.grpInfos.Size = new Size(0x108, 100);
            this.grpInfos.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpInfos.Style.BackColorGradientAngle = 90;
            this.grpInfos.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpInfos.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpInfos.Style.BorderBottomWidth = 1;
            this.grpInfos.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpInfos.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpInfos.Style.BorderLeftWidth = 1;
            this.grpInfos.Style.BorderRight = eStyleBorderType.Solid;
            this.grpInfos.Style.BorderRightWidth = 1;
            this.grpInfos.Style.BorderTop = eStyleBorderType.Solid;
            this.grpInfos.Style.BorderTopWidth = 1;
            this.grpInfos.Style.CornerDiameter = 4;
            this.grpInfos.Style.CornerType = eCornerType.Rounded;
            this.grpInfos.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpInfos.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpInfos.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpInfos.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpInfos.StyleMouseOver.CornerType = eCornerType.Square;
            this.grpInfos.TabIndex = 1;
            this.grpInfos.Text = "Infos";
            this.lblTotalQty.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblTotalQty.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblTotalQty.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotalQty.Location = new Point(0xa2, 0x2a);
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Size = new Size(0x4c, 0xf);
            this.lblTotalQty.TabIndex = 3;
            this.lblTotalQty.Text = "Total qty";
            this.lblTotalQty.TextAlignment = StringAlignment.Far;
            this.lblTotal.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblTotal.Location = new Point(3, 0x2a);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(0x7c, 20);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "Total";
            this.lblEntitiesCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblEntitiesCount.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblEntitiesCount.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblEntitiesCount.Location = new Point(0xa2, 0x10);
            this.lblEntitiesCount.Name = "lblEntitiesCount";
            this.lblEntitiesCount.Size = new Size(0x4c, 0xf);
            this.lblEntitiesCount.TabIndex = 1;
            this.lblEntitiesCount.Text = "Entities count";
            this.lblEntitiesCount.TextAlignment = StringAlignment.Far;
            this.lblEntities.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblEntities.Location = new Point(3, 0x10);
            this.lblEntities.Name = "lblEntities";
            this.lblEntities.Size = new Size(0x7c, 20);
            this.lblEntities.TabIndex = 0;
            this.lblEntities.Text = "Entities";
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(5, 0x72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x108, 10);
            this.panel1.TabIndex = 2;
            this.grpTime.CanvasColor = SystemColors.Control;
            this.grpTime.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpTime.Controls.Add(this.ltsDuration);
            this.grpTime.Controls.Add(this.btnDispatch);
            this.grpTime.DisabledBackColor = Color.Empty;
            this.grpTime.Dock = DockStyle.Top;
            this.grpTime.Location = new Point(5, 5);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new Size(0x108, 0x6d);
            this.grpTime.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpTime.Style.BackColorGradientAngle = 90;
            this.grpTime.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpTime.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpTime.Style.BorderBottomWidth = 1;
            this.grpTime.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpTime.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpTime.Style.BorderLeftWidth = 1;
            this.grpTime.Style.BorderRight = eStyleBorderType.Solid;
            this.grpTime.Style.BorderRightWidth = 1;
            this.grpTime.Style.BorderTop = eStyleBorderType.Solid;
            this.grpTime.Style.BorderTopWidth = 1;
            this.grpTime.Style.CornerDiameter = 4;
            this.grpTime.Style.CornerType = eCornerType.Rounded;
            this.grpTime.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grpTime.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpTime.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpTime.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpTime.StyleMouseOver.CornerType = eCornerType.Square;
            this.grpTime.TabIndex = 0;
            this.grpTime.Text = "Duration";
            this.ltsDuration.Border.Class = "TextBoxBorder";
            this.ltsDuration.Border.CornerType = eCornerType.Square;
            this.ltsDuration.EditSecond = false;
            this.ltsDuration.ErrorInvalid = false;
            this.ltsDuration.InputChar = '_';
            this.ltsDuration.Location = new Point(80, 0x12);
            this.ltsDuration.MaxLength = 6;
            this.ltsDuration.Name = "txtTime";
            this.ltsDuration.Size = new Size(0x63, 20);
            this.ltsDuration.TabIndex = 0;
            this.ltsDuration.ValueType = ElnoRa.ValueType.Time;
            this.btnDispatch.AccessibleRole = AccessibleRole.PushButton;
            this.btnDispatch.Anchor = AnchorStyles.Top;
            this.btnDispatch.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnDispatch.Location = new Point(0x1d, 0x35);
            this.btnDispatch.Name = "btnDispatch";
            this.btnDispatch.Size = new Size(200, 0x17);
            this.btnDispatch.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnDispatch.TabIndex = 1;
            this.btnDispatch.Text = "Dispatch total to entities";
            this.dgvTimes.AllowExpandButtons = false;
            this.dgvTimes.AllowUserToAddRows = false;
            this.dgvTimes.AllowUserToChangeEditGrid = true;
            this.dgvTimes.AllowUserToDeleteRows = false;
            this.dgvTimes.AllowUserToResizeColumns = true;
            this.dgvTimes.AllowUserToResizeRows = false;
            this.dgvTimes.AutoGenerateColumns = false;
            this.dgvTimes.BackgroundColor = Color.White;
            this.dgvTimes.CanEditGrid = false;
            this.dgvTimes.CanShowToolBar = true;
            this.dgvTimes.ColumnHeaderVisible = true;
            this.dgvTimes.DataMember = "";
            this.dgvTimes.DataSource = null;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Window;
            style.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.ControlText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.ControlText;
            style.WrapMode = DataGridViewTriState.False;
            this.dgvTimes.DefaultCellStyle = style;
            this.dgvTimes.Dock = DockStyle.Left;
            this.dgvTimes.EditGrid = false;
            this.dgvTimes.EnableButtonNewInBar = true;
            this.dgvTimes.EnableButtonSupprInBar = true;
            this.dgvTimes.EnableWaitAnim = false;
            this.dgvTimes.GridColor = Color.FromArgb(0xd0, 0xd7, 0xe5);
            this.dgvTimes.Location = new Point(3, 3);
            this.dgvTimes.MultiSelect = false;
            this.dgvTimes.Name = "dgvTimes";
            this.dgvTimes.RowHeadersVisible = true;
            this.dgvTimes.SaveConfig = false;
            this.dgvTimes.ShowColumnContextMenu = true;
            this.dgvTimes.ShowToolBar = true;
            this.dgvTimes.Size = new Size(0x21b, 0x1f1);
            this.dgvTimes.SortString = null;
            this.dgvTimes.SupportFiltering = false;
            this.dgvTimes.TabIndex = 1;
            this.dgvTimes.VirtualMode = false;
            this.bgwUpdate.WorkerSupportsCancellation = false;
            base.ClientSize = new Size(0x333, 0x221);
            base.Controls.Add(this.layoutPanel);
            base.Controls.Add(this.barButtons);
            this.DoubleBuffered = true;
            base.HelpId = 0xad;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.Name = "FormEditWorkstationTimes";
            base.ShowInTaskbar = false;
            base.Sizable = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Workstation times";
            this.barButtons.EndInit();
            this.layoutPanel.ResumeLayout(false);
            this.pnlTimes.ResumeLayout(false);
            this.grpInfos.ResumeLayout(false);
            this.grpTime.ResumeLayout(false);
            ((ISupportInitialize) this.dgvTimes).EndInit();
            base.ResumeLayout(false);
        }
    }
}
