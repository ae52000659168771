namespace Jalvavel.Forms.Plm.ProjectManager.Xls
{
    public class FormSelectPart : FormBaseDialog
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX lblTooling;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX lblDrawing;
        private DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.Data.DBSearchTextBox dbstbPart;
        internal ElnoRa.Data.DBSearchTextBox dbstbDrawing;
        internal ElnoRa.Data.DBSearchTextBox dbstbAssembly;
        internal ElnoRa.Data.DBSearchTextBox dbstbProject;
        internal System.Windows.Forms.BindingSource bsSelectedPartBinder;
        internal ValvoNia.UI.SpTokenEditor teTooling;

        public FormSelectPart()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectPart));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dbstbProject = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbAssembly = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbDrawing = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbPart = new ElnoRa.Data.DBSearchTextBox();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.lblDrawing = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblTooling = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.teTooling = new ValvoNia.UI.SpTokenEditor();
            this.bsSelectedPartBinder = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsSelectedPartBinder)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.teTooling);
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Controls.Add(this.lblTooling);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.lblDrawing);
            this.pnlPrincipal.Controls.Add(this.lblProject);
            this.pnlPrincipal.Controls.Add(this.dbstbPart);
            this.pnlPrincipal.Controls.Add(this.dbstbDrawing);
            this.pnlPrincipal.Controls.Add(this.dbstbAssembly);
            this.pnlPrincipal.Controls.Add(this.dbstbProject);
            this.pnlPrincipal.Size = new System.Drawing.Size(418, 245);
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
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 245);
            this.stateBar.Size = new System.Drawing.Size(418, 42);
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
            // dbstbProject
            // 
            this.dbstbProject.AffichageIcone = true;
            this.dbstbProject.AllowDBNull = true;
            this.dbstbProject.AllowManualBackColor = false;
            this.dbstbProject.AutoCreation = false;
            this.dbstbProject.bConfirmeCreation = true;
            this.dbstbProject.Champ = "CODE";
            this.dbstbProject.ChampCle = "ID";
            this.dbstbProject.ChampDefaultSort = null;
            this.dbstbProject.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsSelectedPartBinder, "Project", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProject.ForbiddenChar = null;
            this.dbstbProject.HasEmptyRow = false;
            this.dbstbProject.Location = new System.Drawing.Point(143, 23);
            this.dbstbProject.MandatoryField = false;
            this.dbstbProject.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProject.MaxLength = 32767;
            this.dbstbProject.ModeRequete = true;
            this.dbstbProject.Name = "dbstbProject";
            this.dbstbProject.ReadOnly = false;
            this.dbstbProject.Requete = null;
            this.dbstbProject.SelectionLength = 0;
            this.dbstbProject.SelectionStart = 0;
            this.dbstbProject.Size = new System.Drawing.Size(249, 20);
            this.dbstbProject.TabIndex = 0;
            this.dbstbProject.Table = "PrjProject";
            this.dbstbProject.Titre = "Projet";
            // 
            // dbstbAssembly
            // 
            this.dbstbAssembly.AffichageIcone = true;
            this.dbstbAssembly.AllowDBNull = true;
            this.dbstbAssembly.AllowManualBackColor = false;
            this.dbstbAssembly.AutoCreation = false;
            this.dbstbAssembly.bConfirmeCreation = true;
            this.dbstbAssembly.Champ = "CODE";
            this.dbstbAssembly.ChampCle = "ID";
            this.dbstbAssembly.ChampDefaultSort = null;
            this.dbstbAssembly.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsSelectedPartBinder, "Assembly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbAssembly.ForbiddenChar = null;
            this.dbstbAssembly.HasEmptyRow = false;
            this.dbstbAssembly.Location = new System.Drawing.Point(143, 87);
            this.dbstbAssembly.MandatoryField = false;
            this.dbstbAssembly.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbAssembly.MaxLength = 32767;
            this.dbstbAssembly.ModeRequete = true;
            this.dbstbAssembly.Name = "dbstbAssembly";
            this.dbstbAssembly.ReadOnly = false;
            this.dbstbAssembly.Requete = null;
            this.dbstbAssembly.SelectionLength = 0;
            this.dbstbAssembly.SelectionStart = 0;
            this.dbstbAssembly.Size = new System.Drawing.Size(249, 20);
            this.dbstbAssembly.TabIndex = 2;
            this.dbstbAssembly.Table = "Plm_NstDesign";
            this.dbstbAssembly.Titre = "Ensemble";
            // 
            // dbstbDrawing
            // 
            this.dbstbDrawing.AffichageIcone = true;
            this.dbstbDrawing.AllowDBNull = true;
            this.dbstbDrawing.AllowManualBackColor = false;
            this.dbstbDrawing.AutoCreation = false;
            this.dbstbDrawing.bConfirmeCreation = true;
            this.dbstbDrawing.Champ = "CODE";
            this.dbstbDrawing.ChampCle = "ID";
            this.dbstbDrawing.ChampDefaultSort = null;
            this.dbstbDrawing.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsSelectedPartBinder, "Definition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbDrawing.ForbiddenChar = null;
            this.dbstbDrawing.HasEmptyRow = false;
            this.dbstbDrawing.Location = new System.Drawing.Point(143, 55);
            this.dbstbDrawing.MandatoryField = false;
            this.dbstbDrawing.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbDrawing.MaxLength = 32767;
            this.dbstbDrawing.ModeRequete = true;
            this.dbstbDrawing.Name = "dbstbDrawing";
            this.dbstbDrawing.ReadOnly = false;
            this.dbstbDrawing.Requete = null;
            this.dbstbDrawing.SelectionLength = 0;
            this.dbstbDrawing.SelectionStart = 0;
            this.dbstbDrawing.Size = new System.Drawing.Size(249, 20);
            this.dbstbDrawing.TabIndex = 1;
            this.dbstbDrawing.Table = "CadModel";
            this.dbstbDrawing.Titre = "Définition";
            // 
            // dbstbPart
            // 
            this.dbstbPart.AffichageIcone = true;
            this.dbstbPart.AllowDBNull = true;
            this.dbstbPart.AllowManualBackColor = false;
            this.dbstbPart.AutoCreation = false;
            this.dbstbPart.bConfirmeCreation = true;
            this.dbstbPart.Champ = "CODE";
            this.dbstbPart.ChampCle = "ID";
            this.dbstbPart.ChampDefaultSort = null;
            this.dbstbPart.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsSelectedPartBinder, "Part", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbPart.ForbiddenChar = null;
            this.dbstbPart.HasEmptyRow = false;
            this.dbstbPart.Location = new System.Drawing.Point(143, 118);
            this.dbstbPart.MandatoryField = false;
            this.dbstbPart.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbPart.MaxLength = 32767;
            this.dbstbPart.ModeRequete = true;
            this.dbstbPart.Name = "dbstbPart";
            this.dbstbPart.ReadOnly = false;
            this.dbstbPart.Requete = null;
            this.dbstbPart.SelectionLength = 0;
            this.dbstbPart.SelectionStart = 0;
            this.dbstbPart.Size = new System.Drawing.Size(249, 20);
            this.dbstbPart.TabIndex = 3;
            this.dbstbPart.Table = "Plm_NstDesign";
            this.dbstbPart.Titre = "Pièce";
            // 
            // lblProject
            // 
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(22, 23);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(104, 23);
            this.lblProject.TabIndex = 4;
            this.lblProject.Text = "Projet";
            // 
            // lblDrawing
            // 
            this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new System.Drawing.Point(22, 55);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new System.Drawing.Size(104, 23);
            this.lblDrawing.TabIndex = 5;
            this.lblDrawing.Text = "Définition";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(22, 84);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(104, 23);
            this.labelX1.TabIndex = 6;
            this.labelX1.Text = "Ensemble";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(22, 118);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(104, 23);
            this.labelX2.TabIndex = 7;
            this.labelX2.Text = "Pièce";
            // 
            // lblTooling
            // 
            this.lblTooling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTooling.Location = new System.Drawing.Point(22, 170);
            this.lblTooling.Name = "lblTooling";
            this.lblTooling.Size = new System.Drawing.Size(104, 23);
            this.lblTooling.TabIndex = 8;
            this.lblTooling.Text = "Outillage";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(-29, 160);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(476, 5);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 9;
            // 
            // teTooling
            // 
            this.teTooling.AutoSizeHeight = false;
            this.teTooling.BackgroundStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.teTooling.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.InactiveBorder;
            this.teTooling.BackgroundStyle.Class = "TextBoxBorder";
            this.teTooling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teTooling.Location = new System.Drawing.Point(22, 199);
            this.teTooling.Name = "teTooling";
            this.teTooling.ReadOnly = true;
            this.teTooling.RemoveTokenButtonVisible = false;
            this.teTooling.Separators.Add(";");
            this.teTooling.Separators.Add(",");
            this.teTooling.Size = new System.Drawing.Size(370, 21);
            this.teTooling.TabIndex = 4;
            // 
            // bsSelectedPartBinder
            // 
            this.bsSelectedPartBinder.DataSource = typeof(Jalvavel.Forms.Plm.ProjectManager.Xls.SelectedPartBinder);
            // 
            // FormSelectPart
            // 
            this.ClientSize = new System.Drawing.Size(418, 287);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSelectPart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pièce";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsSelectedPartBinder)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
