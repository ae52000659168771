namespace Jalvavel.Forms.Plm.Analysis {
    partial class FormWorkstationFbkDetails {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkstationFbkDetails));
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlInformation = new DevComponents.DotNetBar.PanelEx();
            this.laTotFab = new ElnoRa.LongTimeSpanEdit();
            this.grpTime = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbRmttotnp0 = new ElnoRa.SPTextBox();
            this.tbRmt14 = new ElnoRa.SPTextBox();
            this.tbRmt20 = new ElnoRa.SPTextBox();
            this.tbRmt15 = new ElnoRa.SPTextBox();
            this.lblRmttotnp0 = new DevComponents.DotNetBar.LabelX();
            this.lblRmt20 = new DevComponents.DotNetBar.LabelX();
            this.lblRmt15 = new DevComponents.DotNetBar.LabelX();
            this.lblRmt14 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt18 = new ElnoRa.SPTextBox();
            this.lblRmt18 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt10 = new ElnoRa.SPTextBox();
            this.lblRmt10 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt9 = new ElnoRa.SPTextBox();
            this.lblRmt9 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt6 = new ElnoRa.SPTextBox();
            this.lblRmt6 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt5 = new ElnoRa.SPTextBox();
            this.lblRmt5 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt4 = new ElnoRa.SPTextBox();
            this.lblRmt4 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt21 = new ElnoRa.SPTextBox();
            this.lblRmt21 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt13 = new ElnoRa.SPTextBox();
            this.lblRmt13 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt3 = new ElnoRa.SPTextBox();
            this.lblRmt3 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt2 = new ElnoRa.SPTextBox();
            this.lblRmt2 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt19 = new ElnoRa.SPTextBox();
            this.lblRmt19 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt12 = new ElnoRa.SPTextBox();
            this.lblRmt12 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt17 = new ElnoRa.SPTextBox();
            this.lblRmt17 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt11 = new ElnoRa.SPTextBox();
            this.lblRmt11 = new DevComponents.DotNetBar.LabelX();
            this.tbRmt7 = new ElnoRa.SPTextBox();
            this.lblRmt7 = new DevComponents.DotNetBar.LabelX();
            this.lblRmt1 = new DevComponents.DotNetBar.LabelX();
            this.grpCoulee = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtFournisseur = new ElnoRa.SPTextBox();
            this.lblFournisseur = new DevComponents.DotNetBar.LabelX();
            this.txtCoulee = new ElnoRa.SPTextBox();
            this.labelCoulee = new DevComponents.DotNetBar.LabelX();
            this.tiCompare = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlCompare = new DevComponents.DotNetBar.PanelEx();
            this.dgvCompare = new ElnoRa.SP_DataGridView();
            this.tiComposition = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlComposition = new DevComponents.DotNetBar.PanelEx();
            this.dgvComposition = new ElnoRa.SP_DataGridView();
            this.tiAlrMsg = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlAlrMsg = new DevComponents.DotNetBar.PanelEx();
            this.dgvAlrMsg = new ElnoRa.SP_DataGridView();
            this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
            this.tiRcm = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlRcm = new DevComponents.DotNetBar.PanelEx();
            this.grpConso = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbRcm5 = new ElnoRa.SPTextBox();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.tbRcm4 = new ElnoRa.SPTextBox();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.tbRcm3 = new ElnoRa.SPTextBox();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.tbRcm2 = new ElnoRa.SPTextBox();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.tbRcm1 = new ElnoRa.SPTextBox();
            this.lblRcm1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.pnlInformation.SuspendLayout();
            this.grpTime.SuspendLayout();
            this.grpCoulee.SuspendLayout();
            this.pnlCompare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompare)).BeginInit();
            this.pnlComposition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).BeginInit();
            this.pnlAlrMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlrMsg)).BeginInit();
            this.pnlRcm.SuspendLayout();
            this.grpConso.SuspendLayout();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.Size = new System.Drawing.Size(1000, 43);
            // 
            // bsFormEdit
            // 
            this.bsFormEdit.DataSource = typeof(NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlRcm);
            this.pnlPrincipal.Controls.Add(this.pnlAlrMsg);
            this.pnlPrincipal.Controls.Add(this.pnlInformation);
            this.pnlPrincipal.Controls.Add(this.pnlCompare);
            this.pnlPrincipal.Controls.Add(this.pnlComposition);
            this.pnlPrincipal.Controls.Add(this.tabStrip1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1000, 372);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bar1
            // 
            this.bar1.Location = new System.Drawing.Point(0, 415);
            this.bar1.Size = new System.Drawing.Size(1000, 26);
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = false;
            this.tabStrip1.CloseButtonVisible = false;
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.ForeColor = System.Drawing.Color.Black;
            this.tabStrip1.Location = new System.Drawing.Point(0, 0);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tiGeneral;
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip1.ShowFocusRectangle = false;
            this.tabStrip1.Size = new System.Drawing.Size(1000, 27);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStrip1.TabIndex = 0;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tiGeneral);
            this.tabStrip1.Tabs.Add(this.tiCompare);
            this.tabStrip1.Tabs.Add(this.tiComposition);
            this.tabStrip1.Tabs.Add(this.tiAlrMsg);
            this.tabStrip1.Tabs.Add(this.tiRcm);
            this.tabStrip1.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlInformation;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // pnlInformation
            // 
            this.pnlInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlInformation.Controls.Add(this.laTotFab);
            this.pnlInformation.Controls.Add(this.grpTime);
            this.pnlInformation.Controls.Add(this.grpCoulee);
            this.pnlInformation.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformation.Location = new System.Drawing.Point(0, 27);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(1000, 345);
            this.pnlInformation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInformation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInformation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInformation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInformation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInformation.Style.GradientAngle = 90;
            this.pnlInformation.TabIndex = 2;
            // 
            // laTotFab
            // 
            // 
            // 
            // 
            this.laTotFab.Border.Class = "TextBoxBorder";
            this.laTotFab.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.laTotFab.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsFormEdit, "LaTotFab", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.laTotFab.DisabledBackColor = System.Drawing.Color.White;
            this.laTotFab.EditSecond = true;
            this.laTotFab.ErrorInvalid = false;
            this.laTotFab.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.laTotFab.FocusHighlightEnabled = true;
            this.laTotFab.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laTotFab.InputChar = '_';
            this.laTotFab.Location = new System.Drawing.Point(159, 51);
            this.laTotFab.MaxLength = 10;
            this.laTotFab.Name = "laTotFab";
            this.laTotFab.PreventEnterBeep = true;
            this.laTotFab.Size = new System.Drawing.Size(85, 20);
            this.laTotFab.TabIndex = 2;
            this.laTotFab.ValueType = ElnoRa.ValueType.Seconds;
            // 
            // grpTime
            // 
            this.grpTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpTime.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpTime.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpTime.Controls.Add(this.tbRmttotnp0);
            this.grpTime.Controls.Add(this.tbRmt14);
            this.grpTime.Controls.Add(this.tbRmt20);
            this.grpTime.Controls.Add(this.tbRmt15);
            this.grpTime.Controls.Add(this.lblRmttotnp0);
            this.grpTime.Controls.Add(this.lblRmt20);
            this.grpTime.Controls.Add(this.lblRmt15);
            this.grpTime.Controls.Add(this.lblRmt14);
            this.grpTime.Controls.Add(this.tbRmt18);
            this.grpTime.Controls.Add(this.lblRmt18);
            this.grpTime.Controls.Add(this.tbRmt10);
            this.grpTime.Controls.Add(this.lblRmt10);
            this.grpTime.Controls.Add(this.tbRmt9);
            this.grpTime.Controls.Add(this.lblRmt9);
            this.grpTime.Controls.Add(this.tbRmt6);
            this.grpTime.Controls.Add(this.lblRmt6);
            this.grpTime.Controls.Add(this.tbRmt5);
            this.grpTime.Controls.Add(this.lblRmt5);
            this.grpTime.Controls.Add(this.tbRmt4);
            this.grpTime.Controls.Add(this.lblRmt4);
            this.grpTime.Controls.Add(this.tbRmt21);
            this.grpTime.Controls.Add(this.lblRmt21);
            this.grpTime.Controls.Add(this.tbRmt13);
            this.grpTime.Controls.Add(this.lblRmt13);
            this.grpTime.Controls.Add(this.tbRmt3);
            this.grpTime.Controls.Add(this.lblRmt3);
            this.grpTime.Controls.Add(this.tbRmt2);
            this.grpTime.Controls.Add(this.lblRmt2);
            this.grpTime.Controls.Add(this.tbRmt19);
            this.grpTime.Controls.Add(this.lblRmt19);
            this.grpTime.Controls.Add(this.tbRmt12);
            this.grpTime.Controls.Add(this.lblRmt12);
            this.grpTime.Controls.Add(this.tbRmt17);
            this.grpTime.Controls.Add(this.lblRmt17);
            this.grpTime.Controls.Add(this.tbRmt11);
            this.grpTime.Controls.Add(this.lblRmt11);
            this.grpTime.Controls.Add(this.tbRmt7);
            this.grpTime.Controls.Add(this.lblRmt7);
            this.grpTime.Controls.Add(this.lblRmt1);
            this.grpTime.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpTime.Location = new System.Drawing.Point(12, 16);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(763, 234);
            // 
            // 
            // 
            this.grpTime.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpTime.Style.BackColorGradientAngle = 90;
            this.grpTime.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpTime.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTime.Style.BorderBottomWidth = 1;
            this.grpTime.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpTime.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTime.Style.BorderLeftWidth = 1;
            this.grpTime.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTime.Style.BorderRightWidth = 1;
            this.grpTime.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTime.Style.BorderTopWidth = 1;
            this.grpTime.Style.CornerDiameter = 4;
            this.grpTime.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpTime.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpTime.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpTime.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpTime.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpTime.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpTime.TabIndex = 30;
            this.grpTime.Text = "Temps";
            // 
            // tbRmttotnp0
            // 
            // 
            // 
            // 
            this.tbRmttotnp0.Border.Class = "TextBoxBorder";
            this.tbRmttotnp0.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmttotnp0.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "TempsTotalSansPause", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmttotnp0.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmttotnp0.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmttotnp0.FocusHighlightEnabled = true;
            this.tbRmttotnp0.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmttotnp0.Location = new System.Drawing.Point(664, 145);
            this.tbRmttotnp0.MaxLength = 3;
            this.tbRmttotnp0.Name = "tbRmttotnp0";
            this.tbRmttotnp0.Size = new System.Drawing.Size(85, 20);
            this.tbRmttotnp0.TabIndex = 39;
            this.tbRmttotnp0.Text = "0";
            // 
            // tbRmt14
            // 
            // 
            // 
            // 
            this.tbRmt14.Border.Class = "TextBoxBorder";
            this.tbRmt14.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt14.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "PcbComp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt14.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt14.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt14.FocusHighlightEnabled = true;
            this.tbRmt14.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt14.Location = new System.Drawing.Point(664, 67);
            this.tbRmt14.MaxLength = 3;
            this.tbRmt14.Name = "tbRmt14";
            this.tbRmt14.Size = new System.Drawing.Size(85, 20);
            this.tbRmt14.TabIndex = 33;
            this.tbRmt14.Text = "0";
            // 
            // tbRmt20
            // 
            // 
            // 
            // 
            this.tbRmt20.Border.Class = "TextBoxBorder";
            this.tbRmt20.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt20.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "PcbBloq", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt20.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt20.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt20.FocusHighlightEnabled = true;
            this.tbRmt20.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt20.Location = new System.Drawing.Point(664, 119);
            this.tbRmt20.MaxLength = 3;
            this.tbRmt20.Name = "tbRmt20";
            this.tbRmt20.Size = new System.Drawing.Size(85, 20);
            this.tbRmt20.TabIndex = 37;
            this.tbRmt20.Text = "0";
            // 
            // tbRmt15
            // 
            // 
            // 
            // 
            this.tbRmt15.Border.Class = "TextBoxBorder";
            this.tbRmt15.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt15.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "PcbNComp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt15.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt15.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt15.FocusHighlightEnabled = true;
            this.tbRmt15.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt15.Location = new System.Drawing.Point(664, 93);
            this.tbRmt15.MaxLength = 3;
            this.tbRmt15.Name = "tbRmt15";
            this.tbRmt15.Size = new System.Drawing.Size(85, 20);
            this.tbRmt15.TabIndex = 35;
            this.tbRmt15.Text = "0";
            // 
            // lblRmttotnp0
            // 
            this.lblRmttotnp0.AutoSize = true;
            // 
            // 
            // 
            this.lblRmttotnp0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmttotnp0.Location = new System.Drawing.Point(528, 148);
            this.lblRmttotnp0.Name = "lblRmttotnp0";
            this.lblRmttotnp0.Size = new System.Drawing.Size(24, 15);
            this.lblRmttotnp0.TabIndex = 38;
            this.lblRmttotnp0.Text = "TPSF";
            // 
            // lblRmt20
            // 
            this.lblRmt20.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt20.Location = new System.Drawing.Point(528, 122);
            this.lblRmt20.Name = "lblRmt20";
            this.lblRmt20.Size = new System.Drawing.Size(35, 15);
            this.lblRmt20.TabIndex = 36;
            this.lblRmt20.Text = "TPSBL";
            // 
            // lblRmt15
            // 
            this.lblRmt15.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt15.Location = new System.Drawing.Point(528, 96);
            this.lblRmt15.Name = "lblRmt15";
            this.lblRmt15.Size = new System.Drawing.Size(35, 15);
            this.lblRmt15.TabIndex = 34;
            this.lblRmt15.Text = "TPSNC";
            // 
            // lblRmt14
            // 
            this.lblRmt14.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt14.Location = new System.Drawing.Point(528, 70);
            this.lblRmt14.Name = "lblRmt14";
            this.lblRmt14.Size = new System.Drawing.Size(35, 15);
            this.lblRmt14.TabIndex = 32;
            this.lblRmt14.Text = "TPSC";
            // 
            // tbRmt18
            // 
            // 
            // 
            // 
            this.tbRmt18.Border.Class = "TextBoxBorder";
            this.tbRmt18.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt18.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CompteurArret", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt18.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt18.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt18.FocusHighlightEnabled = true;
            this.tbRmt18.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt18.Location = new System.Drawing.Point(404, 171);
            this.tbRmt18.MaxLength = 3;
            this.tbRmt18.Name = "tbRmt18";
            this.tbRmt18.Size = new System.Drawing.Size(85, 20);
            this.tbRmt18.TabIndex = 27;
            this.tbRmt18.Text = "0";
            // 
            // lblRmt18
            // 
            this.lblRmt18.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt18.Location = new System.Drawing.Point(268, 174);
            this.lblRmt18.Name = "lblRmt18";
            this.lblRmt18.Size = new System.Drawing.Size(35, 15);
            this.lblRmt18.TabIndex = 26;
            this.lblRmt18.Text = "NbrArr";
            // 
            // tbRmt10
            // 
            // 
            // 
            // 
            this.tbRmt10.Border.Class = "TextBoxBorder";
            this.tbRmt10.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt10.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "PrgIns", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt10.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt10.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt10.FocusHighlightEnabled = true;
            this.tbRmt10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt10.Location = new System.Drawing.Point(404, 145);
            this.tbRmt10.MaxLength = 3;
            this.tbRmt10.Name = "tbRmt10";
            this.tbRmt10.Size = new System.Drawing.Size(85, 20);
            this.tbRmt10.TabIndex = 25;
            this.tbRmt10.Text = "0";
            // 
            // lblRmt10
            // 
            this.lblRmt10.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt10.Location = new System.Drawing.Point(268, 148);
            this.lblRmt10.Name = "lblRmt10";
            this.lblRmt10.Size = new System.Drawing.Size(35, 15);
            this.lblRmt10.TabIndex = 24;
            this.lblRmt10.Text = "TPSCH";
            // 
            // tbRmt9
            // 
            // 
            // 
            // 
            this.tbRmt9.Border.Class = "TextBoxBorder";
            this.tbRmt9.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt9.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "MsgInf", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt9.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt9.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt9.FocusHighlightEnabled = true;
            this.tbRmt9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt9.Location = new System.Drawing.Point(404, 119);
            this.tbRmt9.MaxLength = 3;
            this.tbRmt9.Name = "tbRmt9";
            this.tbRmt9.Size = new System.Drawing.Size(85, 20);
            this.tbRmt9.TabIndex = 23;
            this.tbRmt9.Text = "0";
            // 
            // lblRmt9
            // 
            this.lblRmt9.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt9.Location = new System.Drawing.Point(268, 122);
            this.lblRmt9.Name = "lblRmt9";
            this.lblRmt9.Size = new System.Drawing.Size(29, 15);
            this.lblRmt9.TabIndex = 22;
            this.lblRmt9.Text = "MsgI";
            // 
            // tbRmt6
            // 
            // 
            // 
            // 
            this.tbRmt6.Border.Class = "TextBoxBorder";
            this.tbRmt6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "ErrPco", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt6.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt6.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt6.FocusHighlightEnabled = true;
            this.tbRmt6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt6.Location = new System.Drawing.Point(404, 93);
            this.tbRmt6.MaxLength = 3;
            this.tbRmt6.Name = "tbRmt6";
            this.tbRmt6.Size = new System.Drawing.Size(85, 20);
            this.tbRmt6.TabIndex = 21;
            this.tbRmt6.Text = "0";
            // 
            // lblRmt6
            // 
            this.lblRmt6.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt6.Location = new System.Drawing.Point(268, 96);
            this.lblRmt6.Name = "lblRmt6";
            this.lblRmt6.Size = new System.Drawing.Size(29, 15);
            this.lblRmt6.TabIndex = 20;
            this.lblRmt6.Text = "ErrPC";
            // 
            // tbRmt5
            // 
            // 
            // 
            // 
            this.tbRmt5.Border.Class = "TextBoxBorder";
            this.tbRmt5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "ErrCarg", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt5.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt5.FocusHighlightEnabled = true;
            this.tbRmt5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt5.Location = new System.Drawing.Point(404, 67);
            this.tbRmt5.MaxLength = 3;
            this.tbRmt5.Name = "tbRmt5";
            this.tbRmt5.Size = new System.Drawing.Size(85, 20);
            this.tbRmt5.TabIndex = 19;
            this.tbRmt5.Text = "0";
            // 
            // lblRmt5
            // 
            this.lblRmt5.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt5.Location = new System.Drawing.Point(268, 70);
            this.lblRmt5.Name = "lblRmt5";
            this.lblRmt5.Size = new System.Drawing.Size(29, 15);
            this.lblRmt5.TabIndex = 18;
            this.lblRmt5.Text = "ErrC";
            // 
            // tbRmt4
            // 
            // 
            // 
            // 
            this.tbRmt4.Border.Class = "TextBoxBorder";
            this.tbRmt4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Observations", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt4.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt4.FocusHighlightEnabled = true;
            this.tbRmt4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt4.Location = new System.Drawing.Point(404, 41);
            this.tbRmt4.MaxLength = 3;
            this.tbRmt4.Name = "tbRmt4";
            this.tbRmt4.Size = new System.Drawing.Size(85, 20);
            this.tbRmt4.TabIndex = 17;
            this.tbRmt4.Text = "0";
            // 
            // lblRmt4
            // 
            this.lblRmt4.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt4.Location = new System.Drawing.Point(268, 44);
            this.lblRmt4.Name = "lblRmt4";
            this.lblRmt4.Size = new System.Drawing.Size(29, 15);
            this.lblRmt4.TabIndex = 16;
            this.lblRmt4.Text = "Obs.";
            // 
            // tbRmt21
            // 
            // 
            // 
            // 
            this.tbRmt21.Border.Class = "TextBoxBorder";
            this.tbRmt21.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt21.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Ratio", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt21.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt21.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt21.FocusHighlightEnabled = true;
            this.tbRmt21.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt21.Location = new System.Drawing.Point(664, 41);
            this.tbRmt21.MaxLength = 3;
            this.tbRmt21.Name = "tbRmt21";
            this.tbRmt21.Size = new System.Drawing.Size(85, 20);
            this.tbRmt21.TabIndex = 31;
            this.tbRmt21.Text = "0";
            // 
            // lblRmt21
            // 
            this.lblRmt21.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt21.Location = new System.Drawing.Point(528, 44);
            this.lblRmt21.Name = "lblRmt21";
            this.lblRmt21.Size = new System.Drawing.Size(35, 15);
            this.lblRmt21.TabIndex = 30;
            this.lblRmt21.Text = "Rend.";
            // 
            // tbRmt13
            // 
            // 
            // 
            // 
            this.tbRmt13.Border.Class = "TextBoxBorder";
            this.tbRmt13.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt13.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "TpsSrFab", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt13.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt13.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt13.FocusHighlightEnabled = true;
            this.tbRmt13.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt13.Location = new System.Drawing.Point(664, 15);
            this.tbRmt13.MaxLength = 3;
            this.tbRmt13.Name = "tbRmt13";
            this.tbRmt13.Size = new System.Drawing.Size(85, 20);
            this.tbRmt13.TabIndex = 29;
            this.tbRmt13.Text = "0";
            // 
            // lblRmt13
            // 
            this.lblRmt13.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt13.Location = new System.Drawing.Point(528, 18);
            this.lblRmt13.Name = "lblRmt13";
            this.lblRmt13.Size = new System.Drawing.Size(35, 15);
            this.lblRmt13.TabIndex = 28;
            this.lblRmt13.Text = "TpsSR";
            // 
            // tbRmt3
            // 
            // 
            // 
            // 
            this.tbRmt3.Border.Class = "TextBoxBorder";
            this.tbRmt3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "NbPcb", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt3.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt3.FocusHighlightEnabled = true;
            this.tbRmt3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt3.Location = new System.Drawing.Point(404, 15);
            this.tbRmt3.MaxLength = 3;
            this.tbRmt3.Name = "tbRmt3";
            this.tbRmt3.Size = new System.Drawing.Size(85, 20);
            this.tbRmt3.TabIndex = 15;
            this.tbRmt3.Text = "0";
            // 
            // lblRmt3
            // 
            this.lblRmt3.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt3.Location = new System.Drawing.Point(268, 18);
            this.lblRmt3.Name = "lblRmt3";
            this.lblRmt3.Size = new System.Drawing.Size(29, 15);
            this.lblRmt3.TabIndex = 14;
            this.lblRmt3.Text = "NbPCB";
            // 
            // tbRmt2
            // 
            // 
            // 
            // 
            this.tbRmt2.Border.Class = "TextBoxBorder";
            this.tbRmt2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CarPcb", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt2.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt2.FocusHighlightEnabled = true;
            this.tbRmt2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt2.Location = new System.Drawing.Point(144, 173);
            this.tbRmt2.MaxLength = 3;
            this.tbRmt2.Name = "tbRmt2";
            this.tbRmt2.Size = new System.Drawing.Size(85, 20);
            this.tbRmt2.TabIndex = 13;
            this.tbRmt2.Text = "0";
            // 
            // lblRmt2
            // 
            this.lblRmt2.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt2.Location = new System.Drawing.Point(8, 176);
            this.lblRmt2.Name = "lblRmt2";
            this.lblRmt2.Size = new System.Drawing.Size(29, 15);
            this.lblRmt2.TabIndex = 12;
            this.lblRmt2.Text = "CarPC";
            // 
            // tbRmt19
            // 
            // 
            // 
            // 
            this.tbRmt19.Border.Class = "TextBoxBorder";
            this.tbRmt19.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt19.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Rebut", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt19.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt19.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt19.FocusHighlightEnabled = true;
            this.tbRmt19.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt19.Location = new System.Drawing.Point(144, 147);
            this.tbRmt19.MaxLength = 3;
            this.tbRmt19.Name = "tbRmt19";
            this.tbRmt19.Size = new System.Drawing.Size(85, 20);
            this.tbRmt19.TabIndex = 11;
            this.tbRmt19.Text = "0";
            // 
            // lblRmt19
            // 
            this.lblRmt19.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt19.Location = new System.Drawing.Point(8, 150);
            this.lblRmt19.Name = "lblRmt19";
            this.lblRmt19.Size = new System.Drawing.Size(35, 15);
            this.lblRmt19.TabIndex = 10;
            this.lblRmt19.Text = "Rebut";
            // 
            // tbRmt12
            // 
            // 
            // 
            // 
            this.tbRmt12.Border.Class = "TextBoxBorder";
            this.tbRmt12.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt12.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Fabrique", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt12.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt12.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt12.FocusHighlightEnabled = true;
            this.tbRmt12.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt12.Location = new System.Drawing.Point(144, 121);
            this.tbRmt12.MaxLength = 3;
            this.tbRmt12.Name = "tbRmt12";
            this.tbRmt12.Size = new System.Drawing.Size(85, 20);
            this.tbRmt12.TabIndex = 9;
            this.tbRmt12.Text = "0";
            // 
            // lblRmt12
            // 
            this.lblRmt12.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt12.Location = new System.Drawing.Point(8, 124);
            this.lblRmt12.Name = "lblRmt12";
            this.lblRmt12.Size = new System.Drawing.Size(35, 15);
            this.lblRmt12.TabIndex = 8;
            this.lblRmt12.Text = "Fabriqué";
            // 
            // tbRmt17
            // 
            // 
            // 
            // 
            this.tbRmt17.Border.Class = "TextBoxBorder";
            this.tbRmt17.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt17.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "PlateauxDefect", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt17.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt17.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt17.FocusHighlightEnabled = true;
            this.tbRmt17.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt17.Location = new System.Drawing.Point(144, 95);
            this.tbRmt17.MaxLength = 3;
            this.tbRmt17.Name = "tbRmt17";
            this.tbRmt17.Size = new System.Drawing.Size(85, 20);
            this.tbRmt17.TabIndex = 7;
            this.tbRmt17.Text = "0";
            // 
            // lblRmt17
            // 
            this.lblRmt17.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt17.Location = new System.Drawing.Point(8, 98);
            this.lblRmt17.Name = "lblRmt17";
            this.lblRmt17.Size = new System.Drawing.Size(101, 15);
            this.lblRmt17.TabIndex = 6;
            this.lblRmt17.Text = "Nbr de plat. défectueux";
            // 
            // tbRmt11
            // 
            // 
            // 
            // 
            this.tbRmt11.Border.Class = "TextBoxBorder";
            this.tbRmt11.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt11.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "NbPlateaux", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt11.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt11.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt11.FocusHighlightEnabled = true;
            this.tbRmt11.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt11.Location = new System.Drawing.Point(144, 69);
            this.tbRmt11.MaxLength = 3;
            this.tbRmt11.Name = "tbRmt11";
            this.tbRmt11.Size = new System.Drawing.Size(85, 20);
            this.tbRmt11.TabIndex = 5;
            this.tbRmt11.Text = "0";
            // 
            // lblRmt11
            // 
            this.lblRmt11.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt11.Location = new System.Drawing.Point(8, 72);
            this.lblRmt11.Name = "lblRmt11";
            this.lblRmt11.Size = new System.Drawing.Size(35, 15);
            this.lblRmt11.TabIndex = 4;
            this.lblRmt11.Text = "Nbr Plat";
            // 
            // tbRmt7
            // 
            // 
            // 
            // 
            this.tbRmt7.Border.Class = "TextBoxBorder";
            this.tbRmt7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRmt7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Compteur", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRmt7.DisabledBackColor = System.Drawing.Color.White;
            this.tbRmt7.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRmt7.FocusHighlightEnabled = true;
            this.tbRmt7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmt7.Location = new System.Drawing.Point(144, 43);
            this.tbRmt7.MaxLength = 3;
            this.tbRmt7.Name = "tbRmt7";
            this.tbRmt7.Size = new System.Drawing.Size(85, 20);
            this.tbRmt7.TabIndex = 3;
            this.tbRmt7.Text = "0";
            // 
            // lblRmt7
            // 
            this.lblRmt7.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt7.Location = new System.Drawing.Point(8, 46);
            this.lblRmt7.Name = "lblRmt7";
            this.lblRmt7.Size = new System.Drawing.Size(29, 15);
            this.lblRmt7.TabIndex = 2;
            this.lblRmt7.Text = "Comp.";
            // 
            // lblRmt1
            // 
            this.lblRmt1.AutoSize = true;
            // 
            // 
            // 
            this.lblRmt1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRmt1.Location = new System.Drawing.Point(8, 20);
            this.lblRmt1.Name = "lblRmt1";
            this.lblRmt1.Size = new System.Drawing.Size(29, 15);
            this.lblRmt1.TabIndex = 0;
            this.lblRmt1.Text = "Ligne";
            // 
            // grpCoulee
            // 
            this.grpCoulee.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpCoulee.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCoulee.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCoulee.Controls.Add(this.txtFournisseur);
            this.grpCoulee.Controls.Add(this.lblFournisseur);
            this.grpCoulee.Controls.Add(this.txtCoulee);
            this.grpCoulee.Controls.Add(this.labelCoulee);
            this.grpCoulee.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpCoulee.Location = new System.Drawing.Point(12, 265);
            this.grpCoulee.Name = "grpCoulee";
            this.grpCoulee.Size = new System.Drawing.Size(762, 64);
            // 
            // 
            // 
            this.grpCoulee.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCoulee.Style.BackColorGradientAngle = 90;
            this.grpCoulee.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCoulee.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoulee.Style.BorderBottomWidth = 1;
            this.grpCoulee.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCoulee.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoulee.Style.BorderLeftWidth = 1;
            this.grpCoulee.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoulee.Style.BorderRightWidth = 1;
            this.grpCoulee.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoulee.Style.BorderTopWidth = 1;
            this.grpCoulee.Style.CornerDiameter = 4;
            this.grpCoulee.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCoulee.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCoulee.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCoulee.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCoulee.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCoulee.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCoulee.TabIndex = 31;
            this.grpCoulee.Text = "Coulées";
            // 
            // txtFournisseur
            // 
            // 
            // 
            // 
            this.txtFournisseur.Border.Class = "TextBoxBorder";
            this.txtFournisseur.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFournisseur.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CouleeFournisseur", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtFournisseur.DisabledBackColor = System.Drawing.Color.White;
            this.txtFournisseur.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtFournisseur.FocusHighlightEnabled = true;
            this.txtFournisseur.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFournisseur.Location = new System.Drawing.Point(404, 11);
            this.txtFournisseur.MaxLength = 16;
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(85, 20);
            this.txtFournisseur.TabIndex = 19;
            this.txtFournisseur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.AutoSize = true;
            // 
            // 
            // 
            this.lblFournisseur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFournisseur.Location = new System.Drawing.Point(268, 14);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(61, 15);
            this.lblFournisseur.TabIndex = 18;
            this.lblFournisseur.Text = "Fournisseur";
            // 
            // txtCoulee
            // 
            // 
            // 
            // 
            this.txtCoulee.Border.Class = "TextBoxBorder";
            this.txtCoulee.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCoulee.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Coulee", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtCoulee.DisabledBackColor = System.Drawing.Color.White;
            this.txtCoulee.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtCoulee.FocusHighlightEnabled = true;
            this.txtCoulee.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCoulee.Location = new System.Drawing.Point(144, 13);
            this.txtCoulee.MaxLength = 60;
            this.txtCoulee.Name = "txtCoulee";
            this.txtCoulee.Size = new System.Drawing.Size(85, 20);
            this.txtCoulee.TabIndex = 17;
            this.txtCoulee.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelCoulee
            // 
            this.labelCoulee.AutoSize = true;
            // 
            // 
            // 
            this.labelCoulee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCoulee.Location = new System.Drawing.Point(8, 16);
            this.labelCoulee.Name = "labelCoulee";
            this.labelCoulee.Size = new System.Drawing.Size(37, 15);
            this.labelCoulee.TabIndex = 16;
            this.labelCoulee.Text = "Coulées";
            // 
            // tiCompare
            // 
            this.tiCompare.AttachedControl = this.pnlCompare;
            this.tiCompare.Name = "tiCompare";
            this.tiCompare.Text = "Comparatif";
            // 
            // pnlCompare
            // 
            this.pnlCompare.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCompare.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlCompare.Controls.Add(this.dgvCompare);
            this.pnlCompare.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCompare.Location = new System.Drawing.Point(0, 27);
            this.pnlCompare.Name = "pnlCompare";
            this.pnlCompare.Size = new System.Drawing.Size(1000, 345);
            this.pnlCompare.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCompare.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCompare.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCompare.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCompare.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCompare.Style.GradientAngle = 90;
            this.pnlCompare.TabIndex = 28;
            // 
            // dgvCompare
            // 
            this.dgvCompare.AllowExpandButtons = false;
            this.dgvCompare.AllowUserToAddRows = false;
            this.dgvCompare.AllowUserToChangeEditGrid = false;
            this.dgvCompare.AllowUserToDeleteRows = false;
            this.dgvCompare.AllowUserToResizeColumns = true;
            this.dgvCompare.AllowUserToResizeRows = false;
            this.dgvCompare.AutoGenerateColumns = false;
            this.dgvCompare.BackgroundColor = System.Drawing.Color.White;
            this.dgvCompare.CanEditGrid = false;
            this.dgvCompare.CanShowToolBar = false;
            this.dgvCompare.ColumnHeaderVisible = true;
            this.dgvCompare.DataMember = "";
            this.dgvCompare.DataSource = null;
            this.dgvCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCompare.EditGrid = false;
            this.dgvCompare.EnableButtonNewInBar = false;
            this.dgvCompare.EnableButtonSupprInBar = false;
            this.dgvCompare.EnableWaitAnim = false;
            this.dgvCompare.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvCompare.Location = new System.Drawing.Point(0, 0);
            this.dgvCompare.ManualConfigMode = false;
            this.dgvCompare.Margin = new System.Windows.Forms.Padding(4);
            this.dgvCompare.MultiSelect = false;
            this.dgvCompare.Name = "dgvCompare";
            this.dgvCompare.OverridedParent = null;
            this.dgvCompare.RowHeadersVisible = true;
            this.dgvCompare.SaveConfig = true;
            this.dgvCompare.ShowColumnContextMenu = true;
            this.dgvCompare.ShowToolBar = true;
            this.dgvCompare.Size = new System.Drawing.Size(1000, 345);
            this.dgvCompare.SortString = null;
            this.dgvCompare.StringAlphaNumeric = true;
            this.dgvCompare.SupportFiltering = false;
            this.dgvCompare.SupportMove = false;
            this.dgvCompare.TabIndex = 0;
            this.dgvCompare.TradContext = 0;
            this.dgvCompare.VirtualMode = false;
            // 
            // 
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompare.DefaultCellStyle = dataGridViewCellStyle1;
            // 
            // tiComposition
            // 
            this.tiComposition.AttachedControl = this.pnlComposition;
            this.tiComposition.Name = "tiComposition";
            this.tiComposition.Text = "Composition";
            // 
            // pnlComposition
            // 
            this.pnlComposition.Controls.Add(this.dgvComposition);
            this.pnlComposition.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlComposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComposition.Location = new System.Drawing.Point(0, 27);
            this.pnlComposition.Name = "pnlComposition";
            this.pnlComposition.Size = new System.Drawing.Size(1000, 345);
            this.pnlComposition.TabIndex = 0;
            // 
            // dgvComposition
            // 
            this.dgvComposition.AllowExpandButtons = false;
            this.dgvComposition.AllowUserToAddRows = false;
            this.dgvComposition.AllowUserToChangeEditGrid = false;
            this.dgvComposition.AllowUserToDeleteRows = false;
            this.dgvComposition.AllowUserToResizeColumns = true;
            this.dgvComposition.AllowUserToResizeRows = false;
            this.dgvComposition.AutoGenerateColumns = false;
            this.dgvComposition.BackgroundColor = System.Drawing.Color.White;
            this.dgvComposition.CanEditGrid = false;
            this.dgvComposition.CanShowToolBar = true;
            this.dgvComposition.ColumnHeaderVisible = true;
            this.dgvComposition.DataMember = "";
            this.dgvComposition.DataSource = null;
            // 
            // 
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComposition.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComposition.EditGrid = false;
            this.dgvComposition.EnableButtonNewInBar = false;
            this.dgvComposition.EnableButtonSupprInBar = false;
            this.dgvComposition.EnableWaitAnim = false;
            this.dgvComposition.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvComposition.Location = new System.Drawing.Point(0, 0);
            this.dgvComposition.ManualConfigMode = false;
            this.dgvComposition.Margin = new System.Windows.Forms.Padding(4);
            this.dgvComposition.MultiSelect = false;
            this.dgvComposition.Name = "dgvComposition";
            this.dgvComposition.OverridedParent = null;
            this.dgvComposition.RowHeadersVisible = true;
            this.dgvComposition.SaveConfig = true;
            this.dgvComposition.ShowColumnContextMenu = true;
            this.dgvComposition.ShowToolBar = false;
            this.dgvComposition.Size = new System.Drawing.Size(1000, 345);
            this.dgvComposition.SortString = null;
            this.dgvComposition.StringAlphaNumeric = true;
            this.dgvComposition.SupportFiltering = false;
            this.dgvComposition.SupportMove = false;
            this.dgvComposition.TabIndex = 1;
            this.dgvComposition.TradContext = 0;
            this.dgvComposition.VirtualMode = false;
            // 
            // tiAlrMsg
            // 
            this.tiAlrMsg.AttachedControl = this.pnlAlrMsg;
            this.tiAlrMsg.Name = "tiAlrMsg";
            this.tiAlrMsg.Text = "Alarmes et Messages";
            // 
            // pnlAlrMsg
            // 
            this.pnlAlrMsg.Controls.Add(this.dgvAlrMsg);
            this.pnlAlrMsg.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAlrMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlrMsg.Location = new System.Drawing.Point(0, 27);
            this.pnlAlrMsg.Name = "pnlAlrMsg";
            this.pnlAlrMsg.Size = new System.Drawing.Size(1000, 345);
            this.pnlAlrMsg.TabIndex = 8;
            // 
            // dgvAlrMsg
            // 
            this.dgvAlrMsg.AllowExpandButtons = false;
            this.dgvAlrMsg.AllowUserToAddRows = false;
            this.dgvAlrMsg.AllowUserToChangeEditGrid = false;
            this.dgvAlrMsg.AllowUserToDeleteRows = false;
            this.dgvAlrMsg.AllowUserToResizeColumns = true;
            this.dgvAlrMsg.AllowUserToResizeRows = false;
            this.dgvAlrMsg.AutoGenerateColumns = false;
            this.dgvAlrMsg.BackgroundColor = System.Drawing.Color.White;
            this.dgvAlrMsg.CanEditGrid = false;
            this.dgvAlrMsg.CanShowToolBar = true;
            this.dgvAlrMsg.ColumnHeaderVisible = true;
            this.dgvAlrMsg.DataMember = "";
            this.dgvAlrMsg.DataSource = null;
            // 
            // 
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAlrMsg.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAlrMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAlrMsg.EditGrid = false;
            this.dgvAlrMsg.EnableButtonNewInBar = false;
            this.dgvAlrMsg.EnableButtonSupprInBar = false;
            this.dgvAlrMsg.EnableWaitAnim = false;
            this.dgvAlrMsg.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAlrMsg.Location = new System.Drawing.Point(0, 0);
            this.dgvAlrMsg.ManualConfigMode = false;
            this.dgvAlrMsg.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAlrMsg.MultiSelect = false;
            this.dgvAlrMsg.Name = "dgvAlrMsg";
            this.dgvAlrMsg.OverridedParent = null;
            this.dgvAlrMsg.RowHeadersVisible = true;
            this.dgvAlrMsg.SaveConfig = true;
            this.dgvAlrMsg.ShowColumnContextMenu = true;
            this.dgvAlrMsg.ShowToolBar = false;
            this.dgvAlrMsg.Size = new System.Drawing.Size(1000, 345);
            this.dgvAlrMsg.SortString = null;
            this.dgvAlrMsg.StringAlphaNumeric = true;
            this.dgvAlrMsg.SupportFiltering = false;
            this.dgvAlrMsg.SupportMove = false;
            this.dgvAlrMsg.TabIndex = 1;
            this.dgvAlrMsg.TradContext = 0;
            this.dgvAlrMsg.VirtualMode = false;
            // 
            // tiRcm
            // 
            this.tiRcm.AttachedControl = this.pnlRcm;
            this.tiRcm.Name = "tiRcm";
            this.tiRcm.Text = "Matière Première";
            // 
            // pnlRcm
            // 
            this.pnlRcm.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRcm.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlRcm.Controls.Add(this.grpConso);
            this.pnlRcm.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRcm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRcm.Location = new System.Drawing.Point(0, 27);
            this.pnlRcm.Name = "pnlRcm";
            this.pnlRcm.Size = new System.Drawing.Size(1000, 345);
            this.pnlRcm.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRcm.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRcm.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRcm.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRcm.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRcm.Style.GradientAngle = 90;
            this.pnlRcm.TabIndex = 38;
            // 
            // grpConso
            // 
            this.grpConso.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.grpConso.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpConso.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpConso.Controls.Add(this.tbRcm5);
            this.grpConso.Controls.Add(this.labelX15);
            this.grpConso.Controls.Add(this.tbRcm4);
            this.grpConso.Controls.Add(this.labelX16);
            this.grpConso.Controls.Add(this.tbRcm3);
            this.grpConso.Controls.Add(this.labelX17);
            this.grpConso.Controls.Add(this.tbRcm2);
            this.grpConso.Controls.Add(this.labelX18);
            this.grpConso.Controls.Add(this.tbRcm1);
            this.grpConso.Controls.Add(this.lblRcm1);
            this.grpConso.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpConso.Location = new System.Drawing.Point(12, 16);
            this.grpConso.Name = "grpConso";
            this.grpConso.Size = new System.Drawing.Size(763, 234);
            // 
            // 
            // 
            this.grpConso.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpConso.Style.BackColorGradientAngle = 90;
            this.grpConso.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpConso.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConso.Style.BorderBottomWidth = 1;
            this.grpConso.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpConso.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConso.Style.BorderLeftWidth = 1;
            this.grpConso.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConso.Style.BorderRightWidth = 1;
            this.grpConso.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConso.Style.BorderTopWidth = 1;
            this.grpConso.Style.CornerDiameter = 4;
            this.grpConso.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpConso.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpConso.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpConso.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpConso.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConso.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConso.TabIndex = 30;
            this.grpConso.Text = "Consommables";
            // 
            // tbRcm5
            // 
            // 
            // 
            // 
            this.tbRcm5.Border.Class = "TextBoxBorder";
            this.tbRcm5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRcm5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CodItemBouc5", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRcm5.DisabledBackColor = System.Drawing.Color.White;
            this.tbRcm5.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRcm5.FocusHighlightEnabled = true;
            this.tbRcm5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRcm5.Location = new System.Drawing.Point(145, 119);
            this.tbRcm5.MaxLength = 3;
            this.tbRcm5.Name = "tbRcm5";
            this.tbRcm5.Size = new System.Drawing.Size(85, 20);
            this.tbRcm5.TabIndex = 11;
            this.tbRcm5.Text = "0";
            // 
            // labelX15
            // 
            this.labelX15.AutoSize = true;
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(9, 122);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(31, 15);
            this.labelX15.TabIndex = 10;
            this.labelX15.Text = "Cod. 5";
            // 
            // tbRcm4
            // 
            // 
            // 
            // 
            this.tbRcm4.Border.Class = "TextBoxBorder";
            this.tbRcm4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRcm4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CodItemBouc4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRcm4.DisabledBackColor = System.Drawing.Color.White;
            this.tbRcm4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRcm4.FocusHighlightEnabled = true;
            this.tbRcm4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRcm4.Location = new System.Drawing.Point(145, 93);
            this.tbRcm4.MaxLength = 3;
            this.tbRcm4.Name = "tbRcm4";
            this.tbRcm4.Size = new System.Drawing.Size(85, 20);
            this.tbRcm4.TabIndex = 9;
            this.tbRcm4.Text = "0";
            // 
            // labelX16
            // 
            this.labelX16.AutoSize = true;
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(9, 96);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(31, 15);
            this.labelX16.TabIndex = 8;
            this.labelX16.Text = "Cod. 4";
            // 
            // tbRcm3
            // 
            // 
            // 
            // 
            this.tbRcm3.Border.Class = "TextBoxBorder";
            this.tbRcm3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRcm3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CodItemBouc3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRcm3.DisabledBackColor = System.Drawing.Color.White;
            this.tbRcm3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRcm3.FocusHighlightEnabled = true;
            this.tbRcm3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRcm3.Location = new System.Drawing.Point(145, 67);
            this.tbRcm3.MaxLength = 3;
            this.tbRcm3.Name = "tbRcm3";
            this.tbRcm3.Size = new System.Drawing.Size(85, 20);
            this.tbRcm3.TabIndex = 7;
            this.tbRcm3.Text = "0";
            // 
            // labelX17
            // 
            this.labelX17.AutoSize = true;
            // 
            // 
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(9, 70);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(31, 15);
            this.labelX17.TabIndex = 6;
            this.labelX17.Text = "Cod. 3";
            // 
            // tbRcm2
            // 
            // 
            // 
            // 
            this.tbRcm2.Border.Class = "TextBoxBorder";
            this.tbRcm2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRcm2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CodItemBouc2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRcm2.DisabledBackColor = System.Drawing.Color.White;
            this.tbRcm2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRcm2.FocusHighlightEnabled = true;
            this.tbRcm2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRcm2.Location = new System.Drawing.Point(145, 41);
            this.tbRcm2.MaxLength = 3;
            this.tbRcm2.Name = "tbRcm2";
            this.tbRcm2.Size = new System.Drawing.Size(85, 20);
            this.tbRcm2.TabIndex = 5;
            this.tbRcm2.Text = "0";
            // 
            // labelX18
            // 
            this.labelX18.AutoSize = true;
            // 
            // 
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(9, 44);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(31, 15);
            this.labelX18.TabIndex = 4;
            this.labelX18.Text = "Cod. 2";
            // 
            // tbRcm1
            // 
            // 
            // 
            // 
            this.tbRcm1.Border.Class = "TextBoxBorder";
            this.tbRcm1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRcm1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "CodItemBouc1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRcm1.DisabledBackColor = System.Drawing.Color.White;
            this.tbRcm1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRcm1.FocusHighlightEnabled = true;
            this.tbRcm1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRcm1.Location = new System.Drawing.Point(145, 15);
            this.tbRcm1.MaxLength = 3;
            this.tbRcm1.Name = "tbRcm1";
            this.tbRcm1.Size = new System.Drawing.Size(85, 20);
            this.tbRcm1.TabIndex = 3;
            this.tbRcm1.Text = "0";
            // 
            // lblRcm1
            // 
            this.lblRcm1.AutoSize = true;
            // 
            // 
            // 
            this.lblRcm1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRcm1.Location = new System.Drawing.Point(9, 18);
            this.lblRcm1.Name = "lblRcm1";
            this.lblRcm1.Size = new System.Drawing.Size(31, 15);
            this.lblRcm1.TabIndex = 2;
            this.lblRcm1.Text = "Cod. 1";
            // 
            // FormWorkstationFbkDetails
            // 
            this.ClientSize = new System.Drawing.Size(1000, 441);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "FormWorkstationFbkDetails";
            this.Text = "";
            this.Controls.SetChildIndex(this.barButton, 0);
            this.Controls.SetChildIndex(this.bar1, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.grpCoulee.ResumeLayout(false);
            this.grpCoulee.PerformLayout();
            this.pnlCompare.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompare)).EndInit();
            this.pnlComposition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).EndInit();
            this.pnlAlrMsg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlrMsg)).EndInit();
            this.pnlRcm.ResumeLayout(false);
            this.grpConso.ResumeLayout(false);
            this.grpConso.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.TabStrip tabStrip1;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlComposition;
        internal System.Windows.Forms.ToolTip toolTipMgr;
        internal DevComponents.DotNetBar.PanelEx pnlCompare;
        internal DevComponents.DotNetBar.TabItem tiCompare;
        internal ElnoRa.SP_DataGridView dgvCompare;
        internal DevComponents.DotNetBar.TabItem tiComposition;
        internal ElnoRa.SP_DataGridView dgvComposition;
        internal DevComponents.DotNetBar.PanelEx pnlAlrMsg;
        internal ElnoRa.SP_DataGridView dgvAlrMsg;
        internal DevComponents.DotNetBar.TabItem tiAlrMsg;
        internal DevComponents.DotNetBar.PanelEx pnlInformation;
        private ElnoRa.LongTimeSpanEdit laTotFab;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpTime;
        internal ElnoRa.SPTextBox tbRmttotnp0;
        internal ElnoRa.SPTextBox tbRmt14;
        internal ElnoRa.SPTextBox tbRmt20;
        internal ElnoRa.SPTextBox tbRmt15;
        internal DevComponents.DotNetBar.LabelX lblRmttotnp0;
        internal DevComponents.DotNetBar.LabelX lblRmt20;
        internal DevComponents.DotNetBar.LabelX lblRmt15;
        internal DevComponents.DotNetBar.LabelX lblRmt14;
        internal ElnoRa.SPTextBox tbRmt18;
        internal DevComponents.DotNetBar.LabelX lblRmt18;
        internal ElnoRa.SPTextBox tbRmt10;
        internal DevComponents.DotNetBar.LabelX lblRmt10;
        internal ElnoRa.SPTextBox tbRmt9;
        internal DevComponents.DotNetBar.LabelX lblRmt9;
        internal ElnoRa.SPTextBox tbRmt6;
        internal DevComponents.DotNetBar.LabelX lblRmt6;
        internal ElnoRa.SPTextBox tbRmt5;
        internal DevComponents.DotNetBar.LabelX lblRmt5;
        internal ElnoRa.SPTextBox tbRmt4;
        internal DevComponents.DotNetBar.LabelX lblRmt4;
        internal ElnoRa.SPTextBox tbRmt21;
        internal DevComponents.DotNetBar.LabelX lblRmt21;
        internal ElnoRa.SPTextBox tbRmt13;
        internal DevComponents.DotNetBar.LabelX lblRmt13;
        internal ElnoRa.SPTextBox tbRmt3;
        internal DevComponents.DotNetBar.LabelX lblRmt3;
        internal ElnoRa.SPTextBox tbRmt2;
        internal DevComponents.DotNetBar.LabelX lblRmt2;
        internal ElnoRa.SPTextBox tbRmt19;
        internal DevComponents.DotNetBar.LabelX lblRmt19;
        internal ElnoRa.SPTextBox tbRmt12;
        internal DevComponents.DotNetBar.LabelX lblRmt12;
        internal ElnoRa.SPTextBox tbRmt17;
        internal DevComponents.DotNetBar.LabelX lblRmt17;
        internal ElnoRa.SPTextBox tbRmt11;
        internal DevComponents.DotNetBar.LabelX lblRmt11;
        internal ElnoRa.SPTextBox tbRmt7;
        internal DevComponents.DotNetBar.LabelX lblRmt7;
        internal DevComponents.DotNetBar.LabelX lblRmt1;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpCoulee;
        internal ElnoRa.SPTextBox txtFournisseur;
        internal DevComponents.DotNetBar.LabelX lblFournisseur;
        internal ElnoRa.SPTextBox txtCoulee;
        internal DevComponents.DotNetBar.LabelX labelCoulee;
        internal DevComponents.DotNetBar.PanelEx pnlRcm;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpConso;
        internal ElnoRa.SPTextBox tbRcm5;
        internal DevComponents.DotNetBar.LabelX labelX15;
        internal ElnoRa.SPTextBox tbRcm4;
        internal DevComponents.DotNetBar.LabelX labelX16;
        internal ElnoRa.SPTextBox tbRcm3;
        internal DevComponents.DotNetBar.LabelX labelX17;
        internal ElnoRa.SPTextBox tbRcm2;
        internal DevComponents.DotNetBar.LabelX labelX18;
        internal ElnoRa.SPTextBox tbRcm1;
        internal DevComponents.DotNetBar.LabelX lblRcm1;
        internal DevComponents.DotNetBar.TabItem tiRcm;
    }
}
