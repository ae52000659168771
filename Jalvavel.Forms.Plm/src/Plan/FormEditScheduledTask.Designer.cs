namespace Jalvavel.Forms.Plm.Plan
{
    public class FormEditScheduledTask : FormBaseDialog
    {
        private ElnoRa.IntegerInputColumn clmNbUnit;
        internal ElnoRa.SPTextBoxMesureColumn tsiLoadColumn;
        internal ElnoRa.Data.DbSearchTextBoxColumn rscIdColumn;
        private ElnoRa.SP_TextBoxDataGridViewColumn clmTaskName;
        private DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn clmTaiDate;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlHeader;
        internal System.Windows.Forms.BindingSource bsTaskItemTable;
        private DevComponents.DotNetBar.LabelX lblUnScheduledTaskName;
        private ElnoRa.SPTextBox tbxUnScheduledItem_Name;
        internal System.Windows.Forms.BindingSource bsTaskRow;
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        private DevComponents.DotNetBar.Controls.GroupPanel grpProperties;
        private DevComponents.DotNetBar.Controls.GroupPanel grpScheduledTask;
        private DevComponents.DotNetBar.LabelX lblUnScheduledItem_Length;
        internal ElnoRa.SP_DataGridView dgvData;
        private ElnoRa.TexteBoxMesure txbUnScheduledTask_VpCalcul;

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormEditScheduledTask()
        {
            InitializeComponent();
            InitialiseDatagridView();
        }

        private void InitialiseDatagridView()
        {
            this.clmTaskName = new ElnoRa.SP_TextBoxDataGridViewColumn();
            this.clmTaiDate = new DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn();
            this.tsiLoadColumn = new ElnoRa.SPTextBoxMesureColumn();
            this.rscIdColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("rscNameForeignKeyColumn  _objectsSrc = objectsSrc1", "Res_Id", "ResourceName_Field", "Resource_Id");
            this.clmNbUnit = new ElnoRa.IntegerInputColumn();
            // 
            // clmTaskName
            // 
            this.clmTaskName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.clmTaskName.DataPropertyName = "Tai_Description";
            this.clmTaskName.ForbiddenChar = null;
            this.clmTaskName.HeaderText = "Nom de tâche";
            this.clmTaskName.Name = "clmTaskName";
            this.clmTaskName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmTaskName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmTaskName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // clmTaiDate
            // 
            this.clmTaiDate.AllowEmptyState = false;
            this.clmTaiDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.clmTaiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.clmTaiDate.ButtonDropDown.Visible = true;
            this.clmTaiDate.DataPropertyName = "Tai_DateTimeBegin";
            // 
            // 
            // 
            this.clmTaiDate.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.clmTaiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.clmTaiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.clmTaiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.clmTaiDate.MonthCalendar.DisplayMonth = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.clmTaiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.clmTaiDate.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.clmTaiDate.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            // 
            // 
            // 
            this.clmTaiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.clmTaiDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.clmTaiDate.Name = "clmTaiDate";
            this.clmTaiDate.HeaderText = "Date de début prévue";
            this.clmTaiDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmTaiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.clmTaiDate.CustomFormat = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern + " " +
                ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern;
            this.clmTaiDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            // 
            // tsiLoadColumn
            // 
            this.tsiLoadColumn.DataPropertyName = "Rsv_LoadCapacity";
            this.tsiLoadColumn.HeaderText = "Charge allouée";
            this.tsiLoadColumn.MinimumValue = 0D;
            this.tsiLoadColumn.Name = "tsiLoadColumn";
            this.tsiLoadColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.tsiLoadColumn.Type = ValvoNia.Base.Enums.MeasurementType.Temps2;
            this.tsiLoadColumn.NbDecimale = 3;

            // 
            // rscIdColumn
            // 
            this.rscIdColumn.HeaderText = "Resource";
            // 
            // clmNbUnit
            // 
            this.clmNbUnit.DataPropertyName = "UnscheduledTask_NbUnits";
            this.clmNbUnit.HeaderText = "Nb Unités";
            this.clmNbUnit.Name = "clmNbUnit";
            this.clmNbUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmNbUnit.ShowUpDown = true;
            this.clmNbUnit.Increment = 1;
            this.clmNbUnit.MinValue = 1;
            this.clmNbUnit.MaxValue = 100;

            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTaskName,
            this.clmTaiDate ,
            this.tsiLoadColumn,
            this.rscIdColumn,
            this.clmNbUnit});

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditScheduledTask));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.pnlHeader = new DevComponents.DotNetBar.PanelEx();
            this.grpProperties = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.bsTaskRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblUnScheduledItem_Length = new DevComponents.DotNetBar.LabelX();
            this.lblUnScheduledTaskName = new DevComponents.DotNetBar.LabelX();
            this.tbxUnScheduledItem_Name = new ElnoRa.SPTextBox();
            this.bsTaskItemTable = new System.Windows.Forms.BindingSource(this.components);
            this.dgvData = new ElnoRa.SP_DataGridView();
            this.grpScheduledTask = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txbUnScheduledTask_VpCalcul = new ElnoRa.TexteBoxMesure();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.grpProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTaskRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTaskItemTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.grpScheduledTask.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
            this.stateBar.Location = new System.Drawing.Point(0, 335);
            this.stateBar.Size = new System.Drawing.Size(630, 42);
            // 
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.grpScheduledTask);
            this.pnlPrincipal.Controls.Add(this.pnlHeader);
            this.pnlPrincipal.Size = new System.Drawing.Size(630, 335);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnClose
            //
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Fermer";
            // 
            // pnlHeader
            //
            this.pnlHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.pnlHeader.Controls.Add(this.grpProperties);
            this.pnlHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(630, 103);
            this.pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHeader.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.TabIndex = 0;

            // 
            // grpProperties
            // 
            this.grpProperties.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.grpProperties.Controls.Add(this.txbUnScheduledTask_VpCalcul);
            this.grpProperties.Controls.Add(this.lblUnScheduledItem_Length);
            this.grpProperties.Controls.Add(this.lblUnScheduledTaskName);
            this.grpProperties.Controls.Add(this.tbxUnScheduledItem_Name);
            this.grpProperties.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpProperties.Location = new System.Drawing.Point(12, 11);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Size = new System.Drawing.Size(606, 72);
            // 
            // 
            // 
            this.grpProperties.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpProperties.Style.BackColorGradientAngle = 90;
            this.grpProperties.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpProperties.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpProperties.Style.BorderBottomWidth = 1;
            this.grpProperties.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpProperties.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpProperties.Style.BorderLeftWidth = 1;
            this.grpProperties.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpProperties.Style.BorderRightWidth = 1;
            this.grpProperties.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpProperties.Style.BorderTopWidth = 1;
            this.grpProperties.Style.CornerDiameter = 4;
            this.grpProperties.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpProperties.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpProperties.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpProperties.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpProperties.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpProperties.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpProperties.TabIndex = 2;
            this.grpProperties.Text = "Propriétés";
            // bsTaskRow
            // 
            this.bsTaskRow.DataSource = typeof(NormeLin.Plm.Plan.Task.Task_Row);
            // 
            // lblUnScheduledItem_Length
            // 
            this.lblUnScheduledItem_Length.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnScheduledItem_Length.Location = new System.Drawing.Point(385, 9);
            this.lblUnScheduledItem_Length.Name = "lblUnScheduledItem_Length";
            this.lblUnScheduledItem_Length.Size = new System.Drawing.Size(98, 23);
            this.lblUnScheduledItem_Length.TabIndex = 2;
            this.lblUnScheduledItem_Length.Text = "Longueur Produit :";
            // 
            // lblUnScheduledTaskName
            // 
            this.lblUnScheduledTaskName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnScheduledTaskName.Location = new System.Drawing.Point(15, 9);
            this.lblUnScheduledTaskName.Name = "lblUnScheduledTaskName";
            this.lblUnScheduledTaskName.Size = new System.Drawing.Size(98, 23);
            this.lblUnScheduledTaskName.TabIndex = 1;
            this.lblUnScheduledTaskName.Text = "Nom :";
            // 
            // tbxUnScheduledItem_Name
            // 
            this.tbxUnScheduledItem_Name.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTaskRow, "Tai_Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnScheduledItem_Name.Border.Class = "TextBoxBorder";
            this.tbxUnScheduledItem_Name.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxUnScheduledItem_Name.Location = new System.Drawing.Point(119, 12);
            this.tbxUnScheduledItem_Name.Name = "tbxUnScheduledItem_Name";
            this.tbxUnScheduledItem_Name.ReadOnly = true;
            this.tbxUnScheduledItem_Name.Size = new System.Drawing.Size(214, 20);
            this.tbxUnScheduledItem_Name.TabIndex = 0;
            // 

            // bsTaskItemTable
            // 
            this.bsTaskItemTable.DataSource = typeof(NormeLin.Plm.Plan.TaskItem.TaskItem_Table);
            // 
            // dgvData
            // 
            this.dgvData.AllowExpandButtons = false;
            this.dgvData.AllowUserToAddRows = true;
            this.dgvData.AllowUserToChangeEditGrid = true;
            this.dgvData.AllowUserToDeleteRows = true;
            this.dgvData.AllowUserToResizeColumns = true;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.BackgroundColor = System.Drawing.Color.White;
            this.dgvData.CanEditGrid = true;
            this.dgvData.CanShowToolBar = false;
            this.dgvData.ColumnHeaderVisible = true;
            this.dgvData.DataMember = "";
            this.dgvData.DataSource = this.bsTaskItemTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.EditGrid = true;
            this.dgvData.EnableButtonNewInBar = true;
            this.dgvData.EnableButtonSupprInBar = true;
            this.dgvData.EnableWaitAnim = false;
            this.dgvData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvData.Location = new System.Drawing.Point(15, 12);
            this.dgvData.Margin = new System.Windows.Forms.Padding(4);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = true;
            this.dgvData.SaveConfig = true;
            this.dgvData.ShowColumnContextMenu = true;
            this.dgvData.ShowToolBar = false;
            this.dgvData.Size = new System.Drawing.Size(569, 159);
            this.dgvData.SortString = null;
            this.dgvData.SupportFiltering = false;
            this.dgvData.TabIndex = 2;
            this.dgvData.VirtualMode = false;
            // 
            // grpScheduledTask
            // 
            this.grpScheduledTask.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpScheduledTask.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.grpScheduledTask.Controls.Add(this.dgvData);
            this.grpScheduledTask.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpScheduledTask.Location = new System.Drawing.Point(12, 114);
            this.grpScheduledTask.Name = "grpScheduledTask";
            this.grpScheduledTask.Size = new System.Drawing.Size(606, 208);
            // 
            // 
            // 
            this.grpScheduledTask.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpScheduledTask.Style.BackColorGradientAngle = 90;
            this.grpScheduledTask.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpScheduledTask.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpScheduledTask.Style.BorderBottomWidth = 1;
            this.grpScheduledTask.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpScheduledTask.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpScheduledTask.Style.BorderLeftWidth = 1;
            this.grpScheduledTask.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpScheduledTask.Style.BorderRightWidth = 1;
            this.grpScheduledTask.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpScheduledTask.Style.BorderTopWidth = 1;
            this.grpScheduledTask.Style.CornerDiameter = 4;
            this.grpScheduledTask.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpScheduledTask.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpScheduledTask.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpScheduledTask.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpScheduledTask.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpScheduledTask.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpScheduledTask.TabIndex = 3;
            this.grpScheduledTask.Text = "groupPanel2";
            // 
            // txbUnScheduledTask_VpCalcul
            // 
            this.txbUnScheduledTask_VpCalcul.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsTaskRow, "Tai_VpCalcul", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txbUnScheduledTask_VpCalcul.BackColor = System.Drawing.Color.Transparent;
            this.txbUnScheduledTask_VpCalcul.Location = new System.Drawing.Point(489, 12);
            this.txbUnScheduledTask_VpCalcul.MaximumSize = new System.Drawing.Size(1000, 20);
            this.txbUnScheduledTask_VpCalcul.Margin = new System.Windows.Forms.Padding(0);
            this.txbUnScheduledTask_VpCalcul.MinimumSize = new System.Drawing.Size(60, 20);
            this.txbUnScheduledTask_VpCalcul.MinimumValue = 0D;
            this.txbUnScheduledTask_VpCalcul.Name = "txbUnScheduledTask_VpCalcul";
            this.txbUnScheduledTask_VpCalcul.ReadOnly = true;
            this.txbUnScheduledTask_VpCalcul.Size = new System.Drawing.Size(114, 20);
            this.txbUnScheduledTask_VpCalcul.SP_Nb_Decimale = 3;
            this.txbUnScheduledTask_VpCalcul.SP_Type = ValvoNia.Base.Enums.MeasurementType.Temps2;
            this.txbUnScheduledTask_VpCalcul.SP_Type_Int = 16;
            this.txbUnScheduledTask_VpCalcul.TabIndex = 4;
            this.txbUnScheduledTask_VpCalcul.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // FormEditScheduledTask
            //
            this.ClientSize = new System.Drawing.Size(630, 377);
            this.DoubleBuffered = true;
            this.HelpId = 129;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEditScheduledTask";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edition des tâches déjà ordonnancées";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.grpProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsTaskRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTaskItemTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.grpScheduledTask.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
