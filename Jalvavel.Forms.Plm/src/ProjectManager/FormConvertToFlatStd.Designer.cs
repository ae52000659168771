namespace Jalvavel.Forms.Plm.ProjectManager
{
    partial class FormConvertToFlatStd
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConvertToFlatStd));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.chbRectangularOutline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsFlatStdConverterParams = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.chbMaxDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAnyRotation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTotal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbmTolerence = new ElnoRa.TexteBoxMesure();
            this.tbmMaxWidth = new ElnoRa.TexteBoxMesure();
            this.tbmMaxThickness = new ElnoRa.TexteBoxMesure();
            this.cbWidth = new ElnoRa.SpComboBox();
            this.lblSelectSolution = new DevComponents.DotNetBar.LabelX();
            this.chbSelectSolution = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFlatStdConverterParams)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 311);
            this.stateBar.Size = new System.Drawing.Size(436, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.chbSelectSolution);
            this.pnlPrincipal.Controls.Add(this.lblSelectSolution);
            this.pnlPrincipal.Controls.Add(this.cbWidth);
            this.pnlPrincipal.Controls.Add(this.tbmTolerence);
            this.pnlPrincipal.Controls.Add(this.tbmMaxThickness);
            this.pnlPrincipal.Controls.Add(this.tbmMaxWidth);
            this.pnlPrincipal.Controls.Add(this.chbTable);
            this.pnlPrincipal.Controls.Add(this.chbTotal);
            this.pnlPrincipal.Controls.Add(this.chbAnyRotation);
            this.pnlPrincipal.Controls.Add(this.chbMaxDim);
            this.pnlPrincipal.Controls.Add(this.chbRectangularOutline);
            this.pnlPrincipal.Controls.Add(this.labelX8);
            this.pnlPrincipal.Controls.Add(this.labelX7);
            this.pnlPrincipal.Controls.Add(this.labelX4);
            this.pnlPrincipal.Controls.Add(this.labelX5);
            this.pnlPrincipal.Controls.Add(this.lblWidth);
            this.pnlPrincipal.Controls.Add(this.labelX9);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(436, 311);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // chbRectangularOutline
            // 
            this.chbRectangularOutline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRectangularOutline.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFlatStdConverterParams, "RectangularOutline", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbRectangularOutline.Location = new System.Drawing.Point(206, 12);
            this.chbRectangularOutline.Name = "chbRectangularOutline";
            this.chbRectangularOutline.Size = new System.Drawing.Size(13, 23);
            this.chbRectangularOutline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRectangularOutline.TabIndex = 9;
            // 
            // bsFlatStdConverterParams
            // 
            this.bsFlatStdConverterParams.DataSource = typeof(ValvoNia.Cad.Cam.FlatStdConverterParams);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(33, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(142, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Contour extérieur rectangulaire";
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(33, 215);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(142, 23);
            this.labelX7.TabIndex = 7;
            this.labelX7.Text = "Contenir dans le tableau";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(55, 70);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(142, 23);
            this.labelX5.TabIndex = 2;
            this.labelX5.Text = "Largeur";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(55, 99);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(142, 23);
            this.labelX4.TabIndex = 3;
            this.labelX4.Text = "Épaisseur";
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(33, 186);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(142, 23);
            this.lblWidth.TabIndex = 6;
            this.lblWidth.Text = "Nombre maximal de tours";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(33, 157);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(142, 23);
            this.labelX9.TabIndex = 5;
            this.labelX9.Text = "Tolérance de chenillage";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(33, 41);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(142, 23);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "Dimensions maximales";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(33, 128);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(142, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "Autorise toute rotaion";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(33, 244);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(142, 23);
            this.labelX8.TabIndex = 8;
            this.labelX8.Text = "Afficher les details de solution";
            // 
            // chbMaxDim
            // 
            this.chbMaxDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMaxDim.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFlatStdConverterParams, "UseMaxDimensions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbMaxDim.Location = new System.Drawing.Point(206, 41);
            this.chbMaxDim.Name = "chbMaxDim";
            this.chbMaxDim.Size = new System.Drawing.Size(13, 23);
            this.chbMaxDim.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbMaxDim.TabIndex = 10;
            // 
            // chbAnyRotation
            // 
            this.chbAnyRotation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAnyRotation.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFlatStdConverterParams, "AnyRotation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbAnyRotation.Location = new System.Drawing.Point(206, 130);
            this.chbAnyRotation.Name = "chbAnyRotation";
            this.chbAnyRotation.Size = new System.Drawing.Size(13, 23);
            this.chbAnyRotation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAnyRotation.TabIndex = 13;
            // 
            // chbTotal
            // 
            this.chbTotal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTotal.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFlatStdConverterParams, "ContainInTable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbTotal.Location = new System.Drawing.Point(206, 215);
            this.chbTotal.Name = "chbTotal";
            this.chbTotal.Size = new System.Drawing.Size(13, 23);
            this.chbTotal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTotal.TabIndex = 16;
            // 
            // chbTable
            // 
            this.chbTable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFlatStdConverterParams, "ShowDetails", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbTable.Location = new System.Drawing.Point(206, 244);
            this.chbTable.Name = "chbTable";
            this.chbTable.Size = new System.Drawing.Size(13, 23);
            this.chbTable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTable.TabIndex = 17;
            // 
            // tbmTolerence
            // 
            this.tbmTolerence.BackColor = System.Drawing.Color.Transparent;
            this.tbmTolerence.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsFlatStdConverterParams, "Tolerance", true));
            this.tbmTolerence.Location = new System.Drawing.Point(206, 158);
            this.tbmTolerence.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTolerence.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmTolerence.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTolerence.Name = "tbmTolerence";
            this.tbmTolerence.Size = new System.Drawing.Size(122, 20);
            this.tbmTolerence.TabIndex = 14;
            this.tbmTolerence.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmTolerence.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMaxWidth
            // 
            this.tbmMaxWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxWidth.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsFlatStdConverterParams, "MachineryMaximumWidth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxWidth.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsFlatStdConverterParams, "UseMaxDimensions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxWidth.Location = new System.Drawing.Point(206, 71);
            this.tbmMaxWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxWidth.Name = "tbmMaxWidth";
            this.tbmMaxWidth.Size = new System.Drawing.Size(122, 20);
            this.tbmMaxWidth.TabIndex = 11;
            this.tbmMaxWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmMaxThickness
            // 
            this.tbmMaxThickness.BackColor = System.Drawing.Color.Transparent;
            this.tbmMaxThickness.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsFlatStdConverterParams, "MachineryMaximumThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxThickness.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsFlatStdConverterParams, "UseMaxDimensions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxThickness.Location = new System.Drawing.Point(206, 100);
            this.tbmMaxThickness.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxThickness.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmMaxThickness.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmMaxThickness.Name = "tbmMaxThickness";
            this.tbmMaxThickness.Size = new System.Drawing.Size(122, 20);
            this.tbmMaxThickness.TabIndex = 12;
            this.tbmMaxThickness.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmMaxThickness.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // cbWidth
            // 
            this.cbWidth.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsFlatStdConverterParams, "MaxNumberOfRoll", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbWidth.DisplayMember = "Text";
            this.cbWidth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWidth.ForeColor = System.Drawing.Color.Black;
            this.cbWidth.FormattingEnabled = true;
            this.cbWidth.ItemHeight = 14;
            this.cbWidth.Location = new System.Drawing.Point(206, 187);
            this.cbWidth.Name = "cbWidth";
            this.cbWidth.Size = new System.Drawing.Size(121, 20);
            this.cbWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbWidth.TabIndex = 15;
            this.cbWidth.ValueMember = "Value";
            // 
            // lblSelectSolution
            // 
            this.lblSelectSolution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSelectSolution.Location = new System.Drawing.Point(33, 273);
            this.lblSelectSolution.Name = "lblSelectSolution";
            this.lblSelectSolution.Size = new System.Drawing.Size(142, 23);
            this.lblSelectSolution.TabIndex = 18;
            this.lblSelectSolution.Text = "Sélectionner cette solution";
            // 
            // chbSelectSolution
            // 
            this.chbSelectSolution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSelectSolution.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFlatStdConverterParams, "SelectSolution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbSelectSolution.Location = new System.Drawing.Point(206, 273);
            this.chbSelectSolution.Name = "chbSelectSolution";
            this.chbSelectSolution.Size = new System.Drawing.Size(13, 23);
            this.chbSelectSolution.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSelectSolution.TabIndex = 19;
            // 
            // FormConvertToFlatStd
            // 
            this.ClientSize = new System.Drawing.Size(436, 353);
            this.DoubleBuffered = true;
            this.HelpId = 246;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormConvertToFlatStd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Décomposer implantation en tôles standardes";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsFlatStdConverterParams)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.SpComboBox cbWidth;
        internal ElnoRa.TexteBoxMesure tbmTolerence;
        internal ElnoRa.TexteBoxMesure tbmMaxThickness;
        internal ElnoRa.TexteBoxMesure tbmMaxWidth;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbTable;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbTotal;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbAnyRotation;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbMaxDim;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbRectangularOutline;
        internal System.Windows.Forms.BindingSource bsFlatStdConverterParams;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbSelectSolution;
        internal DevComponents.DotNetBar.LabelX lblSelectSolution;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX8;
    }
}
