using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Plan
{
    partial class FormCopyPlanningProject
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx pnlCreation;
        private DevComponents.DotNetBar.LabelX lblUnScheduledTaskName;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPanelCreation;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPanelOption;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbKeepExcludedResources;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbKeepDwgLink;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbKeepProjectLink;
        internal ElnoRa.SPTextBox tbCopysName;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.Data.DBSearchTextBox dbstbSourcePlp;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal System.ComponentModel.BackgroundWorker bgwCopy;
        protected internal ElnoRa.ErrorProvider errorProviderForm;

        #region Code généré par le Concepteur Windows Form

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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCopyPlanningProject));
            this.pnlCreation = new DevComponents.DotNetBar.PanelEx();
            this.grpPanelCreation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbstbSourcePlp = new ElnoRa.Data.DBSearchTextBox();
            this.lblUnScheduledTaskName = new DevComponents.DotNetBar.LabelX();
            this.grpPanelOption = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbKeepExcludedResources = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbKeepDwgLink = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbKeepProjectLink = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbCopysName = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.bgwCopy = new System.ComponentModel.BackgroundWorker();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);

            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlCreation.SuspendLayout();
            this.grpPanelCreation.SuspendLayout();
            this.grpPanelOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 293);
            this.stateBar.Size = new System.Drawing.Size(580, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpPanelOption);
            this.pnlPrincipal.Controls.Add(this.pnlCreation);
            this.pnlPrincipal.Size = new System.Drawing.Size(580, 293);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Sunken;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // 
            // pnlCreation
            // 
            this.pnlCreation.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCreation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlCreation.Controls.Add(this.grpPanelCreation);
            this.pnlCreation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCreation.Location = new System.Drawing.Point(0, 0);
            this.pnlCreation.Name = "pnlCreation";
            this.pnlCreation.Size = new System.Drawing.Size(580, 106);
            this.pnlCreation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCreation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCreation.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlCreation.Style.Border = DevComponents.DotNetBar.eBorderType.Sunken;
            this.pnlCreation.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCreation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCreation.Style.GradientAngle = 90;
            this.pnlCreation.TabIndex = 0;
            // 
            // grpPanelCreation
            // 
            this.grpPanelCreation.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanelCreation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanelCreation.Controls.Add(this.dbstbSourcePlp);
            this.grpPanelCreation.Controls.Add(this.lblUnScheduledTaskName);
            this.grpPanelCreation.Location = new System.Drawing.Point(12, 11);
            this.grpPanelCreation.Name = "grpPanelCreation";
            this.grpPanelCreation.Size = new System.Drawing.Size(551, 74);
            // 
            // 
            // 
            this.grpPanelCreation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelCreation.Style.BackColorGradientAngle = 90;
            this.grpPanelCreation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelCreation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelCreation.Style.BorderBottomWidth = 1;
            this.grpPanelCreation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelCreation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelCreation.Style.BorderLeftWidth = 1;
            this.grpPanelCreation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelCreation.Style.BorderRightWidth = 1;
            this.grpPanelCreation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelCreation.Style.BorderTopWidth = 1;
            this.grpPanelCreation.Style.CornerDiameter = 4;
            this.grpPanelCreation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelCreation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelCreation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelCreation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelCreation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelCreation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelCreation.TabIndex = 0;
            this.grpPanelCreation.Text = "CRÉATION";
            //
            // dbstbSourcePlp
            //
            this.dbstbSourcePlp.AffichageIcone = true;
            this.dbstbSourcePlp.AllowDBNull = true;
            this.dbstbSourcePlp.AutoCreation = false;
            this.dbstbSourcePlp.BackColor = System.Drawing.Color.Transparent;
            this.dbstbSourcePlp.bConfirmeCreation = true;
            this.dbstbSourcePlp.Champ = "NOMPLP";
            this.dbstbSourcePlp.ChampCle = "IDPLP";
            this.dbstbSourcePlp.ChampDefaultSort = null;
            this.dbstbSourcePlp.ForbiddenChar = null;
            this.dbstbSourcePlp.HasEmptyRow = false;
            this.dbstbSourcePlp.Location = new System.Drawing.Point(116, 12);
            this.dbstbSourcePlp.MandatoryField = false;
            this.dbstbSourcePlp.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSourcePlp.MaximumSize = new System.Drawing.Size(1000, 20);
            this.dbstbSourcePlp.MaxLength = 32767;
            this.dbstbSourcePlp.MinimumSize = new System.Drawing.Size(60, 20);
            this.dbstbSourcePlp.ModeRequete = false;
            this.dbstbSourcePlp.Name = "dbstbSourcePlp";
            this.dbstbSourcePlp.ReadOnly = false;
            this.dbstbSourcePlp.Requete = null;
            this.dbstbSourcePlp.SelectionLength = 0;
            this.dbstbSourcePlp.SelectionStart = 0;
            this.dbstbSourcePlp.Size = new System.Drawing.Size(397, 20);
            this.dbstbSourcePlp.TabIndex = 1;
            this.dbstbSourcePlp.Table = "PLANNING_PROJECT";
            this.dbstbSourcePlp.Titre = "Projects";
            // 
            // lblUnScheduledTaskName
            // 
            this.lblUnScheduledTaskName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnScheduledTaskName.Location = new System.Drawing.Point(15, 9);
            this.lblUnScheduledTaskName.Name = "lblUnScheduledTaskName";
            this.lblUnScheduledTaskName.Size = new System.Drawing.Size(98, 23);
            this.lblUnScheduledTaskName.TabIndex = 0;
            this.lblUnScheduledTaskName.Text = "Source Project";
            // 
            // grpPanelOption
            // 
            this.grpPanelOption.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPanelOption.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPanelOption.Controls.Add(this.cbKeepExcludedResources);
            this.grpPanelOption.Controls.Add(this.cbKeepDwgLink);
            this.grpPanelOption.Controls.Add(this.cbKeepProjectLink);
            this.grpPanelOption.Controls.Add(this.tbCopysName);
            this.grpPanelOption.Controls.Add(this.labelX1);
            this.grpPanelOption.Location = new System.Drawing.Point(12, 122);
            this.grpPanelOption.Name = "grpPanelOption";
            this.grpPanelOption.Size = new System.Drawing.Size(551, 155);
            // 
            // 
            // 
            this.grpPanelOption.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelOption.Style.BackColorGradientAngle = 90;
            this.grpPanelOption.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelOption.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelOption.Style.BorderBottomWidth = 1;
            this.grpPanelOption.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelOption.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelOption.Style.BorderLeftWidth = 1;
            this.grpPanelOption.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelOption.Style.BorderRightWidth = 1;
            this.grpPanelOption.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelOption.Style.BorderTopWidth = 1;
            this.grpPanelOption.Style.CornerDiameter = 4;
            this.grpPanelOption.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelOption.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelOption.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelOption.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelOption.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelOption.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelOption.TabIndex = 1;
            this.grpPanelOption.Text = "OPTIONS";
            // 
            // cbKeepExcludedResources
            // 
            this.cbKeepExcludedResources.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbKeepExcludedResources.Location = new System.Drawing.Point(119, 96);
            this.cbKeepExcludedResources.Name = "cbKeepExcludedResources";
            this.cbKeepExcludedResources.Size = new System.Drawing.Size(371, 23);
            this.cbKeepExcludedResources.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbKeepExcludedResources.TabIndex = 4;
            this.cbKeepExcludedResources.Text = "Keep resources outside the scope of the filters";
            // 
            // cbKeepDwgLink
            // 
            this.cbKeepDwgLink.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbKeepDwgLink.Location = new System.Drawing.Point(149, 67);
            this.cbKeepDwgLink.Name = "cbKeepDwgLink";
            this.cbKeepDwgLink.Size = new System.Drawing.Size(341, 23);
            this.cbKeepDwgLink.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbKeepDwgLink.TabIndex = 3;
            this.cbKeepDwgLink.Text = "Links to drawings";
            // 
            // cbKeepProjectLink
            // 
            this.cbKeepProjectLink.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbKeepProjectLink.Location = new System.Drawing.Point(119, 38);
            this.cbKeepProjectLink.Name = "cbKeepProjectLink";
            this.cbKeepProjectLink.Size = new System.Drawing.Size(371, 23);
            this.cbKeepProjectLink.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbKeepProjectLink.TabIndex = 2;
            this.cbKeepProjectLink.Text = "Links to original projects";
            // 
            // tbCopysName
            // 
            this.tbCopysName.BackColor = System.Drawing.SystemColors.Window;
            this.tbCopysName.Border.Class = "TextBoxBorder";
            this.tbCopysName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCopysName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCopysName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCopysName.FocusHighlightEnabled = true;
            this.tbCopysName.ForbiddenChar = null;
            this.tbCopysName.Location = new System.Drawing.Point(119, 12);
            this.tbCopysName.MandatoryField = false;
            this.tbCopysName.Name = "tbCopysName";
            this.tbCopysName.Size = new System.Drawing.Size(371, 20);
            this.tbCopysName.TabIndex = 1;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(15, 9);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(98, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "New Name:";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("Image3")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Launch";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("Image2")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // FormCopyPlanningProject
            // 
            this.ClientSize = new System.Drawing.Size(580, 335);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCopyPlanningProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Planning";
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlCreation.ResumeLayout(false);
            this.grpPanelCreation.ResumeLayout(false);
            this.grpPanelOption.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
