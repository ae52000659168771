/*
 * Lays out a dialog with a start date picker, a two-column tree of four nodes and OK and Cancel
 * buttons in the inherited state bar. The class has no event handlers, so other code must read the
 * inputs and respond to the buttons.
 */
using System;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Jalvavel.Resources;

namespace Jalvavel.Forms.Plm.Plan
{
    public class FormAutoSchedulingResource : FormBaseDialog
    {
        public FormAutoSchedulingResource()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned in InitializeComponent, so the null-conditional
                // call skips it here.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// BeginInit and SuspendLayout at the top pair with EndInit and ResumeLayout at the end, so
        /// the controls apply their settings only after every property has been set.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoSchedulingResource));
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.tvTask = new ElnoRa.SpTreeView();
            this.nodeProduction = new Node();
            this.nodeServiceMachineTime = new Node();
            this.nodePsr = new Node();
            this.node1 = new Node();
            this.nodeConnector1 = new NodeConnector();
            this.elementStyle1 = new ElementStyle();
            this.columnStatus = new ColumnHeader();
            this.columnDescription = new ColumnHeader();
            this.cellDescription = new Cell();
            this.cellStatus = new Cell();
            this.cellDescriptionLocked = new Cell();
            this.cellStatusLocked = new Cell();
            this.dtiStartDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblStart = new LabelX();
            this.lblResourceMarking = new LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiStartDate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = (System.Drawing.Icon)(resources.GetObject("BarButtonOk.Icon"));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "BarButtonOk";
#pragma warning disable 619
            this.btnOk.Text = LookupResource.Ok;
#pragma warning restore 619
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (System.Drawing.Icon)(resources.GetObject("BarButtonCancelar.Icon"));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "BarButtonCancelar";
#pragma warning disable 619
            this.btnCancel.Text = LookupResource.Cancel;
#pragma warning restore 619
            // 
            // StateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 283);
            this.stateBar.Size = new System.Drawing.Size(481, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblResourceMarking);
            this.pnlPrincipal.Controls.Add(this.lblStart);
            this.pnlPrincipal.Controls.Add(this.dtiStartDate);
            this.pnlPrincipal.Controls.Add(this.tvTask);
            this.pnlPrincipal.Size = new System.Drawing.Size(481, 283);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tvTask
            // 
            this.tvTask.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvTask.AllowDrop = true;
            this.tvTask.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.tvTask.BackgroundStyle.Class = "TreeBorderKey";
            this.tvTask.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvTask.Columns.Add(this.columnDescription);
            this.tvTask.Columns.Add(this.columnStatus);
            this.tvTask.DropAsChildOffset = 10000000;
            this.tvTask.ExpandWidth = 0;
            this.tvTask.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvTask.Location = new System.Drawing.Point(31, 93);
            this.tvTask.Name = "tvTask";
            this.tvTask.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeProduction,
            this.nodeServiceMachineTime,
            this.nodePsr,
            this.node1});
            this.tvTask.NodesConnector = this.nodeConnector1;
            this.tvTask.NodeStyle = this.elementStyle1;
            this.tvTask.PathSeparator = ";";
            this.tvTask.Size = new System.Drawing.Size(418, 165);
            this.tvTask.Styles.Add(this.elementStyle1);
            this.tvTask.TabIndex = 0;
            // 
            // nodeProduction
            // 
            this.nodeProduction.Cells.Add(this.cellDescription);
            this.nodeProduction.Expanded = true;
            this.nodeProduction.Name = "nodeProduction";
            this.nodeProduction.Text = "nodeProduction";
            // 
            // nodeServiceMachineTime
            // 
            this.nodeServiceMachineTime.Cells.Add(this.cellStatus);
            this.nodeServiceMachineTime.Name = "nodeService/MachineTime";
            this.nodeServiceMachineTime.Text = "nodeService/MachineTime";
            // 
            // nodePsr
            // 
            this.nodePsr.Cells.Add(this.cellDescriptionLocked);
            this.nodePsr.Expanded = true;
            this.nodePsr.Name = "nodePSR";
            this.nodePsr.Text = "nodePSR";
            // 
            // node1
            // 
            this.node1.Cells.Add(this.cellStatusLocked);
            this.node1.Expanded = true;
            this.node1.Name = "nodeLocked";
            this.node1.Text = "nodeLocked";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // columnStatus
            // 
            this.columnStatus.Name = "columnHeader3";
            this.columnStatus.Text = "Status";
            this.columnStatus.Width.Absolute = 150;
            // 
            // columnDescription
            // 
            this.columnDescription.Name = "columnHeader2";
            this.columnDescription.Text = "Descrição";
            this.columnDescription.Width.Absolute = 150;
            // 
            // cellDescription
            // 
            this.cellDescription.Name = "cellDescricao";
            this.cellDescription.StyleMouseOver = null;
            // 
            // cellStatus
            // 
            this.cellStatus.Name = "cellStatus";
            this.cellStatus.StyleMouseOver = null;
            // 
            // cellDescriptionLocked
            // 
            this.cellDescriptionLocked.Name = "cellDescricaoLocked";
            this.cellDescriptionLocked.StyleMouseOver = null;
            // 
            // cellStatusLocked
            // 
            this.cellStatusLocked.Name = "cellStatusLocked";
            this.cellStatusLocked.StyleMouseOver = null;
            // 
            // dtiStartDate
            // 
            // 
            // 
            // 
            this.dtiStartDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiStartDate.ButtonDropDown.Visible = true;
            this.dtiStartDate.CustomFormat = "dd-MM-yyyy  HH:mm:ss";
            this.dtiStartDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiStartDate.IsPopupCalendarOpen = false;
            this.dtiStartDate.Location = new System.Drawing.Point(31, 33);
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiStartDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.MonthCalendar.DisplayMonth = new DateTime(2015, 6, 1, 0, 0, 0, 0);
            this.dtiStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiStartDate.MonthCalendar.MarkedDates = new DateTime[0];
            this.dtiStartDate.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            // 
            // 
            // 
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiStartDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiStartDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dtiStartDate.Name = "dtiStartDate";
            this.dtiStartDate.Size = new System.Drawing.Size(234, 20);
            this.dtiStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiStartDate.TabIndex = 1;
            this.dtiStartDate.Value = new DateTime(2015, 6, 4, 0, 0, 0, 0);
            // 
            // lblStart
            // 
            this.lblStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStart.Location = new System.Drawing.Point(31, 4);
            this.lblStart.Name = "lblDtInicioPlanejamentoProducao";
            this.lblStart.Size = new System.Drawing.Size(75, 23);
            this.lblStart.TabIndex = 2;
            this.lblStart.Text = "Início";
            // 
            // lblResourceMarking
            // 
            this.lblResourceMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResourceMarking.Location = new System.Drawing.Point(31, 64);
            this.lblResourceMarking.Name = "lbDateInfo";
            this.lblResourceMarking.Size = new System.Drawing.Size(137, 23);
            this.lblResourceMarking.TabIndex = 3;
            this.lblResourceMarking.Text = "Marcação dos recursos";
            // 
            // FormAutoSchedulingResource
            // 
            this.ClientSize = new System.Drawing.Size(481, 325);
            this.DoubleBuffered = true;
            this.Name = "FormAutoSchedulingResource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
#pragma warning disable 619
            this.Text = LookupResource.Nesting;
#pragma warning restore 619
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiStartDate)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Attributes
        private System.ComponentModel.IContainer components;
        private Node nodeProduction;
        private Node nodeServiceMachineTime;
        private Node nodePsr;
        private Node node1;
        private Cell cellStatusLocked;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        /// <summary>
        /// Internal so other code in the assembly can reach the buttons, the tree and the chosen
        /// start date.
        /// </summary>
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ElnoRa.SpTreeView tvTask;
        private ColumnHeader columnDescription;
        private ColumnHeader columnStatus;
        private Cell cellDescription;
        private Cell cellStatus;
        private Cell cellDescriptionLocked;
        internal ValvoNia.UI.SpDateTimeInput dtiStartDate;
        private LabelX lblResourceMarking;
        private LabelX lblStart;
        #endregion
    }
}
