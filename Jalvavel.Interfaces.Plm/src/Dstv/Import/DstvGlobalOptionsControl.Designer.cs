namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
   partial class DstvGlobalOptionsControl
   {
      /// <summary> 
      /// Variable nécessaire au concepteur.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Nettoyage des ressources utilisées.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if(disposing) {
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Code généré par le Concepteur de composants

      /// <summary> 
      /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
      /// le contenu de cette méthode avec l'éditeur de code.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.dxMainPanel = new DevComponents.DotNetBar.PanelEx();
         this.lblCom2 = new DevComponents.DotNetBar.LabelX();
         this.lblCom1 = new DevComponents.DotNetBar.LabelX();
         this.gpPartPrefix = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.lblSeparator = new DevComponents.DotNetBar.LabelX();
         this.tbSeparatorPrefix = new ElnoRa.SPTextBox();
         this.chkAssemblyPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.chkDrawingPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.chkAffairePrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.tbxReportSeparator = new ElnoRa.SPTextBox();
         this.lblReportSeparator = new DevComponents.DotNetBar.LabelX();
         this.chkReportErrorDrawing = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.lblReportErrorDrawing = new DevComponents.DotNetBar.LabelX();
         this.tbDstvExtensions = new ElnoRa.SPTextBox();
         this.lblDstvExtensions = new DevComponents.DotNetBar.LabelX();
         this.gpCommentaires = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.cbCom4 = new ValvoNia.UI.SpComboBox();
         this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
         this.bsDstv = new System.Windows.Forms.BindingSource(this.components);
         this.bsComment4 = new System.Windows.Forms.BindingSource(this.components);
         this.cbCom3 = new ValvoNia.UI.SpComboBox();
         this.bsComment3 = new System.Windows.Forms.BindingSource(this.components);
         this.cbCom2 = new ValvoNia.UI.SpComboBox();
         this.bsComment2 = new System.Windows.Forms.BindingSource(this.components);
         this.cbCom1 = new ValvoNia.UI.SpComboBox();
         this.bsComment1 = new System.Windows.Forms.BindingSource(this.components);
         this.lblCom4 = new DevComponents.DotNetBar.LabelX();
         this.lblCom3 = new DevComponents.DotNetBar.LabelX();
         this.gpAssPrefix = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.labelX1 = new DevComponents.DotNetBar.LabelX();
         this.sptbAssSeparatorPrefix = new ElnoRa.SPTextBox();
         this.chkAssDrawingPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.chkAssProjectPrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.gpOptionsGenerales = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.lblProject = new DevComponents.DotNetBar.LabelX();
         this.lblDrawing = new DevComponents.DotNetBar.LabelX();
         this.lblAssembly = new DevComponents.DotNetBar.LabelX();
         this.iiDrawing = new ElnoRa.SpIntegerInput();
         this.iiAssembly = new ElnoRa.SpIntegerInput();
         this.iiPart = new ElnoRa.SpIntegerInput();
         this.iiProject = new ElnoRa.SpIntegerInput();
         this.lblPart = new DevComponents.DotNetBar.LabelX();
         this.gpReports = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.chkNomenclatureProjectReference = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.cbNomenclature = new ElnoRa.SpComboBox();
         this.bsFormatsTypesList = new System.Windows.Forms.BindingSource(this.components);
         this.chkNomenclature = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.lblNomenclature = new DevComponents.DotNetBar.LabelX();
         this.lblFormat = new DevComponents.DotNetBar.LabelX();
         this.tbExtensions = new ElnoRa.SPTextBox();
         this.lblExtensions = new DevComponents.DotNetBar.LabelX();
         this.labelX3 = new DevComponents.DotNetBar.LabelX();
         this.errorProvider = new ElnoRa.ErrorProvider(this.components);
         this.dxMainPanel.SuspendLayout();
         this.gpAssPrefix.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
         this.gpCommentaires.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.bsDstv)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment1)).BeginInit();
         this.gpPartPrefix.SuspendLayout();
         this.gpOptionsGenerales.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.iiPart)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.iiProject)).BeginInit();
         this.gpReports.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.bsFormatsTypesList)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         this.SuspendLayout();
         // 
         // dxMainPanel
         // 
         this.dxMainPanel.CanvasColor = System.Drawing.SystemColors.Control;
         this.dxMainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.dxMainPanel.Controls.Add(this.gpAssPrefix);
         this.dxMainPanel.Controls.Add(this.gpCommentaires);
         this.dxMainPanel.Controls.Add(this.gpPartPrefix);
         this.dxMainPanel.Controls.Add(this.gpOptionsGenerales);
         this.dxMainPanel.Controls.Add(this.gpReports);
         this.dxMainPanel.DisabledBackColor = System.Drawing.Color.Empty;
         this.dxMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dxMainPanel.Location = new System.Drawing.Point(0, 0);
         this.dxMainPanel.Name = "dxMainPanel";
         this.dxMainPanel.Size = new System.Drawing.Size(582, 418);
         this.dxMainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
         this.dxMainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.dxMainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
         this.dxMainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.dxMainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.dxMainPanel.Style.GradientAngle = 90;
         this.dxMainPanel.TabIndex = 0;
         // 
         // lblCom2
         // 
         this.lblCom2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblCom2.Location = new System.Drawing.Point(3, 50);
         this.lblCom2.Name = "lblCom2";
         this.lblCom2.Size = new System.Drawing.Size(95, 23);
         this.lblCom2.TabIndex = 2;
         this.lblCom2.Text = "Comment 2";
         // 
         // lblCom1
         // 
         this.lblCom1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblCom1.Location = new System.Drawing.Point(3, 21);
         this.lblCom1.Name = "lblCom1";
         this.lblCom1.Size = new System.Drawing.Size(95, 23);
         this.lblCom1.TabIndex = 0;
         this.lblCom1.Text = "Comment 1";
         // 
         // gpPartPrefix
         // 
         this.gpPartPrefix.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         // 
         // 
         // 
         this.gpPartPrefix.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpPartPrefix.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpPartPrefix.Controls.Add(this.lblSeparator);
         this.gpPartPrefix.Controls.Add(this.tbSeparatorPrefix);
         this.gpPartPrefix.Controls.Add(this.chkAssemblyPrefix);
         this.gpPartPrefix.Controls.Add(this.chkDrawingPrefix);
         this.gpPartPrefix.Controls.Add(this.chkAffairePrefix);
         this.gpPartPrefix.DisabledBackColor = System.Drawing.Color.Empty;
         this.gpPartPrefix.Location = new System.Drawing.Point(3, 315);
         this.gpPartPrefix.Name = "gpPartPrefix";
         this.gpPartPrefix.Size = new System.Drawing.Size(307, 92);
         // 
         // 
         // 
         this.gpPartPrefix.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gpPartPrefix.Style.BackColorGradientAngle = 90;
         this.gpPartPrefix.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gpPartPrefix.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpPartPrefix.Style.BorderBottomWidth = 1;
         this.gpPartPrefix.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gpPartPrefix.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpPartPrefix.Style.BorderLeftWidth = 1;
         this.gpPartPrefix.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpPartPrefix.Style.BorderRightWidth = 1;
         this.gpPartPrefix.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpPartPrefix.Style.BorderTopWidth = 1;
         this.gpPartPrefix.Style.CornerDiameter = 4;
         this.gpPartPrefix.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gpPartPrefix.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gpPartPrefix.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gpPartPrefix.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.gpPartPrefix.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.gpPartPrefix.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpPartPrefix.TabIndex = 1;
         this.gpPartPrefix.Text = "Préfixe";
         // 
         // lblSeparator
         // 
         this.lblSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblSeparator.Location = new System.Drawing.Point(7, 37);
         this.lblSeparator.Name = "lblSeparator";
         this.lblSeparator.Size = new System.Drawing.Size(77, 17);
         this.lblSeparator.TabIndex = 3;
         this.lblSeparator.Text = "Séparateur";
         // 
         // tbSeparatorPrefix
         // 
         // 
         // 
         // 
         this.tbSeparatorPrefix.Border.Class = "TextBoxBorder";
         this.tbSeparatorPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbSeparatorPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Separator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.tbSeparatorPrefix.DisabledBackColor = System.Drawing.Color.White;
         // 
         // 
         // 
         this.tbSeparatorPrefix.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.tbSeparatorPrefix.FocusHighlightEnabled = true;
         this.tbSeparatorPrefix.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbSeparatorPrefix.Location = new System.Drawing.Point(90, 37);
         this.tbSeparatorPrefix.MaxLength = 1;
         this.tbSeparatorPrefix.Name = "tbSeparatorPrefix";
         // 
         // 
         // 
         this.tbSeparatorPrefix.PreventEnterBeep = true;
         this.tbSeparatorPrefix.Size = new System.Drawing.Size(26, 20);
         this.tbSeparatorPrefix.TabIndex = 4;
         this.tbSeparatorPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // chkAssemblyPrefix
         // 
         this.chkAssemblyPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkAssemblyPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsAssemblyPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkAssemblyPrefix.Location = new System.Drawing.Point(197, 8);
         this.chkAssemblyPrefix.Name = "chkAssemblyPrefix";
         this.chkAssemblyPrefix.Size = new System.Drawing.Size(96, 23);
         this.chkAssemblyPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkAssemblyPrefix.TabIndex = 2;
         this.chkAssemblyPrefix.Text = "Assembly";
         // 
         // chkDrawingPrefix
         // 
         this.chkDrawingPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkDrawingPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsDrawingPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkDrawingPrefix.Location = new System.Drawing.Point(98, 8);
         this.chkDrawingPrefix.Name = "chkDrawingPrefix";
         this.chkDrawingPrefix.Size = new System.Drawing.Size(93, 23);
         this.chkDrawingPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkDrawingPrefix.TabIndex = 1;
         this.chkDrawingPrefix.Text = "Drawing";
         // 
         // chkAffairePrefix
         // 
         this.chkAffairePrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkAffairePrefix.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsAffairePrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkAffairePrefix.Location = new System.Drawing.Point(3, 8);
         this.chkAffairePrefix.Name = "chkAffairePrefix";
         this.chkAffairePrefix.Size = new System.Drawing.Size(89, 23);
         this.chkAffairePrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkAffairePrefix.TabIndex = 0;
         this.chkAffairePrefix.Text = "Projet";
         // 
         // tbxReportSeparator
         // 
         // 
         // 
         // 
         this.tbxReportSeparator.Border.Class = "TextBoxBorder";
         this.tbxReportSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxReportSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "ReportSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.tbxReportSeparator.DisabledBackColor = System.Drawing.Color.White;
         // 
         // 
         // 
         this.tbxReportSeparator.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.tbxReportSeparator.FocusHighlightEnabled = true;
         this.tbxReportSeparator.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxReportSeparator.Location = new System.Drawing.Point(177, 118);
         this.tbxReportSeparator.MaxLength = 1;
         this.tbxReportSeparator.Name = "tbxReportSeparator";
         // 
         // 
         // 
         this.tbxReportSeparator.PreventEnterBeep = true;
         this.tbxReportSeparator.Size = new System.Drawing.Size(26, 20);
         this.tbxReportSeparator.TabIndex = 9;
         this.tbxReportSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // lblReportSeparator
         // 
         this.lblReportSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblReportSeparator.Location = new System.Drawing.Point(17, 115);
         this.lblReportSeparator.Name = "lblReportSeparator";
         this.lblReportSeparator.Size = new System.Drawing.Size(108, 23);
         this.lblReportSeparator.TabIndex = 8;
         this.lblReportSeparator.Text = "Séparateur";
         // 
         // chkReportErrorDrawing
         // 
         this.chkReportErrorDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkReportErrorDrawing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsGeneratedErrorReport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkReportErrorDrawing.Location = new System.Drawing.Point(267, 144);
         this.chkReportErrorDrawing.Name = "chkReportErrorDrawing";
         this.chkReportErrorDrawing.Size = new System.Drawing.Size(37, 23);
         this.chkReportErrorDrawing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkReportErrorDrawing.TabIndex = 11;
         // 
         // lblReportErrorDrawing
         // 
         this.lblReportErrorDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblReportErrorDrawing.Location = new System.Drawing.Point(17, 144);
         this.lblReportErrorDrawing.Name = "lblReportErrorDrawing";
         this.lblReportErrorDrawing.Size = new System.Drawing.Size(264, 23);
         this.lblReportErrorDrawing.TabIndex = 10;
         this.lblReportErrorDrawing.Text = "Générer un rapport d\'erreur lors d\'un dessin";
         // 
         // tbDstvExtensions
         // 
         // 
         // 
         // 
         this.tbDstvExtensions.Border.Class = "TextBoxBorder";
         this.tbDstvExtensions.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbDstvExtensions.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DstvExtensions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.tbDstvExtensions.DisabledBackColor = System.Drawing.Color.White;
         // 
         // 
         // 
         this.tbDstvExtensions.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.tbDstvExtensions.FocusHighlightEnabled = true;
         this.tbDstvExtensions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbDstvExtensions.Location = new System.Drawing.Point(177, 89);
         this.tbDstvExtensions.Name = "tbDstvExtensions";
         // 
         // 
         // 
         this.tbDstvExtensions.PreventEnterBeep = true;
         this.tbDstvExtensions.Size = new System.Drawing.Size(104, 20);
         this.tbDstvExtensions.TabIndex = 7;
         // 
         // lblDstvExtensions
         // 
         this.lblDstvExtensions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblDstvExtensions.Location = new System.Drawing.Point(17, 86);
         this.lblDstvExtensions.Name = "lblDstvExtensions";
         this.lblDstvExtensions.Size = new System.Drawing.Size(108, 23);
         this.lblDstvExtensions.TabIndex = 6;
         this.lblDstvExtensions.Text = "Extensions Dstv";
         // 
         // gpCommentaires
         // 
         this.gpCommentaires.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         // 
         // 
         // 
         this.gpCommentaires.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpCommentaires.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpCommentaires.Controls.Add(this.cbCom4);
         this.gpCommentaires.Controls.Add(this.cbCom3);
         this.gpCommentaires.Controls.Add(this.cbCom2);
         this.gpCommentaires.Controls.Add(this.cbCom1);
         this.gpCommentaires.Controls.Add(this.lblCom4);
         this.gpCommentaires.Controls.Add(this.lblCom3);
         this.gpCommentaires.Controls.Add(this.lblCom2);
         this.gpCommentaires.Controls.Add(this.lblCom1);
         this.gpCommentaires.DisabledBackColor = System.Drawing.Color.Empty;
         this.gpCommentaires.Location = new System.Drawing.Point(316, 201);
         this.gpCommentaires.Name = "gpCommentaires";
         this.gpCommentaires.Size = new System.Drawing.Size(261, 206);
         // 
         // 
         // 
         this.gpCommentaires.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gpCommentaires.Style.BackColorGradientAngle = 90;
         this.gpCommentaires.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gpCommentaires.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpCommentaires.Style.BorderBottomWidth = 1;
         this.gpCommentaires.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gpCommentaires.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpCommentaires.Style.BorderLeftWidth = 1;
         this.gpCommentaires.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpCommentaires.Style.BorderRightWidth = 1;
         this.gpCommentaires.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpCommentaires.Style.BorderTopWidth = 1;
         this.gpCommentaires.Style.CornerDiameter = 4;
         this.gpCommentaires.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gpCommentaires.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gpCommentaires.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gpCommentaires.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.gpCommentaires.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.gpCommentaires.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpCommentaires.TabIndex = 3;
         this.gpCommentaires.Text = "Commentaires";
         // 
         // cbCom4
         // 
         this.cbCom4.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstv, "DstvOptions.Com4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbCom4.DataSource = this.bsComment4;
         this.cbCom4.DisplayMember = "label";
         this.cbCom4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.cbCom4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbCom4.ForeColor = System.Drawing.Color.Black;
         this.cbCom4.FormattingEnabled = true;
         this.cbCom4.ItemHeight = 15;
         this.cbCom4.Location = new System.Drawing.Point(117, 108);
         this.cbCom4.Name = "cbCom4";
         this.cbCom4.Size = new System.Drawing.Size(135, 21);
         this.cbCom4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbCom4.TabIndex = 10;
         this.cbCom4.ValueMember = "Value";
         // 
         // bsOptions
         // 
         this.bsOptions.DataSource = typeof(ImportOptions);
         // 
         // bsDstv
         // 
         this.bsDstv.DataSource = typeof(ValvoNia.Cad.Dstv.DstvOptions);
         // 
         // bsComment4
         // 
         this.bsComment4.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
         // 
         // cbCom3
         // 
         this.cbCom3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstv, "DstvOptions.Com3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbCom3.DataSource = this.bsComment3;
         this.cbCom3.DisplayMember = "label";
         this.cbCom3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.cbCom3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbCom3.ForeColor = System.Drawing.Color.Black;
         this.cbCom3.FormattingEnabled = true;
         this.cbCom3.ItemHeight = 15;
         this.cbCom3.Location = new System.Drawing.Point(117, 81);
         this.cbCom3.Name = "cbCom3";
         this.cbCom3.Size = new System.Drawing.Size(135, 21);
         this.cbCom3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbCom3.TabIndex = 9;
         this.cbCom3.ValueMember = "Value";
         // 
         // bsComment3
         // 
         this.bsComment3.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
         // 
         // cbCom2
         // 
         this.cbCom2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstv, "DstvOptions.Com2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbCom2.DataSource = this.bsComment2;
         this.cbCom2.DisplayMember = "label";
         this.cbCom2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.cbCom2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbCom2.ForeColor = System.Drawing.Color.Black;
         this.cbCom2.FormattingEnabled = true;
         this.cbCom2.ItemHeight = 15;
         this.cbCom2.Location = new System.Drawing.Point(117, 52);
         this.cbCom2.Name = "cbCom2";
         this.cbCom2.Size = new System.Drawing.Size(135, 21);
         this.cbCom2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbCom2.TabIndex = 8;
         this.cbCom2.ValueMember = "Value";
         // 
         // bsComment2
         // 
         this.bsComment2.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
         // 
         // cbCom1
         // 
         this.cbCom1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsDstv, "DstvOptions.Com1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbCom1.DataSource = this.bsComment1;
         this.cbCom1.DisplayMember = "label";
         this.cbCom1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.cbCom1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbCom1.ForeColor = System.Drawing.Color.Black;
         this.cbCom1.FormattingEnabled = true;
         this.cbCom1.ItemHeight = 15;
         this.cbCom1.Location = new System.Drawing.Point(117, 23);
         this.cbCom1.Name = "cbCom1";
         this.cbCom1.Size = new System.Drawing.Size(135, 21);
         this.cbCom1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbCom1.TabIndex = 7;
         this.cbCom1.ValueMember = "Value";
         // 
         // bsComment1
         // 
         this.bsComment1.DataSource = typeof(ValvoNia.Cad.Dstv.Export.HeaderCommentOptionCollection);
         // 
         // lblCom4
         // 
         this.lblCom4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblCom4.Location = new System.Drawing.Point(3, 108);
         this.lblCom4.Name = "lblCom4";
         this.lblCom4.Size = new System.Drawing.Size(95, 23);
         this.lblCom4.TabIndex = 6;
         this.lblCom4.Text = "Comment 4";
         // 
         // lblCom3
         // 
         this.lblCom3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblCom3.Location = new System.Drawing.Point(3, 79);
         this.lblCom3.Name = "lblCom3";
         this.lblCom3.Size = new System.Drawing.Size(95, 23);
         this.lblCom3.TabIndex = 3;
         this.lblCom3.Text = "Comment 3";
         // 
         // gpAssPrefix
         // 
         this.gpAssPrefix.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         // 
         // 
         // 
         this.gpAssPrefix.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpAssPrefix.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpAssPrefix.Controls.Add(this.labelX1);
         this.gpAssPrefix.Controls.Add(this.sptbAssSeparatorPrefix);
         this.gpAssPrefix.Controls.Add(this.chkAssDrawingPrefix);
         this.gpAssPrefix.Controls.Add(this.chkAssProjectPrefix);
         this.gpAssPrefix.DisabledBackColor = System.Drawing.Color.Empty;
         this.gpAssPrefix.Location = new System.Drawing.Point(3, 223);
         this.gpAssPrefix.Name = "gpAssPrefix";
         this.gpAssPrefix.Size = new System.Drawing.Size(307, 90);
         // 
         // 
         // 
         this.gpAssPrefix.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gpAssPrefix.Style.BackColorGradientAngle = 90;
         this.gpAssPrefix.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gpAssPrefix.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpAssPrefix.Style.BorderBottomWidth = 1;
         this.gpAssPrefix.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gpAssPrefix.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpAssPrefix.Style.BorderLeftWidth = 1;
         this.gpAssPrefix.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpAssPrefix.Style.BorderRightWidth = 1;
         this.gpAssPrefix.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpAssPrefix.Style.BorderTopWidth = 1;
         this.gpAssPrefix.Style.CornerDiameter = 4;
         this.gpAssPrefix.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gpAssPrefix.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gpAssPrefix.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gpAssPrefix.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.gpAssPrefix.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.gpAssPrefix.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpAssPrefix.TabIndex = 4;
         this.gpAssPrefix.Text = "Préfixe ensemble";
         // 
         // labelX1
         // 
         this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.labelX1.Location = new System.Drawing.Point(7, 41);
         this.labelX1.Name = "labelX1";
         this.labelX1.Size = new System.Drawing.Size(77, 17);
         this.labelX1.TabIndex = 3;
         this.labelX1.Text = "Séparateur";
         // 
         // sptbAssSeparatorPrefix
         // 
         // 
         // 
         // 
         this.sptbAssSeparatorPrefix.Border.Class = "TextBoxBorder";
         this.sptbAssSeparatorPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.sptbAssSeparatorPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Separator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.sptbAssSeparatorPrefix.DisabledBackColor = System.Drawing.Color.White;
         // 
         // 
         // 
         this.sptbAssSeparatorPrefix.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.sptbAssSeparatorPrefix.FocusHighlightEnabled = true;
         this.sptbAssSeparatorPrefix.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.sptbAssSeparatorPrefix.Location = new System.Drawing.Point(90, 40);
         this.sptbAssSeparatorPrefix.MaxLength = 1;
         this.sptbAssSeparatorPrefix.Name = "sptbAssSeparatorPrefix";
         // 
         // 
         // 
         this.sptbAssSeparatorPrefix.PreventEnterBeep = true;
         this.sptbAssSeparatorPrefix.Size = new System.Drawing.Size(26, 20);
         this.sptbAssSeparatorPrefix.TabIndex = 4;
         this.sptbAssSeparatorPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // chkAssDrawingPrefix
         // 
         this.chkAssDrawingPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkAssDrawingPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsDrawingAssPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkAssDrawingPrefix.Location = new System.Drawing.Point(98, 11);
         this.chkAssDrawingPrefix.Name = "chkAssDrawingPrefix";
         this.chkAssDrawingPrefix.Size = new System.Drawing.Size(93, 23);
         this.chkAssDrawingPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkAssDrawingPrefix.TabIndex = 1;
         this.chkAssDrawingPrefix.Text = "Drawing";
         // 
         // chkAssProjectPrefix
         // 
         this.chkAssProjectPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkAssProjectPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsProjectAssPrefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkAssProjectPrefix.Location = new System.Drawing.Point(3, 12);
         this.chkAssProjectPrefix.Name = "chkAssProjectPrefix";
         this.chkAssProjectPrefix.Size = new System.Drawing.Size(89, 23);
         this.chkAssProjectPrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkAssProjectPrefix.TabIndex = 0;
         this.chkAssProjectPrefix.Text = "Projet";
         // 
         // gpOptionsGenerales
         // 
         this.gpOptionsGenerales.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         // 
         // 
         // 
         this.gpOptionsGenerales.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpOptionsGenerales.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpOptionsGenerales.Controls.Add(this.iiPart);
         this.gpOptionsGenerales.Controls.Add(this.iiAssembly);
         this.gpOptionsGenerales.Controls.Add(this.iiDrawing);
         this.gpOptionsGenerales.Controls.Add(this.iiProject);
         this.gpOptionsGenerales.Controls.Add(this.lblPart);
         this.gpOptionsGenerales.Controls.Add(this.lblAssembly);
         this.gpOptionsGenerales.Controls.Add(this.lblDrawing);
         this.gpOptionsGenerales.Controls.Add(this.lblProject);
         this.gpOptionsGenerales.DisabledBackColor = System.Drawing.Color.Empty;
         this.gpOptionsGenerales.Location = new System.Drawing.Point(316, 3);
         this.gpOptionsGenerales.Name = "gpOptionsGenerales";
         this.gpOptionsGenerales.Size = new System.Drawing.Size(261, 192);
         // 
         // 
         // 
         this.gpOptionsGenerales.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gpOptionsGenerales.Style.BackColorGradientAngle = 90;
         this.gpOptionsGenerales.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gpOptionsGenerales.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpOptionsGenerales.Style.BorderBottomWidth = 1;
         this.gpOptionsGenerales.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gpOptionsGenerales.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpOptionsGenerales.Style.BorderLeftWidth = 1;
         this.gpOptionsGenerales.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpOptionsGenerales.Style.BorderRightWidth = 1;
         this.gpOptionsGenerales.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpOptionsGenerales.Style.BorderTopWidth = 1;
         this.gpOptionsGenerales.Style.CornerDiameter = 4;
         this.gpOptionsGenerales.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gpOptionsGenerales.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gpOptionsGenerales.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gpOptionsGenerales.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.gpOptionsGenerales.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.gpOptionsGenerales.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpOptionsGenerales.TabIndex = 2;
         this.gpOptionsGenerales.Text = "Options généraux";
         // 
         // lblProject
         // 
         this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblProject.Location = new System.Drawing.Point(3, 15);
         this.lblProject.Name = "lblProject";
         this.lblProject.Size = new System.Drawing.Size(105, 23);
         this.lblProject.TabIndex = 0;
         this.lblProject.Text = "Projet";
         // 
         // lblDrawing
         // 
         this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblDrawing.Location = new System.Drawing.Point(3, 44);
         this.lblDrawing.Name = "lblDrawing";
         this.lblDrawing.Size = new System.Drawing.Size(105, 23);
         this.lblDrawing.TabIndex = 2;
         this.lblDrawing.Text = "Drawing";
         // 
         // lblAssembly
         // 
         this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblAssembly.Location = new System.Drawing.Point(3, 73);
         this.lblAssembly.Name = "lblAssembly";
         this.lblAssembly.Size = new System.Drawing.Size(105, 23);
         this.lblAssembly.TabIndex = 4;
         this.lblAssembly.Text = "Assembly";
         // 
         // iiDrawing
         // 
         // 
         // 
         // 
         this.iiDrawing.BackgroundStyle.Class = "DateTimeInputBackground";
         this.iiDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.iiDrawing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
         this.iiDrawing.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DrawingPositionString", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.iiDrawing.Location = new System.Drawing.Point(117, 44);
         this.iiDrawing.LockUpdateCheckedObject = true;
         this.iiDrawing.MaxValue = 4;
         this.iiDrawing.MinValue = 1;
         this.iiDrawing.Name = "iiDrawing";
         this.iiDrawing.ShowUpDown = true;
         this.iiDrawing.Size = new System.Drawing.Size(56, 20);
         this.iiDrawing.TabIndex = 3;
         this.iiDrawing.Value = 1;
         // 
         // iiAssembly
         // 
         // 
         // 
         // 
         this.iiAssembly.BackgroundStyle.Class = "DateTimeInputBackground";
         this.iiAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.iiAssembly.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
         this.iiAssembly.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "AssemblyPositionString", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.iiAssembly.Location = new System.Drawing.Point(117, 73);
         this.iiAssembly.LockUpdateCheckedObject = true;
         this.iiAssembly.MaxValue = 4;
         this.iiAssembly.MinValue = 1;
         this.iiAssembly.Name = "iiAssembly";
         this.iiAssembly.ShowUpDown = true;
         this.iiAssembly.Size = new System.Drawing.Size(56, 20);
         this.iiAssembly.TabIndex = 5;
         this.iiAssembly.Value = 1;
         // 
         // iiPart
         // 
         // 
         // 
         // 
         this.iiPart.BackgroundStyle.Class = "DateTimeInputBackground";
         this.iiPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.iiPart.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
         this.iiPart.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "PartPositionString", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.iiPart.Location = new System.Drawing.Point(117, 102);
         this.iiPart.LockUpdateCheckedObject = true;
         this.iiPart.MaxValue = 4;
         this.iiPart.MinValue = 1;
         this.iiPart.Name = "iiPart";
         this.iiPart.ShowUpDown = true;
         this.iiPart.Size = new System.Drawing.Size(56, 20);
         this.iiPart.TabIndex = 7;
         this.iiPart.Value = 1;
         // 
         // iiProject
         // 
         // 
         // 
         // 
         this.iiProject.BackgroundStyle.Class = "DateTimeInputBackground";
         this.iiProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.iiProject.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
         this.iiProject.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ProjectPositionString", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.iiProject.Location = new System.Drawing.Point(117, 15);
         this.iiProject.LockUpdateCheckedObject = true;
         this.iiProject.MaxValue = 4;
         this.iiProject.MinValue = 1;
         this.iiProject.Name = "iiProject";
         this.iiProject.ShowUpDown = true;
         this.iiProject.Size = new System.Drawing.Size(56, 20);
         this.iiProject.TabIndex = 1;
         this.iiProject.Value = 1;
         // 
         // lblPart
         // 
         this.lblPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblPart.Location = new System.Drawing.Point(3, 102);
         this.lblPart.Name = "lblPart";
         this.lblPart.Size = new System.Drawing.Size(105, 23);
         this.lblPart.TabIndex = 6;
         this.lblPart.Text = "Nbre chiffre Part";
         // 
         // gpReports
         // 
         this.gpReports.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         // 
         // 
         // 
         this.gpReports.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpReports.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpReports.Controls.Add(this.lblDstvExtensions);
         this.gpReports.Controls.Add(this.tbDstvExtensions);
         this.gpReports.Controls.Add(this.chkReportErrorDrawing);
         this.gpReports.Controls.Add(this.lblReportErrorDrawing);
         this.gpReports.Controls.Add(this.tbxReportSeparator);
         this.gpReports.Controls.Add(this.lblReportSeparator);
         this.gpReports.Controls.Add(this.chkNomenclatureProjectReference);
         this.gpReports.Controls.Add(this.labelX3);
         this.gpReports.Controls.Add(this.tbExtensions);
         this.gpReports.Controls.Add(this.lblExtensions);
         this.gpReports.Controls.Add(this.lblFormat);
         this.gpReports.Controls.Add(this.cbNomenclature);
         this.gpReports.Controls.Add(this.chkNomenclature);
         this.gpReports.Controls.Add(this.lblNomenclature);
         this.gpReports.DisabledBackColor = System.Drawing.Color.Empty;
         this.gpReports.Location = new System.Drawing.Point(3, 3);
         this.gpReports.Name = "gpReports";
         this.gpReports.Size = new System.Drawing.Size(307, 218);
         // 
         // 
         // 
         this.gpReports.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gpReports.Style.BackColorGradientAngle = 90;
         this.gpReports.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gpReports.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpReports.Style.BorderBottomWidth = 1;
         this.gpReports.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gpReports.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpReports.Style.BorderLeftWidth = 1;
         this.gpReports.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpReports.Style.BorderRightWidth = 1;
         this.gpReports.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gpReports.Style.BorderTopWidth = 1;
         this.gpReports.Style.CornerDiameter = 4;
         this.gpReports.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gpReports.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gpReports.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gpReports.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.gpReports.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.gpReports.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpReports.TabIndex = 0;
         this.gpReports.Text = "Rapports";
         // 
         // chkNomenclatureProjectReference
         // 
         this.chkNomenclatureProjectReference.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkNomenclatureProjectReference.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ReportProjectReference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkNomenclatureProjectReference.Location = new System.Drawing.Point(267, 171);
         this.chkNomenclatureProjectReference.Name = "chkNomenclatureProjectReference";
         this.chkNomenclatureProjectReference.Size = new System.Drawing.Size(37, 23);
         this.chkNomenclatureProjectReference.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkNomenclatureProjectReference.TabIndex = 13;
         // 
         // cbNomenclature
         // 
         this.cbNomenclature.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "NomenclatureFileTypeId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbNomenclature.DataSource = this.bsFormatsTypesList;
         this.cbNomenclature.DisplayMember = "label";
         this.cbNomenclature.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.cbNomenclature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbNomenclature.ForeColor = System.Drawing.Color.Black;
         this.cbNomenclature.FormattingEnabled = true;
         this.cbNomenclature.ItemHeight = 15;
         this.cbNomenclature.Location = new System.Drawing.Point(177, 30);
         this.cbNomenclature.Name = "cbNomenclature";
         this.cbNomenclature.Size = new System.Drawing.Size(104, 21);
         this.cbNomenclature.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbNomenclature.TabIndex = 3;
         this.cbNomenclature.ValueMember = "ID";
         // 
         // bsFormatsTypesList
         // 
         this.bsFormatsTypesList.DataSource = typeof(FormatsTypesList);
         // 
         // chkNomenclature
         // 
         this.chkNomenclature.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkNomenclature.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IsNomenclature", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkNomenclature.Location = new System.Drawing.Point(267, 2);
         this.chkNomenclature.Name = "chkNomenclature";
         this.chkNomenclature.Size = new System.Drawing.Size(37, 23);
         this.chkNomenclature.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.chkNomenclature.TabIndex = 1;
         // 
         // lblNomenclature
         // 
         this.lblNomenclature.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblNomenclature.Location = new System.Drawing.Point(17, 2);
         this.lblNomenclature.Name = "lblNomenclature";
         this.lblNomenclature.Size = new System.Drawing.Size(264, 23);
         this.lblNomenclature.TabIndex = 0;
         this.lblNomenclature.Text = "IsNomenclature";
         // 
         // lblFormat
         // 
         this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblFormat.Location = new System.Drawing.Point(17, 30);
         this.lblFormat.Name = "lblFormat";
         this.lblFormat.Size = new System.Drawing.Size(75, 23);
         this.lblFormat.TabIndex = 2;
         this.lblFormat.Text = "Format";
         // 
         // tbExtensions
         // 
         // 
         // 
         // 
         this.tbExtensions.Border.Class = "TextBoxBorder";
         this.tbExtensions.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.tbExtensions.DisabledBackColor = System.Drawing.Color.White;
         // 
         // 
         // 
         this.tbExtensions.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.tbExtensions.FocusHighlightEnabled = true;
         this.tbExtensions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbExtensions.Location = new System.Drawing.Point(177, 61);
         this.tbExtensions.Name = "tbExtensions";
         // 
         // 
         // 
         this.tbExtensions.PreventEnterBeep = true;
         this.tbExtensions.Size = new System.Drawing.Size(104, 20);
         this.tbExtensions.TabIndex = 5;
         // 
         // lblExtensions
         // 
         this.lblExtensions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.lblExtensions.Location = new System.Drawing.Point(17, 58);
         this.lblExtensions.Name = "lblExtensions";
         this.lblExtensions.Size = new System.Drawing.Size(108, 23);
         this.lblExtensions.TabIndex = 4;
         this.lblExtensions.Text = "Extensions";
         // 
         // labelX3
         // 
         this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         // 
         // 
         // 
         this.labelX3.Location = new System.Drawing.Point(17, 172);
         this.labelX3.Name = "labelX3";
         this.labelX3.Size = new System.Drawing.Size(264, 23);
         this.labelX3.TabIndex = 12;
         this.labelX3.Text = "Générer les nomenclatures dans la fiche du projet";
         // 
         // errorProvider
         // 
         this.errorProvider.ContainerControl = this;
         // 
         // DstvGlobalOptionsControl
         // 
         this.Controls.Add(this.dxMainPanel);
         this.Name = "DstvGlobalOptionsControl";
         this.Size = new System.Drawing.Size(582, 418);
         this.dxMainPanel.ResumeLayout(false);
         this.gpAssPrefix.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
         this.gpCommentaires.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.bsDstv)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bsComment1)).EndInit();
         this.gpPartPrefix.ResumeLayout(false);
         this.gpOptionsGenerales.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.iiPart)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.iiProject)).EndInit();
         this.gpReports.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.bsFormatsTypesList)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      private DevComponents.DotNetBar.PanelEx dxMainPanel;
      internal DevComponents.DotNetBar.Controls.GroupPanel gpPartPrefix;
      internal DevComponents.DotNetBar.LabelX lblSeparator;
      internal ElnoRa.SPTextBox tbSeparatorPrefix;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkAssemblyPrefix;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkDrawingPrefix;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkAffairePrefix;
      internal ElnoRa.SPTextBox tbxReportSeparator;
      private DevComponents.DotNetBar.LabelX lblReportSeparator;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkReportErrorDrawing;
      private DevComponents.DotNetBar.LabelX lblReportErrorDrawing;
      internal ElnoRa.SPTextBox tbDstvExtensions;
      private DevComponents.DotNetBar.LabelX lblDstvExtensions;
      private DevComponents.DotNetBar.Controls.GroupPanel gpCommentaires;
      internal DevComponents.DotNetBar.LabelX lblCom4;
      internal DevComponents.DotNetBar.LabelX lblCom3;
      internal DevComponents.DotNetBar.LabelX lblCom2;
      internal DevComponents.DotNetBar.LabelX lblCom1;
      internal ValvoNia.UI.SpComboBox cbCom4;
      internal ValvoNia.UI.SpComboBox cbCom3;
      internal ValvoNia.UI.SpComboBox cbCom2;
      internal ValvoNia.UI.SpComboBox cbCom1;
      internal System.Windows.Forms.BindingSource bsComment1;
      internal System.Windows.Forms.BindingSource bsComment2;
      internal System.Windows.Forms.BindingSource bsComment3;
      internal System.Windows.Forms.BindingSource bsComment4;
      internal System.Windows.Forms.BindingSource bsOptions;
      private System.Windows.Forms.BindingSource bsDstv;
      internal DevComponents.DotNetBar.Controls.GroupPanel gpAssPrefix;
      internal DevComponents.DotNetBar.LabelX labelX1;
      internal ElnoRa.SPTextBox sptbAssSeparatorPrefix;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkAssDrawingPrefix;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkAssProjectPrefix;
      private DevComponents.DotNetBar.Controls.GroupPanel gpOptionsGenerales;
      internal DevComponents.DotNetBar.LabelX lblProject;
      internal DevComponents.DotNetBar.LabelX lblDrawing;
      internal DevComponents.DotNetBar.LabelX lblAssembly;
      private ElnoRa.SpIntegerInput iiPart;
      private ElnoRa.SpIntegerInput iiAssembly;
      private ElnoRa.SpIntegerInput iiDrawing;
      private ElnoRa.SpIntegerInput iiProject;
      internal DevComponents.DotNetBar.LabelX lblPart;
      private ElnoRa.ErrorProvider errorProvider;
      internal System.Windows.Forms.BindingSource bsFormatsTypesList;
      private DevComponents.DotNetBar.Controls.GroupPanel gpReports;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkNomenclatureProjectReference;
      private DevComponents.DotNetBar.LabelX labelX3;
      internal ElnoRa.SpComboBox cbNomenclature;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkNomenclature;
      private DevComponents.DotNetBar.LabelX lblNomenclature;
      private DevComponents.DotNetBar.LabelX lblFormat;
      internal ElnoRa.SPTextBox tbExtensions;
      private DevComponents.DotNetBar.LabelX lblExtensions;
   }
}
