using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Export.FormOption
    {
    partial class AutocadFileExportOptionsControl
        {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new global::System.ComponentModel.Container();
            this.groupPanelInfoSheetCartouche = new GroupPanel();
            this.cbFolderThickness = new CheckBoxX();
            this.bsExportOptions = new global::System.Windows.Forms.BindingSource(this.components);
            this.cbProjectFolder = new CheckBoxX();
            this.gpPartPrefix = new GroupPanel();
            this.lblSeparator = new LabelX();
            this.tbSeparatorPrefix = new global::ElnoRa.SPTextBox();
            this.chkAssemblyPrefix = new CheckBoxX();
            this.chkDrawingPrefix = new CheckBoxX();
            this.chkAffairePrefix = new CheckBoxX();
            this.groupPanelInfoSheetCartouche.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsExportOptions)).BeginInit();
            this.gpPartPrefix.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanelInfoSheetCartouche
            // 
            this.groupPanelInfoSheetCartouche.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.groupPanelInfoSheetCartouche.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.groupPanelInfoSheetCartouche.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelInfoSheetCartouche.Controls.Add(this.cbFolderThickness);
            this.groupPanelInfoSheetCartouche.Controls.Add(this.cbProjectFolder);
            this.groupPanelInfoSheetCartouche.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.groupPanelInfoSheetCartouche.Location = new global::System.Drawing.Point(3, 3);
            this.groupPanelInfoSheetCartouche.Name = "groupPanelInfoSheetCartouche";
            this.groupPanelInfoSheetCartouche.Size = new global::System.Drawing.Size(307, 112);
            // 
            // 
            // 
            this.groupPanelInfoSheetCartouche.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelInfoSheetCartouche.Style.BackColorGradientAngle = 90;
            this.groupPanelInfoSheetCartouche.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelInfoSheetCartouche.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInfoSheetCartouche.Style.BorderBottomWidth = 1;
            this.groupPanelInfoSheetCartouche.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelInfoSheetCartouche.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInfoSheetCartouche.Style.BorderLeftWidth = 1;
            this.groupPanelInfoSheetCartouche.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInfoSheetCartouche.Style.BorderRightWidth = 1;
            this.groupPanelInfoSheetCartouche.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInfoSheetCartouche.Style.BorderTopWidth = 1;
            this.groupPanelInfoSheetCartouche.Style.CornerDiameter = 4;
            this.groupPanelInfoSheetCartouche.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelInfoSheetCartouche.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelInfoSheetCartouche.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelInfoSheetCartouche.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanelInfoSheetCartouche.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanelInfoSheetCartouche.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelInfoSheetCartouche.TabIndex = 0;
            this.groupPanelInfoSheetCartouche.Text = "Export";
            // 
            // cbFolderThickness
            // 
            // 
            // 
            // 
            this.cbFolderThickness.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.cbFolderThickness.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsExportOptions, "FolderThickness", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFolderThickness.Location = new global::System.Drawing.Point(7, 41);
            this.cbFolderThickness.Name = "cbFolderThickness";
            this.cbFolderThickness.Size = new global::System.Drawing.Size(184, 23);
            this.cbFolderThickness.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFolderThickness.TabIndex = 1;
            this.cbFolderThickness.Text = "Arborescence by epaisseur";
            // 
            // bsExportOptions
            // 
            this.bsExportOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Autocad2D.Export.ExportOptions);
            // 
            // cbProjectFolder
            // 
            // 
            // 
            // 
            this.cbProjectFolder.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.cbProjectFolder.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsExportOptions, "ProjectFolder", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbProjectFolder.Location = new global::System.Drawing.Point(7, 12);
            this.cbProjectFolder.Name = "cbProjectFolder";
            this.cbProjectFolder.Size = new global::System.Drawing.Size(184, 23);
            this.cbProjectFolder.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbProjectFolder.TabIndex = 0;
            this.cbProjectFolder.Text = "Copier le dossier à proximité du projet fini";
            // 
            // gpPartPrefix
            // 
            this.gpPartPrefix.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.gpPartPrefix.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.gpPartPrefix.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpPartPrefix.Controls.Add(this.lblSeparator);
            this.gpPartPrefix.Controls.Add(this.tbSeparatorPrefix);
            this.gpPartPrefix.Controls.Add(this.chkAssemblyPrefix);
            this.gpPartPrefix.Controls.Add(this.chkDrawingPrefix);
            this.gpPartPrefix.Controls.Add(this.chkAffairePrefix);
            this.gpPartPrefix.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.gpPartPrefix.Location = new global::System.Drawing.Point(3, 121);
            this.gpPartPrefix.Name = "gpPartPrefix";
            this.gpPartPrefix.Size = new global::System.Drawing.Size(307, 92);
            // 
            // 
            // 
            this.gpPartPrefix.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPartPrefix.Style.BackColorGradientAngle = 90;
            this.gpPartPrefix.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPartPrefix.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartPrefix.Style.BorderBottomWidth = 1;
            this.gpPartPrefix.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPartPrefix.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartPrefix.Style.BorderLeftWidth = 1;
            this.gpPartPrefix.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartPrefix.Style.BorderRightWidth = 1;
            this.gpPartPrefix.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartPrefix.Style.BorderTopWidth = 1;
            this.gpPartPrefix.Style.CornerDiameter = 4;
            this.gpPartPrefix.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPartPrefix.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPartPrefix.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPartPrefix.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpPartPrefix.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpPartPrefix.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.gpPartPrefix.TabIndex = 1;
            this.gpPartPrefix.Text = "Préfixes des pièces";
            // 
            // lblSeparator
            // 
            // 
            // 
            // 
            this.lblSeparator.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblSeparator.Location = new global::System.Drawing.Point(7, 37);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new global::System.Drawing.Size(77, 17);
            this.lblSeparator.TabIndex = 3;
            this.lblSeparator.Text = "Séparateur :";
            // 
            // tbSeparatorPrefix
            // 
            this.tbSeparatorPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsExportOptions, "SeparatorPrefix", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSeparatorPrefix.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbSeparatorPrefix.FocusHighlightColor = global::System.Drawing.SystemColors.Window;
            this.tbSeparatorPrefix.FocusHighlightEnabled = true;
            this.tbSeparatorPrefix.Font = new global::System.Drawing.Font("Segoe UI", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSeparatorPrefix.Location = new global::System.Drawing.Point(90, 37);
            this.tbSeparatorPrefix.MaxLength = 1;
            this.tbSeparatorPrefix.Name = "tbSeparatorPrefix";
            // 
            // 
            // 
            this.tbSeparatorPrefix.Border.Class = "TextBoxBorder";
            this.tbSeparatorPrefix.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbSeparatorPrefix.PreventEnterBeep = true;
            this.tbSeparatorPrefix.Size = new global::System.Drawing.Size(26, 20);
            this.tbSeparatorPrefix.TabIndex = 4;
            this.tbSeparatorPrefix.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkAssemblyPrefix
            // 
            // 
            // 
            // 
            this.chkAssemblyPrefix.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chkAssemblyPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsExportOptions, "AssemblyPrefix", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAssemblyPrefix.Location = new global::System.Drawing.Point(197, 8);
            this.chkAssemblyPrefix.Name = "chkAssemblyPrefix";
            this.chkAssemblyPrefix.Size = new global::System.Drawing.Size(96, 23);
            this.chkAssemblyPrefix.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAssemblyPrefix.TabIndex = 2;
            this.chkAssemblyPrefix.Text = "Sous-ensemble";
            // 
            // chkDrawingPrefix
            // 
            // 
            // 
            // 
            this.chkDrawingPrefix.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chkDrawingPrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsExportOptions, "DrawingPrefix", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkDrawingPrefix.Location = new global::System.Drawing.Point(98, 8);
            this.chkDrawingPrefix.Name = "chkDrawingPrefix";
            this.chkDrawingPrefix.Size = new global::System.Drawing.Size(93, 23);
            this.chkDrawingPrefix.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkDrawingPrefix.TabIndex = 1;
            this.chkDrawingPrefix.Text = "Élément";
            // 
            // chkAffairePrefix
            // 
            // 
            // 
            // 
            this.chkAffairePrefix.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chkAffairePrefix.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsExportOptions, "AffairePrefix", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAffairePrefix.Location = new global::System.Drawing.Point(3, 8);
            this.chkAffairePrefix.Name = "chkAffairePrefix";
            this.chkAffairePrefix.Size = new global::System.Drawing.Size(89, 23);
            this.chkAffairePrefix.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkAffairePrefix.TabIndex = 0;
            this.chkAffairePrefix.Text = "Affaire";
            // 
            // AutocadFileExportOptionsControl
            // 
            this.Controls.Add(this.groupPanelInfoSheetCartouche);
            this.Controls.Add(this.gpPartPrefix);
            this.Name = "AutocadFileExportOptionsControl";
            this.Size = new global::System.Drawing.Size(318, 220);
            this.groupPanelInfoSheetCartouche.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bsExportOptions)).EndInit();
            this.gpPartPrefix.ResumeLayout(false);
            this.ResumeLayout(false);
            }

        #endregion

        private GroupPanel groupPanelInfoSheetCartouche;
        internal CheckBoxX cbFolderThickness;
        internal CheckBoxX cbProjectFolder;
        internal GroupPanel gpPartPrefix;
        internal LabelX lblSeparator;
        internal global::ElnoRa.SPTextBox tbSeparatorPrefix;
        internal CheckBoxX chkAssemblyPrefix;
        internal CheckBoxX chkDrawingPrefix;
        internal CheckBoxX chkAffairePrefix;
        public global::System.Windows.Forms.BindingSource bsExportOptions;
        }
    }
