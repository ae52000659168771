/*
 * Builds a filter tree that fills the control: a panel holds an advanced tree, and each root row
 * carries a check box and an icon from an image list. Three group rows (Business date, Amount and
 * Currency) contain child rows with their own two hidden-header columns. In some of those child
 * rows, the second cell is a custom cell that hosts a real input control (date pickers, text boxes
 * or a currency combo). For the hosted controls to render inside the tree, they are added to the
 * tree's Controls and also assigned as cell HostedControl.
 */
namespace Jalvavel.Edition
{
    partial class ReportFilterControl
    {
		
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFilterControl));
            this.mPanel = new DevComponents.DotNetBar.PanelEx();
            this.tvFields = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.spDateToValue = new ValvoNia.UI.SpDateTimeInput();
            this.spDateFromValue = new ValvoNia.UI.SpDateTimeInput();
            this.cmbCurrency = new ElnoRa.SpComboBox();
            this.TxtToDecimalValue = new ElnoRa.SPTextBox();
            this.TxtFromDecimalValue = new ElnoRa.SPTextBox();
            this.TxtTextValue = new ElnoRa.SPTextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            this.cell1 = new DevComponents.AdvTree.Cell();
            this.node2 = new DevComponents.AdvTree.Node();
            this.cell2 = new DevComponents.AdvTree.Cell();
            this.node3 = new DevComponents.AdvTree.Node();
            this.cell3 = new DevComponents.AdvTree.Cell();
            this.node4 = new DevComponents.AdvTree.Node();
            this.cell4 = new DevComponents.AdvTree.Cell();
            this.node5 = new DevComponents.AdvTree.Node();
            this.cell5 = new DevComponents.AdvTree.Cell();
            this.node6 = new DevComponents.AdvTree.Node();
            this.cell6 = new DevComponents.AdvTree.Cell();
            this.node7 = new DevComponents.AdvTree.Node();
            this.cell7 = new DevComponents.AdvTree.Cell();
            this.node8 = new DevComponents.AdvTree.Node();
            this.cell8 = new DevComponents.AdvTree.Cell();
            this.node9 = new DevComponents.AdvTree.Node();
            this.cell9 = new DevComponents.AdvTree.Cell();
            this.node10 = new DevComponents.AdvTree.Node();
            this.cell10 = new DevComponents.AdvTree.Cell();
            this.node11 = new DevComponents.AdvTree.Node();
            this.cell11 = new DevComponents.AdvTree.Cell();
            this.node12 = new DevComponents.AdvTree.Node();
            this.cell12 = new DevComponents.AdvTree.Cell();
            this.node13 = new DevComponents.AdvTree.Node();
            this.cell13 = new DevComponents.AdvTree.Cell();
            this.node14 = new DevComponents.AdvTree.Node();
            this.cell14 = new DevComponents.AdvTree.Cell();
            this.node15 = new DevComponents.AdvTree.Node();
            this.cell15 = new DevComponents.AdvTree.Cell();
            this.node16 = new DevComponents.AdvTree.Node();
            this.cell16 = new DevComponents.AdvTree.Cell();
            this.node17 = new DevComponents.AdvTree.Node();
            this.cell17 = new DevComponents.AdvTree.Cell();
            this.node18 = new DevComponents.AdvTree.Node();
            this.cell18 = new DevComponents.AdvTree.Cell();
            this.node19 = new DevComponents.AdvTree.Node();
            this.cell19 = new DevComponents.AdvTree.Cell();
            this.node20 = new DevComponents.AdvTree.Node();
            this.cell20 = new DevComponents.AdvTree.Cell();
            this.node21 = new DevComponents.AdvTree.Node();
            this.cell21 = new DevComponents.AdvTree.Cell();
            this.node22 = new DevComponents.AdvTree.Node();
            this.cell22 = new DevComponents.AdvTree.Cell();
            this.node23 = new DevComponents.AdvTree.Node();
            this.cell23 = new DevComponents.AdvTree.Cell();
            this.node24 = new DevComponents.AdvTree.Node();
            this.node25 = new DevComponents.AdvTree.Node();
            this.node26 = new DevComponents.AdvTree.Node();
            this.node27 = new DevComponents.AdvTree.Node();
            this.node28 = new DevComponents.AdvTree.Node();
            this.node29 = new DevComponents.AdvTree.Node();
            this.node30 = new DevComponents.AdvTree.Node();
            this.node31 = new DevComponents.AdvTree.Node();
            this.cell24 = new DevComponents.AdvTree.Cell();
            this.node32 = new DevComponents.AdvTree.Node();
            this.cell25 = new DevComponents.AdvTree.Cell();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.node33 = new DevComponents.AdvTree.Node();
            this.cell26 = new DevComponents.AdvTree.Cell();
            this.node34 = new DevComponents.AdvTree.Node();
            this.node35 = new DevComponents.AdvTree.Node();
            this.cell27 = new DevComponents.AdvTree.Cell();
            this.node36 = new DevComponents.AdvTree.Node();
            this.cell28 = new DevComponents.AdvTree.Cell();
            this.node37 = new DevComponents.AdvTree.Node();
            this.cell29 = new DevComponents.AdvTree.Cell();
            this.columnHeader5 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader6 = new DevComponents.AdvTree.ColumnHeader();
            this.node38 = new DevComponents.AdvTree.Node();
            this.cell30 = new DevComponents.AdvTree.Cell();
            this.node39 = new DevComponents.AdvTree.Node();
            this.cell31 = new DevComponents.AdvTree.Cell();
            this.columnHeader7 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader8 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.mPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvFields)).BeginInit();
            this.tvFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateToValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDateFromValue)).BeginInit();
            this.SuspendLayout();
            // 
            // mPanel
            // 
            this.mPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mPanel.Controls.Add(this.tvFields);
            this.mPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 0);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(473, 589);
            // 
            // 
            // 
            this.mPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mPanel.Style.GradientAngle = 90;
            this.mPanel.TabIndex = 0;
            // 
            // tvFields
            // 
            this.tvFields.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvFields.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvFields.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvFields.BackgroundStyle.Class = "TreeBorderKey";
            this.tvFields.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvFields.CellEdit = true;
            // 
            // 
            // 
            this.tvFields.Columns.Add(this.columnHeader1);
            this.tvFields.Columns.Add(this.columnHeader2);
            this.tvFields.Controls.Add(this.spDateToValue);
            this.tvFields.Controls.Add(this.spDateFromValue);
            this.tvFields.Controls.Add(this.TxtTextValue);
            this.tvFields.Controls.Add(this.TxtFromDecimalValue);
            this.tvFields.Controls.Add(this.TxtToDecimalValue);
            this.tvFields.Controls.Add(this.cmbCurrency);
            this.tvFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFields.DragDropEnabled = false;
            this.tvFields.DragDropNodeCopyEnabled = false;
            this.tvFields.EnableMassageOverlay = false;
            this.tvFields.EnableWaitAnim = false;
            this.tvFields.ExpandLineColor = System.Drawing.Color.Black;
            this.tvFields.ExpandNodeOnDoubleClick = true;
            this.tvFields.ImageList = this.imageList1;
            this.tvFields.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.tvFields.Location = new System.Drawing.Point(0, 0);
            this.tvFields.Menu = null;
            this.tvFields.MessageOverlay = "";
            this.tvFields.Name = "tvFields";
            this.tvFields.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node2,
            this.node3,
            this.node6,
            this.node7,
            this.node4,
            this.node5,
            this.node8,
            this.node9,
            this.node10,
            this.node11,
            this.node12,
            this.node13,
            this.node14,
            this.node15,
            this.node16,
            this.node17,
            this.node18,
            this.node19,
            this.node20,
            this.node21,
            this.node22,
            this.node23,
            this.node33,
            this.node34,
            this.node38});
            this.tvFields.NodesConnector = this.nodeConnector1;
            this.tvFields.NodeStyle = this.elementStyle1;
            this.tvFields.PathSeparator = ";";
            this.tvFields.Size = new System.Drawing.Size(473, 589);
            this.tvFields.Styles.Add(this.elementStyle1);
            this.tvFields.SuspendExpandChanging = false;
            this.tvFields.TabIndex = 0;
            this.tvFields.Text = "spTreeView1";
            this.tvFields.UnfocusedSelectedNodeTextcolor = null;
            // 
            // columnHeader1
            // 
            this.columnHeader1.MinimumWidth = 350;
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.SortingEnabled = false;
            this.columnHeader1.Text = "Column";
            this.columnHeader1.Width.Absolute = 300;
            // 
            // columnHeader2
            // 
            this.columnHeader2.MinimumWidth = 100;
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.SortingEnabled = false;
            this.columnHeader2.StretchToFill = true;
            this.columnHeader2.Text = "Values";
            this.columnHeader2.Width.Absolute = 10;
            this.columnHeader2.Width.AutoSize = true;
            // 
            // spDateToValue
            // 
            // 
            // 
            // 
            this.spDateToValue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDateToValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spDateToValue.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.spDateToValue.ButtonDropDown.Visible = true;
            this.spDateToValue.CustomFormat = "dd/MM/yyyy";
            this.spDateToValue.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.spDateToValue.Enabled = false;
            this.spDateToValue.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.spDateToValue.IsPopupCalendarOpen = false;
            this.spDateToValue.Location = new System.Drawing.Point(128, 572);
            // 
            // 
            // 
            // 
            // 
            // 
            this.spDateToValue.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateToValue.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.spDateToValue.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.spDateToValue.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateToValue.MonthCalendar.DayClickAutoClosePopup = false;
            this.spDateToValue.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.spDateToValue.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.spDateToValue.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.spDateToValue.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateToValue.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.spDateToValue.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateToValue.MonthCalendar.TodayButtonVisible = true;
            this.spDateToValue.Name = "spDateToValue";
            this.spDateToValue.Size = new System.Drawing.Size(128, 20);
            this.spDateToValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spDateToValue.TabIndex = 1;
            // 
            // spDateFromValue
            // 
            // 
            // 
            // 
            this.spDateFromValue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDateFromValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spDateFromValue.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.spDateFromValue.ButtonDropDown.Visible = true;
            this.spDateFromValue.CustomFormat = "dd/MM/yyyy";
            this.spDateFromValue.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.spDateFromValue.Enabled = false;
            this.spDateFromValue.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.spDateFromValue.IsPopupCalendarOpen = false;
            this.spDateFromValue.Location = new System.Drawing.Point(128, 595);
            // 
            // 
            // 
            // 
            // 
            // 
            this.spDateFromValue.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateFromValue.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.spDateFromValue.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.spDateFromValue.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateFromValue.MonthCalendar.DayClickAutoClosePopup = false;
            this.spDateFromValue.MonthCalendar.DisplayMonth = new System.DateTime(2012, 6, 1, 0, 0, 0, 0);
            this.spDateFromValue.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.spDateFromValue.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.spDateFromValue.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateFromValue.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.spDateFromValue.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateFromValue.MonthCalendar.TodayButtonVisible = true;
            this.spDateFromValue.Name = "spDateFromValue";
            this.spDateFromValue.Size = new System.Drawing.Size(128, 20);
            this.spDateFromValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spDateFromValue.TabIndex = 2;
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DisplayMember = "Name";
            this.cmbCurrency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.ForeColor = System.Drawing.Color.Black;
            this.cmbCurrency.ItemHeight = 15;
            this.cmbCurrency.Location = new System.Drawing.Point(128, 744);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(128, 21);
            this.cmbCurrency.TabIndex = 3;
            this.cmbCurrency.ValueMember = "Code";
            // 
            // TxtToDecimalValue
            // 
            // 
            // 
            // 
            this.TxtToDecimalValue.Border.Class = "TextBoxBorder";
            this.TxtToDecimalValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TxtToDecimalValue.DisabledBackColor = System.Drawing.Color.White;
            this.TxtToDecimalValue.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.TxtToDecimalValue.FocusHighlightEnabled = true;
            this.TxtToDecimalValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtToDecimalValue.Location = new System.Drawing.Point(173, 702);
            this.TxtToDecimalValue.MaximumSize = new System.Drawing.Size(125, 0);
            this.TxtToDecimalValue.Name = "TxtToDecimalValue";
            this.TxtToDecimalValue.PreventEnterBeep = true;
            this.TxtToDecimalValue.Size = new System.Drawing.Size(125, 20);
            this.TxtToDecimalValue.TabIndex = 13;
            // 
            // TxtFromDecimalValue
            // 
            // 
            // 
            // 
            this.TxtFromDecimalValue.Border.Class = "TextBoxBorder";
            this.TxtFromDecimalValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TxtFromDecimalValue.DisabledBackColor = System.Drawing.Color.White;
            this.TxtFromDecimalValue.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.TxtFromDecimalValue.FocusHighlightEnabled = true;
            this.TxtFromDecimalValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtFromDecimalValue.Location = new System.Drawing.Point(173, 679);
            this.TxtFromDecimalValue.MaximumSize = new System.Drawing.Size(125, 0);
            this.TxtFromDecimalValue.Name = "TxtFromDecimalValue";
            this.TxtFromDecimalValue.PreventEnterBeep = true;
            this.TxtFromDecimalValue.Size = new System.Drawing.Size(125, 20);
            this.TxtFromDecimalValue.TabIndex = 14;
            // 
            // TxtTextValue
            // 
            // 
            // 
            // 
            this.TxtTextValue.Border.Class = "TextBoxBorder";
            this.TxtTextValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TxtTextValue.DisabledBackColor = System.Drawing.Color.White;
            this.TxtTextValue.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.TxtTextValue.FocusHighlightEnabled = true;
            this.TxtTextValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtTextValue.Location = new System.Drawing.Point(173, 656);
            this.TxtTextValue.MaximumSize = new System.Drawing.Size(125, 0);
            this.TxtTextValue.Name = "TxtTextValue";
            this.TxtTextValue.PreventEnterBeep = true;
            this.TxtTextValue.Size = new System.Drawing.Size(125, 20);
            this.TxtTextValue.TabIndex = 7;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "User_01-24.png");
            this.imageList1.Images.SetKeyName(1, "UserGroup-25.png");
            this.imageList1.Images.SetKeyName(2, "24X24_Pdf_01.png");
            this.imageList1.Images.SetKeyName(3, "pdf-16.ico");
            this.imageList1.Images.SetKeyName(4, ".ico");
            this.imageList1.Images.SetKeyName(5, "Excel_01.ico");
            this.imageList1.Images.SetKeyName(6, "millipedeiconset.com-data (1).ico");
            this.imageList1.Images.SetKeyName(7, "ecommerce-6.ico");
            this.imageList1.Images.SetKeyName(8, "folder_green.png");
            this.imageList1.Images.SetKeyName(9, "chart_18.png");
            this.imageList1.Images.SetKeyName(10, "24X24_23.png");
            this.imageList1.Images.SetKeyName(11, "ButtonTable.ico");
            this.imageList1.Images.SetKeyName(12, "24X24_8.png");
            this.imageList1.Images.SetKeyName(13, "24X24_9.png");
            this.imageList1.Images.SetKeyName(14, "24X24_Pdf_01.png");
            this.imageList1.Images.SetKeyName(15, "pdf-16.ico");
            this.imageList1.Images.SetKeyName(16, "FilterTable.ico");
            this.imageList1.Images.SetKeyName(17, "ecommerce-6.ico");
            this.imageList1.Images.SetKeyName(18, "Top.BMP");
            this.imageList1.Images.SetKeyName(19, "TableA.gif");
            this.imageList1.Images.SetKeyName(20, "Column.gif");
            this.imageList1.Images.SetKeyName(21, "Field.gif");
            this.imageList1.Images.SetKeyName(22, "Group.gif");
            this.imageList1.Images.SetKeyName(23, "PivotField.ico");
            this.imageList1.Images.SetKeyName(24, "diamond_blue.ico");
            this.imageList1.Images.SetKeyName(25, "diamond_red.ico");
            this.imageList1.Images.SetKeyName(26, "diamond_green.ico");
            // 
            // node1
            // 
            this.node1.Cells.Add(this.cell1);
            this.node1.CheckBoxVisible = true;
            this.node1.Expanded = true;
            this.node1.ImageIndex = 16;
            this.node1.Name = "node1";
            this.node1.Text = "Filter By";
            // 
            // cell1
            // 
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            // 
            // node2
            // 
            this.node2.Cells.Add(this.cell2);
            this.node2.CheckBoxVisible = true;
            this.node2.DataKeyString = "node2";
            this.node2.Editable = false;
            this.node2.Expanded = true;
            this.node2.ImageIndex = 0;
            this.node2.Name = "node2";
            this.node2.Text = "node2";
            // 
            // cell2
            // 
            this.cell2.Editable = false;
            this.cell2.Name = "cell2";
            this.cell2.StyleMouseOver = null;
            // 
            // node3
            // 
            this.node3.Cells.Add(this.cell3);
            this.node3.CheckBoxVisible = true;
            this.node3.DataKeyString = "node3";
            this.node3.Editable = false;
            this.node3.Expanded = true;
            this.node3.ImageIndex = 20;
            this.node3.Name = "node3";
            this.node3.Text = "node3";
            // 
            // cell3
            // 
            this.cell3.Editable = false;
            this.cell3.Name = "cell3";
            this.cell3.StyleMouseOver = null;
            // 
            // node4
            // 
            this.node4.Cells.Add(this.cell4);
            this.node4.CheckBoxVisible = true;
            this.node4.DataKeyString = "node4";
            this.node4.Editable = false;
            this.node4.Expanded = true;
            this.node4.ImageIndex = 4;
            this.node4.Name = "node4";
            this.node4.Text = "node4";
            // 
            // cell4
            // 
            this.cell4.Editable = false;
            this.cell4.Name = "cell4";
            this.cell4.StyleMouseOver = null;
            // 
            // node5
            // 
            this.node5.Cells.Add(this.cell5);
            this.node5.CheckBoxVisible = true;
            this.node5.DataKeyString = "node5";
            this.node5.Editable = false;
            this.node5.Expanded = true;
            this.node5.ImageIndex = 5;
            this.node5.Name = "node5";
            this.node5.Text = "node5";
            // 
            // cell5
            // 
            this.cell5.Editable = false;
            this.cell5.Name = "cell5";
            this.cell5.StyleMouseOver = null;
            // 
            // node6
            // 
            this.node6.Cells.Add(this.cell6);
            this.node6.CheckBoxVisible = true;
            this.node6.DataKeyString = "node6";
            this.node6.Editable = false;
            this.node6.Expanded = true;
            this.node6.ImageIndex = 1;
            this.node6.Name = "node6";
            this.node6.Text = "node6";
            // 
            // cell6
            // 
            this.cell6.Editable = false;
            this.cell6.Name = "cell6";
            this.cell6.StyleMouseOver = null;
            // 
            // node7
            // 
            this.node7.Cells.Add(this.cell7);
            this.node7.CheckBoxVisible = true;
            this.node7.Expanded = true;
            this.node7.ImageIndex = 14;
            this.node7.Name = "node7";
            this.node7.Text = "node7";
            // 
            // cell7
            // 
            this.cell7.Name = "cell7";
            this.cell7.StyleMouseOver = null;
            // 
            // node8
            // 
            this.node8.Cells.Add(this.cell8);
            this.node8.CheckBoxVisible = true;
            this.node8.Expanded = true;
            this.node8.ImageIndex = 15;
            this.node8.Name = "node8";
            this.node8.Text = "node8";
            // 
            // cell8
            // 
            this.cell8.Name = "cell8";
            this.cell8.StyleMouseOver = null;
            // 
            // node9
            // 
            this.node9.Cells.Add(this.cell9);
            this.node9.CheckBoxVisible = true;
            this.node9.DataKeyString = "node9";
            this.node9.Editable = false;
            this.node9.Expanded = true;
            this.node9.ImageIndex = 8;
            this.node9.Name = "node9";
            this.node9.NodesColumnsHeaderVisible = false;
            this.node9.Text = "node9";
            // 
            // cell9
            // 
            this.cell9.Editable = false;
            this.cell9.Name = "cell9";
            this.cell9.StyleMouseOver = null;
            // 
            // node10
            // 
            this.node10.Cells.Add(this.cell10);
            this.node10.CheckBoxVisible = true;
            this.node10.DataKeyString = "node10";
            this.node10.Editable = false;
            this.node10.Expanded = true;
            this.node10.ImageIndex = 23;
            this.node10.Name = "node10";
            this.node10.Text = "node10";
            // 
            // cell10
            // 
            this.cell10.Editable = false;
            this.cell10.Name = "cell10";
            this.cell10.StyleMouseOver = null;
            // 
            // node11
            // 
            this.node11.Cells.Add(this.cell11);
            this.node11.CheckBoxVisible = true;
            this.node11.Editable = false;
            this.node11.Expanded = true;
            this.node11.ImageIndex = 6;
            this.node11.Name = "node11";
            this.node11.Text = "node11";
            // 
            // cell11
            // 
            this.cell11.Editable = false;
            this.cell11.Name = "cell11";
            this.cell11.StyleMouseOver = null;
            // 
            // node12
            // 
            this.node12.Cells.Add(this.cell12);
            this.node12.CheckBoxVisible = true;
            this.node12.Editable = false;
            this.node12.Expanded = true;
            this.node12.ImageIndex = 7;
            this.node12.Name = "node12";
            this.node12.Text = "node12";
            // 
            // cell12
            // 
            this.cell12.Editable = false;
            this.cell12.Name = "cell12";
            this.cell12.StyleMouseOver = null;
            // 
            // node13
            // 
            this.node13.Cells.Add(this.cell13);
            this.node13.CheckBoxVisible = true;
            this.node13.Editable = false;
            this.node13.Expanded = true;
            this.node13.ImageIndex = 17;
            this.node13.Name = "node13";
            this.node13.Text = "node13";
            // 
            // cell13
            // 
            this.cell13.Editable = false;
            this.cell13.Name = "cell13";
            this.cell13.StyleMouseOver = null;
            // 
            // node14
            // 
            this.node14.Cells.Add(this.cell14);
            this.node14.CheckBoxVisible = true;
            this.node14.Editable = false;
            this.node14.Expanded = true;
            this.node14.ImageIndex = 18;
            this.node14.Name = "node14";
            this.node14.Text = "node14";
            // 
            // cell14
            // 
            this.cell14.Editable = false;
            this.cell14.Name = "cell14";
            this.cell14.StyleMouseOver = null;
            // 
            // node15
            // 
            this.node15.Cells.Add(this.cell15);
            this.node15.CheckBoxVisible = true;
            this.node15.DataKeyString = "node10";
            this.node15.Editable = false;
            this.node15.Expanded = true;
            this.node15.ImageIndex = 10;
            this.node15.Name = "node15";
            this.node15.Text = "node15";
            // 
            // cell15
            // 
            this.cell15.Editable = false;
            this.cell15.Name = "cell15";
            this.cell15.StyleMouseOver = null;
            // 
            // node16
            // 
            this.node16.Cells.Add(this.cell16);
            this.node16.CheckBoxVisible = true;
            this.node16.Editable = false;
            this.node16.Expanded = true;
            this.node16.ImageIndex = 9;
            this.node16.Name = "node16";
            this.node16.Text = "node16";
            // 
            // cell16
            // 
            this.cell16.Editable = false;
            this.cell16.Name = "cell16";
            this.cell16.StyleMouseOver = null;
            // 
            // node17
            // 
            this.node17.Cells.Add(this.cell17);
            this.node17.CheckBoxVisible = true;
            this.node17.Editable = false;
            this.node17.Expanded = true;
            this.node17.ImageIndex = 13;
            this.node17.Name = "node17";
            this.node17.Text = "node17";
            // 
            // cell17
            // 
            this.cell17.Editable = false;
            this.cell17.Name = "cell17";
            this.cell17.StyleMouseOver = null;
            // 
            // node18
            // 
            this.node18.Cells.Add(this.cell18);
            this.node18.CheckBoxVisible = true;
            this.node18.Editable = false;
            this.node18.Expanded = true;
            this.node18.ImageIndex = 12;
            this.node18.Name = "node18";
            this.node18.Text = "node18";
            // 
            // cell18
            // 
            this.cell18.Editable = false;
            this.cell18.Name = "cell18";
            this.cell18.StyleMouseOver = null;
            // 
            // node19
            // 
            this.node19.Cells.Add(this.cell19);
            this.node19.CheckBoxVisible = true;
            this.node19.Editable = false;
            this.node19.Expanded = true;
            this.node19.ImageIndex = 24;
            this.node19.Name = "node19";
            this.node19.Text = "node19";
            // 
            // cell19
            // 
            this.cell19.Editable = false;
            this.cell19.Name = "cell19";
            this.cell19.StyleMouseOver = null;
            // 
            // node20
            // 
            this.node20.Cells.Add(this.cell20);
            this.node20.CheckBoxVisible = true;
            this.node20.Editable = false;
            this.node20.Expanded = true;
            this.node20.ImageIndex = 25;
            this.node20.Name = "node20";
            this.node20.Text = "node20";
            // 
            // cell20
            // 
            this.cell20.Editable = false;
            this.cell20.Name = "cell20";
            this.cell20.StyleMouseOver = null;
            // 
            // node21
            // 
            this.node21.Cells.Add(this.cell21);
            this.node21.CheckBoxVisible = true;
            this.node21.Editable = false;
            this.node21.Expanded = true;
            this.node21.ImageIndex = 25;
            this.node21.Name = "node21";
            this.node21.Text = "node21";
            // 
            // cell21
            // 
            this.cell21.Editable = false;
            this.cell21.Name = "cell21";
            this.cell21.StyleMouseOver = null;
            // 
            // node22
            // 
            this.node22.Cells.Add(this.cell22);
            this.node22.CheckBoxVisible = true;
            this.node22.Editable = false;
            this.node22.Expanded = true;
            this.node22.ImageIndex = 26;
            this.node22.Name = "node22";
            this.node22.Text = "node22";
            // 
            // cell22
            // 
            this.cell22.Name = "cell22";
            this.cell22.StyleMouseOver = null;
            // 
            // node23
            // 
            this.node23.Cells.Add(this.cell23);
            this.node23.CheckBoxVisible = true;
            this.node23.Editable = false;
            this.node23.Expanded = true;
            this.node23.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            this.node23.ImageIndex = 11;
            this.node23.Name = "node23";
            this.node23.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node24,
            this.node25,
            this.node26,
            this.node27,
            this.node28,
            this.node29,
            this.node30,
            this.node31,
            this.node32});
            this.node23.NodesColumns.Add(this.columnHeader3);
            this.node23.NodesColumns.Add(this.columnHeader4);
            this.node23.NodesColumnsHeaderVisible = false;
            this.node23.Text = "Business date";
            // 
            // cell23
            // 
            this.cell23.Editable = false;
            this.cell23.Name = "cell23";
            this.cell23.StyleMouseOver = null;
            // 
            // node24
            // 
            this.node24.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node24.CheckBoxVisible = true;
            this.node24.Name = "node24";
            this.node24.Text = "node24";
            // 
            // node25
            // 
            this.node25.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node25.CheckBoxVisible = true;
            this.node25.Name = "node25";
            this.node25.Text = "node25";
            // 
            // node26
            // 
            this.node26.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node26.CheckBoxVisible = true;
            this.node26.Name = "node26";
            this.node26.Text = "node26";
            // 
            // node27
            // 
            this.node27.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node27.CheckBoxVisible = true;
            this.node27.Name = "node27";
            this.node27.Text = "node27";
            // 
            // node28
            // 
            this.node28.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node28.CheckBoxVisible = true;
            this.node28.Name = "node28";
            this.node28.Text = "node28";
            // 
            // node29
            // 
            this.node29.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node29.CheckBoxVisible = true;
            this.node29.Name = "node29";
            this.node29.Text = "node29";
            // 
            // node30
            // 
            this.node30.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.node30.CheckBoxVisible = true;
            this.node30.Checked = true;
            this.node30.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node30.Name = "node30";
            this.node30.Text = "node30";
            // 
            // node31
            // 
            this.node31.Cells.Add(this.cell24);
            this.node31.CheckBoxVisible = true;
            this.node31.Editable = false;
            this.node31.Name = "node31";
            this.node31.Text = "To";
            // 
            // cell24
            // 
            this.cell24.Editable = false;
            this.cell24.EditorType = DevComponents.AdvTree.eCellEditorType.Custom;
            this.cell24.HostedControl = this.spDateToValue;
            this.cell24.Name = "cell24";
            this.cell24.StyleMouseOver = null;
            // 
            // node32
            // 
            this.node32.Cells.Add(this.cell25);
            this.node32.CheckBoxVisible = true;
            this.node32.Editable = false;
            this.node32.Expanded = true;
            this.node32.Name = "node32";
            this.node32.Text = "From";
            // 
            // cell25
            // 
            this.cell25.Editable = false;
            this.cell25.EditorType = DevComponents.AdvTree.eCellEditorType.Custom;
            this.cell25.HostedControl = this.spDateFromValue;
            this.cell25.Name = "cell25";
            this.cell25.StyleMouseOver = null;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "Column";
            this.columnHeader3.Width.Absolute = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "columnHeader4";
            this.columnHeader4.Text = "Column";
            this.columnHeader4.Width.Absolute = 130;
            // 
            // node33
            // 
            this.node33.Cells.Add(this.cell26);
            this.node33.CheckBoxVisible = true;
            this.node33.Editable = false;
            this.node33.Expanded = true;
            this.node33.ImageIndex = 19;
            this.node33.Name = "node33";
            this.node33.Text = "node33";
            // 
            // cell26
            // 
            this.cell26.Name = "cell26";
            this.cell26.StyleMouseOver = null;
            // 
            // node34
            // 
            this.node34.Editable = false;
            this.node34.Expanded = true;
            this.node34.ImageIndex = 21;
            this.node34.Name = "node34";
            this.node34.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node35,
            this.node36,
            this.node37});
            this.node34.NodesColumns.Add(this.columnHeader5);
            this.node34.NodesColumns.Add(this.columnHeader6);
            this.node34.NodesColumnsHeaderVisible = false;
            this.node34.Text = "Amount";
            // 
            // node35
            // 
            this.node35.Cells.Add(this.cell27);
            this.node35.CheckBoxVisible = true;
            this.node35.Editable = false;
            this.node35.Expanded = true;
            this.node35.Name = "node35";
            this.node35.Text = "node2";
            // 
            // cell27
            // 
            this.cell27.EditorType = DevComponents.AdvTree.eCellEditorType.Custom;
            this.cell27.HostedControl = this.TxtTextValue;
            this.cell27.Name = "cell27";
            this.cell27.StyleMouseOver = null;
            // 
            // node36
            // 
            this.node36.Cells.Add(this.cell28);
            this.node36.CheckBoxVisible = true;
            this.node36.Editable = false;
            this.node36.Expanded = true;
            this.node36.Name = "node36";
            this.node36.Text = "node11";
            // 
            // cell28
            // 
            this.cell28.EditorType = DevComponents.AdvTree.eCellEditorType.Custom;
            this.cell28.HostedControl = this.TxtFromDecimalValue;
            this.cell28.Name = "cell28";
            this.cell28.StyleMouseOver = null;
            // 
            // node37
            // 
            this.node37.Cells.Add(this.cell29);
            this.node37.CheckBoxVisible = true;
            this.node37.Editable = false;
            this.node37.Expanded = true;
            this.node37.Name = "node37";
            this.node37.Text = "node8";
            // 
            // cell29
            // 
            this.cell29.EditorType = DevComponents.AdvTree.eCellEditorType.Custom;
            this.cell29.HostedControl = this.TxtToDecimalValue;
            this.cell29.Name = "cell29";
            this.cell29.StyleMouseOver = null;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Name = "columnHeader5";
            this.columnHeader5.Text = "Column";
            this.columnHeader5.Width.Absolute = 125;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Name = "columnHeader6";
            this.columnHeader6.Text = "Column";
            this.columnHeader6.Width.Absolute = 130;
            // 
            // node38
            // 
            this.node38.Cells.Add(this.cell30);
            this.node38.CheckBoxVisible = true;
            this.node38.Editable = false;
            this.node38.Expanded = true;
            this.node38.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            this.node38.ImageIndex = 22;
            this.node38.Name = "node38";
            this.node38.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node39});
            this.node38.NodesColumns.Add(this.columnHeader7);
            this.node38.NodesColumns.Add(this.columnHeader8);
            this.node38.NodesColumnsHeaderVisible = false;
            this.node38.Text = "Currency";
            // 
            // cell30
            // 
            this.cell30.Editable = false;
            this.cell30.Name = "cell30";
            this.cell30.StyleMouseOver = null;
            // 
            // node39
            // 
            this.node39.Cells.Add(this.cell31);
            this.node39.Editable = false;
            this.node39.Name = "node39";
            this.node39.NodesColumnsHeaderVisible = false;
            // 
            // cell31
            // 
            this.cell31.EditorType = DevComponents.AdvTree.eCellEditorType.Custom;
            this.cell31.HostedControl = this.cmbCurrency;
            this.cell31.Name = "cell31";
            this.cell31.StyleMouseOver = null;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Name = "columnHeader7";
            this.columnHeader7.Text = "Column";
            this.columnHeader7.Width.Absolute = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Name = "columnHeader8";
            this.columnHeader8.Text = "Column";
            this.columnHeader8.Width.Absolute = 130;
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
            // ReportFilterControl
            // 
            this.Controls.Add(this.mPanel);
            this.Name = "ReportFilterControl";
            this.Size = new System.Drawing.Size(473, 589);
            this.mPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvFields)).EndInit();
            this.tvFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDateToValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDateFromValue)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        
        /// <summary>
        /// Docked to fill the control and sized like it; its only child is tvFields, which also
        /// fills it.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx mPanel;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        /// <summary>
        /// Top-level columns: the first shows node text, and the second stretches to fill the
        /// remaining width.
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        /// <summary>
        /// Column pairs for the child rows of the Business date, Amount and Currency groups, in
        /// that order.
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.ColumnHeader columnHeader4;
        private DevComponents.AdvTree.ColumnHeader columnHeader5;
        private DevComponents.AdvTree.ColumnHeader columnHeader6;
        private DevComponents.AdvTree.ColumnHeader columnHeader7;
        private DevComponents.AdvTree.ColumnHeader columnHeader8;
        /// <summary>
        /// Images come from the resource stream, and every node's ImageIndex is a position in this
        /// list, so reordering or removing entries changes the icons shown.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Hosted in the "To" row; it starts disabled and shows dates as dd/MM/yyyy with weeks
        /// starting Monday.
        /// </summary>
        private ValvoNia.UI.SpDateTimeInput spDateToValue;
        private ValvoNia.UI.SpDateTimeInput spDateFromValue;
        /// <summary>
        /// Bound items must expose Name (shown) and Code (value) members; DropDownList allows only
        /// listed entries.
        /// </summary>
        private ElnoRa.SpComboBox cmbCurrency;
        /// <summary>
        /// Hosted in node37, while the From box sits in node36.
        /// </summary>
        private ElnoRa.SPTextBox TxtToDecimalValue;
        private ElnoRa.SPTextBox TxtFromDecimalValue;
        /// <summary>
        /// Cell editing is enabled, and node paths use ";" as separator.
        /// </summary>
        private ElnoRa.SpTreeView tvFields;
        /// <summary>
        /// Hosted in node35, the first row of the Amount group.
        /// </summary>
        private ElnoRa.SPTextBox TxtTextValue;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Cell cell1;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.Cell cell2;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.Cell cell3;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.AdvTree.Cell cell4;
        private DevComponents.AdvTree.Node node5;
        private DevComponents.AdvTree.Cell cell5;
        private DevComponents.AdvTree.Node node6;
        private DevComponents.AdvTree.Cell cell6;
        private DevComponents.AdvTree.Node node7;
        private DevComponents.AdvTree.Cell cell7;
        private DevComponents.AdvTree.Node node8;
        private DevComponents.AdvTree.Cell cell8;
        private DevComponents.AdvTree.Node node9;
        private DevComponents.AdvTree.Cell cell9;
        private DevComponents.AdvTree.Node node10;
        private DevComponents.AdvTree.Cell cell10;
        private DevComponents.AdvTree.Node node11;
        private DevComponents.AdvTree.Cell cell11;
        private DevComponents.AdvTree.Node node12;
        private DevComponents.AdvTree.Cell cell12;
        private DevComponents.AdvTree.Node node13;
        private DevComponents.AdvTree.Cell cell13;
        private DevComponents.AdvTree.Node node14;
        private DevComponents.AdvTree.Cell cell14;
        private DevComponents.AdvTree.Node node15;
        private DevComponents.AdvTree.Cell cell15;
        private DevComponents.AdvTree.Node node16;
        private DevComponents.AdvTree.Cell cell16;
        private DevComponents.AdvTree.Node node17;
        private DevComponents.AdvTree.Cell cell17;
        private DevComponents.AdvTree.Node node18;
        private DevComponents.AdvTree.Cell cell18;
        private DevComponents.AdvTree.Node node19;
        private DevComponents.AdvTree.Cell cell19;
        private DevComponents.AdvTree.Node node20;
        private DevComponents.AdvTree.Cell cell20;
        private DevComponents.AdvTree.Node node21;
        private DevComponents.AdvTree.Cell cell21;
        private DevComponents.AdvTree.Node node22;
        private DevComponents.AdvTree.Cell cell22;
        /// <summary>
        /// Business date group whose children node24 to node30 are radio-style, with node30 checked
        /// at start; node31 and node32 host the To and From date inputs.
        /// </summary>
        private DevComponents.AdvTree.Node node23;
        private DevComponents.AdvTree.Cell cell23;
        private DevComponents.AdvTree.Node node24;
        private DevComponents.AdvTree.Node node25;
        private DevComponents.AdvTree.Node node26;
        private DevComponents.AdvTree.Node node27;
        private DevComponents.AdvTree.Node node28;
        private DevComponents.AdvTree.Node node29;
        private DevComponents.AdvTree.Node node30;
        private DevComponents.AdvTree.Node node31;
        private DevComponents.AdvTree.Cell cell24;
        private DevComponents.AdvTree.Node node32;
        private DevComponents.AdvTree.Cell cell25;
        private DevComponents.AdvTree.Node node33;
        private DevComponents.AdvTree.Cell cell26;
        /// <summary>
        /// Amount group without its own check box.
        /// </summary>
        private DevComponents.AdvTree.Node node34;
        private DevComponents.AdvTree.Node node35;
        private DevComponents.AdvTree.Cell cell27;
        private DevComponents.AdvTree.Node node36;
        private DevComponents.AdvTree.Cell cell28;
        private DevComponents.AdvTree.Node node37;
        private DevComponents.AdvTree.Cell cell29;
        /// <summary>
        /// Currency group whose single child node39 hosts cmbCurrency and shows no check box.
        /// </summary>
        private DevComponents.AdvTree.Node node38;
        private DevComponents.AdvTree.Cell cell30;
        private DevComponents.AdvTree.Node node39;
        private DevComponents.AdvTree.Cell cell31;
	}
}
