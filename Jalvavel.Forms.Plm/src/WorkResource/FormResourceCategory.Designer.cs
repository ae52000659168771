namespace Jalvavel.Forms.Plm.WorkResource
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormResourceCategory : Data.FormStandard
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblRsc;
        internal System.Windows.Forms.BindingSource resourceCategory_TableBindingSource;
        internal global::ElnoRa.SPTextBox tbRscCat;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResourceCategory));
            this.tbRscCat = new ElnoRa.SPTextBox();
            this.resourceCategory_TableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblRsc = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCategory_TableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblRsc);
            this.pnlPrincipal.Controls.Add(this.tbRscCat);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Resource";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "RSC_CAT_NAM";
            this.ecCle0.ChampCle = "RSC_CAT_ID";
            this.ecCle0.Table = "RESOURCE_CATEGORY";
            this.ecCle0.Titre = "RSC ID";
            // 
            // tbRscCat
            // 
            this.tbRscCat.Border.Class = "TextBoxBorder";
            this.tbRscCat.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRscCat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbRscCat.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceCategory_TableBindingSource, "RSC_CAT_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRscCat.Location = new System.Drawing.Point(112, 18);
            this.tbRscCat.Name = "tbRscCat";
            this.tbRscCat.Size = new System.Drawing.Size(208, 20);
            this.tbRscCat.TabIndex = 1;
            // 
            // resourceCategory_TableBindingSource
            // 
            this.resourceCategory_TableBindingSource.DataSource = typeof(global::NormeLin.Plm.WorkResource.ResourceCategory.ResourceCategory_Row);
            // 
            // lblRsc
            // 
            this.lblRsc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRsc.Location = new System.Drawing.Point(6, 15);
            this.lblRsc.Name = "lblRsc";
            this.lblRsc.Size = new System.Drawing.Size(100, 23);
            this.lblRsc.TabIndex = 2;
            this.lblRsc.Text = "Resource";
            this.lblRsc.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // FormResourceCategory
            // 
            base.ActiveKey2 = false;
            this.HelpId = 140;
            this.Icon = ((System.Drawing.Icon)
            (resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Resource";
            this.Name = "FormResourceCategory";
            this.Titre = "Resource category";
            this.UseToolsMenu = false;
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCategory_TableBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
