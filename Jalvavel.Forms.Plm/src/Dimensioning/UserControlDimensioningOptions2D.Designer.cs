namespace Jalvavel.Forms.Plm.Dimensioning
{
    using System.CodeDom.Compiler;

    using System.Diagnostics.CodeAnalysis;

    using System.Runtime.CompilerServices;

    partial class UserControlDimensioningOptions2D
    {
        /// <summary>
        ///Variable nécessaire au concepteur.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDimensioningOptions2D));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.bsRow = new System.Windows.Forms.BindingSource(this.components);
            this.bsDimensioningOption = new System.Windows.Forms.BindingSource(this.components);
            this.PaneViewPlan = new DevComponents.DotNetBar.PanelEx();
            this.groupPanelShow = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblShowBottom = new DevComponents.DotNetBar.LabelX();
            this.lblShowFront = new DevComponents.DotNetBar.LabelX();
            this.lblShowTop = new DevComponents.DotNetBar.LabelX();
            this.checkBoxShowBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxShowFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxShowTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtBoxViewGap = new ElnoRa.TexteBoxMesure();
            this.radioButtonPanelRepresentation = new ElnoRa.RadioButtonPanel();
            this.radioButtonErupean = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonAmerican = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblViewGap = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.piCotation = new DevComponents.DotNetBar.PanelEx();
            this.pnlAuto = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtBoxDimensioningGap = new ElnoRa.TexteBoxMesure();
            this.lblAutoBot = new DevComponents.DotNetBar.LabelX();
            this.lblAutoFront = new DevComponents.DotNetBar.LabelX();
            this.lblAutoTop = new DevComponents.DotNetBar.LabelX();
            this.checkBoxAutoBot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAutoFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAutoTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblDimensioningGap = new DevComponents.DotNetBar.LabelX();
            this.pnlColor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblLinear = new DevComponents.DotNetBar.LabelX();
            this.colorPickerButtonAngular = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblRadial = new DevComponents.DotNetBar.LabelX();
            this.colorPickerButtonRadial = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButtonLinear = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblAngular = new DevComponents.DotNetBar.LabelX();
            this.piDimensionning = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxViewBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxViewFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxViewTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.texteBoxMesurePartGap = new ElnoRa.TexteBoxMesure();
            this.radioButtonPanel1 = new ElnoRa.RadioButtonPanel();
            this.checkBoxEuropean = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAmerican = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.normeLinGridView = new ElnoRa.SP_DataGridView();
            this.tsDimensioning = new DevComponents.DotNetBar.TabStrip();
            this.tiDimensionning = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiCotation = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDimensioningOption)).BeginInit();
            this.PaneViewPlan.SuspendLayout();
            this.groupPanelShow.SuspendLayout();
            this.radioButtonPanelRepresentation.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.piCotation.SuspendLayout();
            this.pnlAuto.SuspendLayout();
            this.pnlColor.SuspendLayout();
            this.piDimensionning.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.radioButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normeLinGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // bsRow
            // 
            this.bsRow.DataMember = "ListRowDim";
            this.bsRow.DataSource = this.bsDimensioningOption;
            // 
            // bsDimensioningOption
            // 
            this.bsDimensioningOption.DataSource = typeof(ElnoRa.Graphics.Options.ShopDrawingOptions);
            // 
            // PaneViewPlan
            // 
            this.PaneViewPlan.CanvasColor = System.Drawing.SystemColors.Control;
            this.PaneViewPlan.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PaneViewPlan.Controls.Add(this.groupPanelShow);
            this.PaneViewPlan.Controls.Add(this.txtBoxViewGap);
            this.PaneViewPlan.Controls.Add(this.radioButtonPanelRepresentation);
            this.PaneViewPlan.Controls.Add(this.lblViewGap);
            this.PaneViewPlan.DisabledBackColor = System.Drawing.Color.Empty;
            this.PaneViewPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PaneViewPlan.Location = new System.Drawing.Point(0, 0);
            this.PaneViewPlan.Name = "PaneViewPlan";
            this.PaneViewPlan.Size = new System.Drawing.Size(582, 497);
            this.PaneViewPlan.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PaneViewPlan.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PaneViewPlan.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PaneViewPlan.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PaneViewPlan.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PaneViewPlan.Style.GradientAngle = 90;
            this.PaneViewPlan.TabIndex = 8;
            this.PaneViewPlan.Text = "piDimensionning";
            // 
            // groupPanelShow
            // 
            this.groupPanelShow.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanelShow.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelShow.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelShow.Controls.Add(this.lblShowBottom);
            this.groupPanelShow.Controls.Add(this.lblShowFront);
            this.groupPanelShow.Controls.Add(this.lblShowTop);
            this.groupPanelShow.Controls.Add(this.checkBoxShowBottom);
            this.groupPanelShow.Controls.Add(this.checkBoxShowFront);
            this.groupPanelShow.Controls.Add(this.checkBoxShowTop);
            this.groupPanelShow.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelShow.Location = new System.Drawing.Point(9, 112);
            this.groupPanelShow.Name = "groupPanelShow";
            this.groupPanelShow.Size = new System.Drawing.Size(194, 100);
            // 
            // 
            // 
            this.groupPanelShow.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelShow.Style.BackColorGradientAngle = 90;
            this.groupPanelShow.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelShow.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelShow.Style.BorderBottomWidth = 1;
            this.groupPanelShow.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelShow.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelShow.Style.BorderLeftWidth = 1;
            this.groupPanelShow.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelShow.Style.BorderRightWidth = 1;
            this.groupPanelShow.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelShow.Style.BorderTopWidth = 1;
            this.groupPanelShow.Style.CornerDiameter = 4;
            this.groupPanelShow.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelShow.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelShow.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelShow.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanelShow.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanelShow.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelShow.TabIndex = 7;
            this.groupPanelShow.Text = "Vue";
            // 
            // lblShowBottom
            // 
            // 
            // 
            // 
            this.lblShowBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShowBottom.Location = new System.Drawing.Point(3, 52);
            this.lblShowBottom.Name = "lblShowBottom";
            this.lblShowBottom.Size = new System.Drawing.Size(75, 23);
            this.lblShowBottom.TabIndex = 5;
            this.lblShowBottom.Text = "Bas";
            // 
            // lblShowFront
            // 
            // 
            // 
            // 
            this.lblShowFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShowFront.Location = new System.Drawing.Point(3, 31);
            this.lblShowFront.Name = "lblShowFront";
            this.lblShowFront.Size = new System.Drawing.Size(75, 23);
            this.lblShowFront.TabIndex = 4;
            this.lblShowFront.Text = "Face";
            // 
            // lblShowTop
            // 
            // 
            // 
            // 
            this.lblShowTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShowTop.Location = new System.Drawing.Point(3, 12);
            this.lblShowTop.Name = "lblShowTop";
            this.lblShowTop.Size = new System.Drawing.Size(75, 23);
            this.lblShowTop.TabIndex = 3;
            this.lblShowTop.Text = "Dessus";
            // 
            // checkBoxShowBottom
            // 
            // 
            // 
            // 
            this.checkBoxShowBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxShowBottom.Location = new System.Drawing.Point(174, 53);
            this.checkBoxShowBottom.Name = "checkBoxShowBottom";
            this.checkBoxShowBottom.Size = new System.Drawing.Size(17, 23);
            this.checkBoxShowBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxShowBottom.TabIndex = 2;
            // 
            // checkBoxShowFront
            // 
            // 
            // 
            // 
            this.checkBoxShowFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxShowFront.Location = new System.Drawing.Point(174, 32);
            this.checkBoxShowFront.Name = "checkBoxShowFront";
            this.checkBoxShowFront.Size = new System.Drawing.Size(17, 23);
            this.checkBoxShowFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxShowFront.TabIndex = 1;
            // 
            // checkBoxShowTop
            // 
            // 
            // 
            // 
            this.checkBoxShowTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxShowTop.Location = new System.Drawing.Point(174, 12);
            this.checkBoxShowTop.Name = "checkBoxShowTop";
            this.checkBoxShowTop.Size = new System.Drawing.Size(17, 23);
            this.checkBoxShowTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxShowTop.TabIndex = 0;
            // 
            // txtBoxViewGap
            // 
            this.txtBoxViewGap.BackColor = System.Drawing.Color.Transparent;
            this.txtBoxViewGap.Location = new System.Drawing.Point(90, 218);
            this.txtBoxViewGap.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxViewGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.txtBoxViewGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.txtBoxViewGap.Name = "txtBoxViewGap";
            this.txtBoxViewGap.Size = new System.Drawing.Size(107, 20);
            this.txtBoxViewGap.TabIndex = 4;
            this.txtBoxViewGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtBoxViewGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // radioButtonPanelRepresentation
            // 
            this.radioButtonPanelRepresentation.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.radioButtonPanelRepresentation.CanvasColor = System.Drawing.SystemColors.Control;
            this.radioButtonPanelRepresentation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.radioButtonPanelRepresentation.Controls.Add(this.radioButtonErupean);
            this.radioButtonPanelRepresentation.Controls.Add(this.radioButtonAmerican);
            this.radioButtonPanelRepresentation.DisabledBackColor = System.Drawing.Color.Empty;
            this.radioButtonPanelRepresentation.Location = new System.Drawing.Point(9, 6);
            this.radioButtonPanelRepresentation.Name = "radioButtonPanelRepresentation";
            this.radioButtonPanelRepresentation.Size = new System.Drawing.Size(194, 100);
            // 
            // 
            // 
            this.radioButtonPanelRepresentation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.radioButtonPanelRepresentation.Style.BackColorGradientAngle = 90;
            this.radioButtonPanelRepresentation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.radioButtonPanelRepresentation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanelRepresentation.Style.BorderBottomWidth = 1;
            this.radioButtonPanelRepresentation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.radioButtonPanelRepresentation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanelRepresentation.Style.BorderLeftWidth = 1;
            this.radioButtonPanelRepresentation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanelRepresentation.Style.BorderRightWidth = 1;
            this.radioButtonPanelRepresentation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanelRepresentation.Style.BorderTopWidth = 1;
            this.radioButtonPanelRepresentation.Style.CornerDiameter = 4;
            this.radioButtonPanelRepresentation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.radioButtonPanelRepresentation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.radioButtonPanelRepresentation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.radioButtonPanelRepresentation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.radioButtonPanelRepresentation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.radioButtonPanelRepresentation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPanelRepresentation.TabIndex = 2;
            this.radioButtonPanelRepresentation.Text = "Représentation";
            this.radioButtonPanelRepresentation.Value = 0;
            this.radioButtonPanelRepresentation.ValueObject = 0;
            // 
            // radioButtonErupean
            // 
            this.radioButtonErupean.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonErupean.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonErupean.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioButtonErupean.Location = new System.Drawing.Point(4, 42);
            this.radioButtonErupean.Name = "radioButtonErupean";
            this.radioButtonErupean.Size = new System.Drawing.Size(100, 23);
            this.radioButtonErupean.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.radioButtonErupean.TabIndex = 2;
            this.radioButtonErupean.TabStop = false;
            this.radioButtonErupean.Text = "Européen";
            // 
            // radioButtonAmerican
            // 
            this.radioButtonAmerican.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonAmerican.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonAmerican.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioButtonAmerican.Checked = true;
            this.radioButtonAmerican.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioButtonAmerican.CheckValue = "1";
            this.radioButtonAmerican.Location = new System.Drawing.Point(4, 12);
            this.radioButtonAmerican.Name = "radioButtonAmerican";
            this.radioButtonAmerican.Size = new System.Drawing.Size(100, 23);
            this.radioButtonAmerican.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.radioButtonAmerican.TabIndex = 0;
            this.radioButtonAmerican.Text = "Américain";
            // 
            // lblViewGap
            // 
            this.lblViewGap.AutoSize = true;
            // 
            // 
            // 
            this.lblViewGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblViewGap.Location = new System.Drawing.Point(9, 218);
            this.lblViewGap.Name = "lblViewGap";
            this.lblViewGap.Size = new System.Drawing.Size(56, 15);
            this.lblViewGap.TabIndex = 0;
            this.lblViewGap.Text = "Ecart vue:";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.piCotation);
            this.panelEx1.Controls.Add(this.piDimensionning);
            this.panelEx1.Controls.Add(this.tsDimensioning);
            this.panelEx1.Controls.Add(this.PaneViewPlan);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(582, 497);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // piCotation
            // 
            this.piCotation.AutoSize = true;
            this.piCotation.CanvasColor = System.Drawing.SystemColors.Control;
            this.piCotation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.piCotation.Controls.Add(this.pnlAuto);
            this.piCotation.Controls.Add(this.pnlColor);
            this.piCotation.DisabledBackColor = System.Drawing.Color.Empty;
            this.piCotation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.piCotation.Location = new System.Drawing.Point(0, 23);
            this.piCotation.Name = "piCotation";
            this.piCotation.Size = new System.Drawing.Size(582, 474);
            this.piCotation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.piCotation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.piCotation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.piCotation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.piCotation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.piCotation.Style.GradientAngle = 90;
            this.piCotation.TabIndex = 25;
            // 
            // pnlAuto
            // 
            this.pnlAuto.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlAuto.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAuto.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlAuto.Controls.Add(this.txtBoxDimensioningGap);
            this.pnlAuto.Controls.Add(this.lblAutoBot);
            this.pnlAuto.Controls.Add(this.lblAutoFront);
            this.pnlAuto.Controls.Add(this.lblAutoTop);
            this.pnlAuto.Controls.Add(this.checkBoxAutoBot);
            this.pnlAuto.Controls.Add(this.checkBoxAutoFront);
            this.pnlAuto.Controls.Add(this.checkBoxAutoTop);
            this.pnlAuto.Controls.Add(this.lblDimensioningGap);
            this.pnlAuto.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAuto.Location = new System.Drawing.Point(6, 144);
            this.pnlAuto.Name = "pnlAuto";
            this.pnlAuto.Size = new System.Drawing.Size(299, 178);
            // 
            // 
            // 
            this.pnlAuto.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlAuto.Style.BackColorGradientAngle = 90;
            this.pnlAuto.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAuto.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlAuto.Style.BorderBottomWidth = 1;
            this.pnlAuto.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAuto.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlAuto.Style.BorderLeftWidth = 1;
            this.pnlAuto.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlAuto.Style.BorderRightWidth = 1;
            this.pnlAuto.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlAuto.Style.BorderTopWidth = 1;
            this.pnlAuto.Style.CornerDiameter = 4;
            this.pnlAuto.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlAuto.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlAuto.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAuto.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlAuto.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlAuto.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlAuto.TabIndex = 1;
            this.pnlAuto.Text = "Cotation automatique";
            // 
            // txtBoxDimensioningGap
            // 
            this.txtBoxDimensioningGap.BackColor = System.Drawing.Color.Transparent;
            this.txtBoxDimensioningGap.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsDimensioningOption, aps.aicm(136956), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBoxDimensioningGap.Location = new System.Drawing.Point(145, 22);
            this.txtBoxDimensioningGap.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxDimensioningGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.txtBoxDimensioningGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.txtBoxDimensioningGap.Name = "txtBoxDimensioningGap";
            this.txtBoxDimensioningGap.Size = new System.Drawing.Size(148, 20);
            this.txtBoxDimensioningGap.TabIndex = 8;
            this.txtBoxDimensioningGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtBoxDimensioningGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblAutoBot
            // 
            // 
            // 
            // 
            this.lblAutoBot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAutoBot.Location = new System.Drawing.Point(16, 114);
            this.lblAutoBot.Name = "lblAutoBot";
            this.lblAutoBot.Size = new System.Drawing.Size(75, 23);
            this.lblAutoBot.TabIndex = 6;
            this.lblAutoBot.Text = "Bas";
            // 
            // lblAutoFront
            // 
            // 
            // 
            // 
            this.lblAutoFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAutoFront.Location = new System.Drawing.Point(16, 85);
            this.lblAutoFront.Name = "lblAutoFront";
            this.lblAutoFront.Size = new System.Drawing.Size(75, 23);
            this.lblAutoFront.TabIndex = 4;
            this.lblAutoFront.Text = "Face";
            // 
            // lblAutoTop
            // 
            this.lblAutoTop.AutoSize = true;
            // 
            // 
            // 
            this.lblAutoTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAutoTop.Location = new System.Drawing.Point(16, 64);
            this.lblAutoTop.Name = "lblAutoTop";
            this.lblAutoTop.Size = new System.Drawing.Size(24, 15);
            this.lblAutoTop.TabIndex = 2;
            this.lblAutoTop.Text = "Dessus";
            // 
            // checkBoxAutoBot
            // 
            // 
            // 
            // 
            this.checkBoxAutoBot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAutoBot.Location = new System.Drawing.Point(145, 114);
            this.checkBoxAutoBot.Name = "checkBoxAutoBot";
            this.checkBoxAutoBot.Size = new System.Drawing.Size(14, 23);
            this.checkBoxAutoBot.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAutoBot.TabIndex = 7;
            this.checkBoxAutoBot.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDimensioningOption, "AutomaticDimensioningBottom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // checkBoxAutoFront
            // 
            // 
            // 
            // 
            this.checkBoxAutoFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAutoFront.Location = new System.Drawing.Point(145, 85);
            this.checkBoxAutoFront.Name = "checkBoxAutoFront";
            this.checkBoxAutoFront.Size = new System.Drawing.Size(14, 23);
            this.checkBoxAutoFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAutoFront.TabIndex = 5;
            this.checkBoxAutoFront.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDimensioningOption, "AutomaticDimensioningFront", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // checkBoxAutoTop
            // 
            // 
            // 
            // 
            this.checkBoxAutoTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAutoTop.Location = new System.Drawing.Point(145, 56);
            this.checkBoxAutoTop.Name = "checkBoxAutoTop";
            this.checkBoxAutoTop.Size = new System.Drawing.Size(14, 23);
            this.checkBoxAutoTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAutoTop.TabIndex = 3;
            this.checkBoxAutoTop.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDimensioningOption, "AutomaticDimensioningTop", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // lblDimensioningGap
            // 
            this.lblDimensioningGap.AutoSize = true;
            // 
            // 
            // 
            this.lblDimensioningGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDimensioningGap.Location = new System.Drawing.Point(16, 28);
            this.lblDimensioningGap.Name = "lblDimensioningGap";
            this.lblDimensioningGap.Size = new System.Drawing.Size(68, 15);
            this.lblDimensioningGap.TabIndex = 0;
            this.lblDimensioningGap.Text = "Ecart de cote:";
            // 
            // pnlColor
            // 
            this.pnlColor.AutoSize = true;
            this.pnlColor.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pnlColor.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlColor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlColor.Controls.Add(this.lblLinear);
            this.pnlColor.Controls.Add(this.colorPickerButtonAngular);
            this.pnlColor.Controls.Add(this.lblRadial);
            this.pnlColor.Controls.Add(this.colorPickerButtonRadial);
            this.pnlColor.Controls.Add(this.colorPickerButtonLinear);
            this.pnlColor.Controls.Add(this.lblAngular);
            this.pnlColor.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlColor.Location = new System.Drawing.Point(4, 6);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(211, 123);
            // 
            // 
            // 
            this.pnlColor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlColor.Style.BackColorGradientAngle = 90;
            this.pnlColor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlColor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlColor.Style.BorderBottomWidth = 1;
            this.pnlColor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlColor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlColor.Style.BorderLeftWidth = 1;
            this.pnlColor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlColor.Style.BorderRightWidth = 1;
            this.pnlColor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlColor.Style.BorderTopWidth = 1;
            this.pnlColor.Style.CornerDiameter = 4;
            this.pnlColor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlColor.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlColor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlColor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnlColor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnlColor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlColor.TabIndex = 1;
            this.pnlColor.Text = "Couleur";
            // 
            // lblLinear
            // 
            this.lblLinear.AutoSize = true;
            // 
            // 
            // 
            this.lblLinear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLinear.Location = new System.Drawing.Point(18, 19);
            this.lblLinear.Name = "lblLinear";
            this.lblLinear.Size = new System.Drawing.Size(38, 15);
            this.lblLinear.TabIndex = 0;
            this.lblLinear.Text = "Linéaire";
            // 
            // colorPickerButtonAngular
            // 
            this.colorPickerButtonAngular.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonAngular.BackColor = System.Drawing.Color.Transparent;
            this.colorPickerButtonAngular.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButtonAngular.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonAngular.Image")));
            this.colorPickerButtonAngular.Location = new System.Drawing.Point(147, 40);
            this.colorPickerButtonAngular.Name = "colorPickerButtonAngular";
            this.colorPickerButtonAngular.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButtonAngular.Size = new System.Drawing.Size(37, 23);
            this.colorPickerButtonAngular.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButtonAngular.SymbolColor = System.Drawing.Color.Transparent;
            this.colorPickerButtonAngular.TabIndex = 3;
            // 
            // lblRadial
            // 
            this.lblRadial.AutoSize = true;
            // 
            // 
            // 
            this.lblRadial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRadial.Location = new System.Drawing.Point(18, 77);
            this.lblRadial.Name = "lblRadial";
            this.lblRadial.Size = new System.Drawing.Size(36, 15);
            this.lblRadial.TabIndex = 4;
            this.lblRadial.Text = "Radial";
            // 
            // colorPickerButtonRadial
            // 
            this.colorPickerButtonRadial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonRadial.BackColor = System.Drawing.Color.Transparent;
            this.colorPickerButtonRadial.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButtonRadial.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonRadial.Image")));
            this.colorPickerButtonRadial.Location = new System.Drawing.Point(147, 69);
            this.colorPickerButtonRadial.Name = "colorPickerButtonRadial";
            this.colorPickerButtonRadial.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButtonRadial.Size = new System.Drawing.Size(37, 23);
            this.colorPickerButtonRadial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButtonRadial.SymbolColor = System.Drawing.Color.Transparent;
            this.colorPickerButtonRadial.TabIndex = 5;
            // 
            // colorPickerButtonLinear
            // 
            this.colorPickerButtonLinear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonLinear.BackColor = System.Drawing.Color.Transparent;
            this.colorPickerButtonLinear.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButtonLinear.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonLinear.Image")));
            this.colorPickerButtonLinear.Location = new System.Drawing.Point(147, 11);
            this.colorPickerButtonLinear.Name = "colorPickerButtonLinear";
            this.colorPickerButtonLinear.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButtonLinear.Size = new System.Drawing.Size(37, 23);
            this.colorPickerButtonLinear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButtonLinear.SymbolColor = System.Drawing.Color.Transparent;
            this.colorPickerButtonLinear.TabIndex = 1;
            // 
            // lblAngular
            // 
            this.lblAngular.AutoSize = true;
            // 
            // 
            // 
            this.lblAngular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngular.Location = new System.Drawing.Point(18, 48);
            this.lblAngular.Name = "lblAngular";
            this.lblAngular.Size = new System.Drawing.Size(48, 15);
            this.lblAngular.TabIndex = 2;
            this.lblAngular.Text = "Angulaire";
            // 
            // piDimensionning
            // 
            this.piDimensionning.CanvasColor = System.Drawing.SystemColors.Control;
            this.piDimensionning.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.piDimensionning.Controls.Add(this.groupPanel1);
            this.piDimensionning.Controls.Add(this.texteBoxMesurePartGap);
            this.piDimensionning.Controls.Add(this.radioButtonPanel1);
            this.piDimensionning.Controls.Add(this.labelX4);
            this.piDimensionning.Controls.Add(this.normeLinGridView);
            this.piDimensionning.DisabledBackColor = System.Drawing.Color.Empty;
            this.piDimensionning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.piDimensionning.Location = new System.Drawing.Point(0, 23);
            this.piDimensionning.Name = "piDimensionning";
            this.piDimensionning.Size = new System.Drawing.Size(582, 474);
            this.piDimensionning.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.piDimensionning.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.piDimensionning.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.piDimensionning.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.piDimensionning.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.piDimensionning.Style.GradientAngle = 90;
            this.piDimensionning.TabIndex = 23;
            this.piDimensionning.Text = "piDimensionning";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.checkBoxViewBottom);
            this.groupPanel1.Controls.Add(this.checkBoxViewFront);
            this.groupPanel1.Controls.Add(this.checkBoxViewTop);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(9, 112);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(194, 100);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 7;
            this.groupPanel1.Text = "Vue";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 52);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "Bas";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 31);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Face";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(3, 12);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Dessus";
            // 
            // checkBoxViewBottom
            // 
            // 
            // 
            // 
            this.checkBoxViewBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxViewBottom.Location = new System.Drawing.Point(174, 53);
            this.checkBoxViewBottom.Name = "checkBoxViewBottom";
            this.checkBoxViewBottom.Size = new System.Drawing.Size(17, 23);
            this.checkBoxViewBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxViewBottom.TabIndex = 2;
            this.checkBoxViewBottom.CheckedChanged += new System.EventHandler(this.checkBoxViewBottom_CheckedChanged);
            // 
            // checkBoxViewFront
            // 
            // 
            // 
            // 
            this.checkBoxViewFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxViewFront.Location = new System.Drawing.Point(174, 32);
            this.checkBoxViewFront.Name = "checkBoxViewFront";
            this.checkBoxViewFront.Size = new System.Drawing.Size(17, 23);
            this.checkBoxViewFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxViewFront.TabIndex = 1;
            this.checkBoxViewFront.CheckedChanged += new System.EventHandler(this.checkBoxViewFront_CheckedChanged);
            // 
            // checkBoxViewTop
            // 
            // 
            // 
            // 
            this.checkBoxViewTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxViewTop.Location = new System.Drawing.Point(174, 12);
            this.checkBoxViewTop.Name = "checkBoxViewTop";
            this.checkBoxViewTop.Size = new System.Drawing.Size(17, 23);
            this.checkBoxViewTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxViewTop.TabIndex = 0;
            this.checkBoxViewTop.CheckedChanged += new System.EventHandler(this.checkBoxViewTop_CheckedChanged);
            // 
            // texteBoxMesurePartGap
            // 
            this.texteBoxMesurePartGap.BackColor = System.Drawing.Color.Transparent;
            this.texteBoxMesurePartGap.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsDimensioningOption, "ViewGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.texteBoxMesurePartGap.Location = new System.Drawing.Point(90, 218);
            this.texteBoxMesurePartGap.Margin = new System.Windows.Forms.Padding(0);
            this.texteBoxMesurePartGap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.texteBoxMesurePartGap.MinimumSize = new System.Drawing.Size(60, 20);
            this.texteBoxMesurePartGap.Name = "texteBoxMesurePartGap";
            this.texteBoxMesurePartGap.Size = new System.Drawing.Size(107, 20);
            this.texteBoxMesurePartGap.TabIndex = 4;
            this.texteBoxMesurePartGap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.texteBoxMesurePartGap.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // radioButtonPanel1
            // 
            this.radioButtonPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.radioButtonPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.radioButtonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.radioButtonPanel1.Controls.Add(this.checkBoxEuropean);
            this.radioButtonPanel1.Controls.Add(this.checkBoxAmerican);
            this.radioButtonPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOption, "Representation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radioButtonPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.radioButtonPanel1.Location = new System.Drawing.Point(9, 6);
            this.radioButtonPanel1.Name = "radioButtonPanel1";
            this.radioButtonPanel1.Size = new System.Drawing.Size(194, 100);
            // 
            // 
            // 
            this.radioButtonPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.radioButtonPanel1.Style.BackColorGradientAngle = 90;
            this.radioButtonPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.radioButtonPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderBottomWidth = 1;
            this.radioButtonPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.radioButtonPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderLeftWidth = 1;
            this.radioButtonPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderRightWidth = 1;
            this.radioButtonPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel1.Style.BorderTopWidth = 1;
            this.radioButtonPanel1.Style.CornerDiameter = 4;
            this.radioButtonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.radioButtonPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.radioButtonPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.radioButtonPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.radioButtonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.radioButtonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPanel1.TabIndex = 2;
            this.radioButtonPanel1.Text = "Représentation";
            this.radioButtonPanel1.Value = 0;
            this.radioButtonPanel1.ValueObject = 0;
            // 
            // checkBoxEuropean
            // 
            this.checkBoxEuropean.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxEuropean.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxEuropean.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxEuropean.Location = new System.Drawing.Point(4, 42);
            this.checkBoxEuropean.Name = "checkBoxEuropean";
            this.checkBoxEuropean.Size = new System.Drawing.Size(100, 23);
            this.checkBoxEuropean.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxEuropean.TabIndex = 2;
            this.checkBoxEuropean.TabStop = false;
            this.checkBoxEuropean.Text = "Européen";
            // 
            // checkBoxAmerican
            // 
            this.checkBoxAmerican.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxAmerican.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAmerican.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxAmerican.Checked = true;
            this.checkBoxAmerican.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAmerican.CheckValue = "1";
            this.checkBoxAmerican.Location = new System.Drawing.Point(4, 12);
            this.checkBoxAmerican.Name = "checkBoxAmerican";
            this.checkBoxAmerican.Size = new System.Drawing.Size(100, 23);
            this.checkBoxAmerican.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAmerican.TabIndex = 0;
            this.checkBoxAmerican.Text = "Américain";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(9, 218);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(56, 15);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "Ecart vue:";
            // 
            // normeLinGridView
            // 
            this.normeLinGridView.AllowExpandButtons = false;
            this.normeLinGridView.AllowUserToAddRows = true;
            this.normeLinGridView.AllowUserToChangeEditGrid = true;
            this.normeLinGridView.AllowUserToDeleteRows = true;
            this.normeLinGridView.AllowUserToResizeColumns = true;
            this.normeLinGridView.AllowUserToResizeRows = true;
            this.normeLinGridView.AutoGenerateColumns = true;
            this.normeLinGridView.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.normeLinGridView.CanEditGrid = true;
            this.normeLinGridView.CanShowToolBar = true;
            this.normeLinGridView.ColumnHeaderVisible = true;
            this.normeLinGridView.DataMember = "";
            this.normeLinGridView.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.normeLinGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.normeLinGridView.EditGrid = false;
            this.normeLinGridView.EnableButtonNewInBar = true;
            this.normeLinGridView.EnableButtonSupprInBar = true;
            this.normeLinGridView.EnableWaitAnim = false;
            this.normeLinGridView.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.normeLinGridView.Location = new System.Drawing.Point(210, 4);
            this.normeLinGridView.Margin = new System.Windows.Forms.Padding(4);
            this.normeLinGridView.MultiSelect = true;
            this.normeLinGridView.Name = "normeLinGridView";
            this.normeLinGridView.RowHeadersVisible = true;
            this.normeLinGridView.SaveConfig = false;
            this.normeLinGridView.ShowColumnContextMenu = true;
            this.normeLinGridView.ShowToolBar = true;
            this.normeLinGridView.Size = new System.Drawing.Size(629, 359);
            this.normeLinGridView.SortString = null;
            this.normeLinGridView.StringAlphaNumeric = true;
            this.normeLinGridView.SupportFiltering = false;
            this.normeLinGridView.TabIndex = 3;
            this.normeLinGridView.VirtualMode = false;
            // 
            // tsDimensioning
            // 
            this.tsDimensioning.AutoSelectAttachedControl = true;
            this.tsDimensioning.CanReorderTabs = true;
            this.tsDimensioning.CloseButtonVisible = true;
            this.tsDimensioning.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsDimensioning.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsDimensioning.ForeColor = System.Drawing.Color.Black;
            this.tsDimensioning.Location = new System.Drawing.Point(0, 0);
            this.tsDimensioning.Name = "tsDimensioning";
            this.tsDimensioning.SelectedTab = this.tiDimensionning;
            this.tsDimensioning.Size = new System.Drawing.Size(582, 23);
            this.tsDimensioning.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsDimensioning.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsDimensioning.TabIndex = 24;
            this.tsDimensioning.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsDimensioning.Tabs.Add(this.tiDimensionning);
            this.tsDimensioning.Tabs.Add(this.tiCotation);
            this.tsDimensioning.Text = "tsDimensioning";
            // 
            // tiDimensionning
            // 
            this.tiDimensionning.AttachedControl = this.piDimensionning;
            this.tiDimensionning.Name = "tiDimensionning";
            this.tiDimensionning.Text = "Cotation";
            // 
            // tiCotation
            // 
            this.tiCotation.AttachedControl = this.piCotation;
            this.tiCotation.Name = "tiCotation";
            this.tiCotation.Text = "Cotation";
            // 
            // UserControlDimensioningOptions2D
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "UserControlDimensioningOptions2D";
            this.Size = new System.Drawing.Size(582, 497);
            ((System.ComponentModel.ISupportInitialize)(this.bsRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDimensioningOption)).EndInit();
            this.PaneViewPlan.ResumeLayout(false);
            this.PaneViewPlan.PerformLayout();
            this.groupPanelShow.ResumeLayout(false);
            this.radioButtonPanelRepresentation.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.piCotation.ResumeLayout(false);
            this.piCotation.PerformLayout();
            this.pnlAuto.ResumeLayout(false);
            this.pnlAuto.PerformLayout();
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            this.piDimensionning.ResumeLayout(false);
            this.piDimensionning.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.radioButtonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.normeLinGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.BindingSource bsRow;
        internal System.Windows.Forms.BindingSource bsDimensioningOption;
        private DevComponents.DotNetBar.PanelEx PaneViewPlan;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanelShow;
        internal DevComponents.DotNetBar.LabelX lblShowBottom;
        internal DevComponents.DotNetBar.LabelX lblShowFront;
        internal DevComponents.DotNetBar.LabelX lblShowTop;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowBottom;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowFront;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowTop;
        internal ElnoRa.TexteBoxMesure txtBoxViewGap;
        internal ElnoRa.RadioButtonPanel radioButtonPanelRepresentation;
        internal DevComponents.DotNetBar.Controls.CheckBoxX radioButtonErupean;
        internal DevComponents.DotNetBar.Controls.CheckBoxX radioButtonAmerican;
        internal DevComponents.DotNetBar.LabelX lblViewGap;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        internal DevComponents.DotNetBar.PanelEx piCotation;
        internal DevComponents.DotNetBar.Controls.GroupPanel pnlAuto;
        internal ElnoRa.TexteBoxMesure txtBoxDimensioningGap;
        internal DevComponents.DotNetBar.LabelX lblAutoBot;
        internal DevComponents.DotNetBar.LabelX lblAutoFront;
        internal DevComponents.DotNetBar.LabelX lblAutoTop;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAutoBot;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAutoFront;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAutoTop;
        internal DevComponents.DotNetBar.LabelX lblDimensioningGap;
        internal DevComponents.DotNetBar.Controls.GroupPanel pnlColor;
        internal DevComponents.DotNetBar.LabelX lblLinear;
        protected internal DevComponents.DotNetBar.ColorPickerButton colorPickerButtonAngular;
        internal DevComponents.DotNetBar.LabelX lblRadial;
        protected internal DevComponents.DotNetBar.ColorPickerButton colorPickerButtonRadial;
        protected internal DevComponents.DotNetBar.ColorPickerButton colorPickerButtonLinear;
        internal DevComponents.DotNetBar.LabelX lblAngular;
        private DevComponents.DotNetBar.PanelEx piDimensionning;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxViewBottom;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxViewFront;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxViewTop;
        internal ElnoRa.TexteBoxMesure texteBoxMesurePartGap;
        internal ElnoRa.RadioButtonPanel radioButtonPanel1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEuropean;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAmerican;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal ElnoRa.SP_DataGridView normeLinGridView;
        private DevComponents.DotNetBar.TabStrip tsDimensioning;
        private DevComponents.DotNetBar.TabItem tiDimensionning;
        internal DevComponents.DotNetBar.TabItem tiCotation;
    }
}
