namespace Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo
{
    partial class FormImportStockInfoOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nécessaire pour la gestion du concepteur.
        /// N'utilisez pas cette méthode pour modifier son contenu
        /// avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.dbLinkImport = new ElnoRa.Data.DBSearchTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 139);
            this.stateBar.Size = new System.Drawing.Size(499, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dbLinkImport);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(499, 139);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportStockInfoOptions);
            // 
            // dbLinkImport
            // 
            this.dbLinkImport.AffichageIcone = true;
            this.dbLinkImport.AllowDBNull = true;
            this.dbLinkImport.AllowManualBackColor = false;
            this.dbLinkImport.AutoCreation = false;
            this.dbLinkImport.bConfirmeCreation = true;
            this.dbLinkImport.ChampDefaultSort = null;
            this.dbLinkImport.ForbiddenChar = null;
            this.dbLinkImport.GetValRequete = false;
            this.dbLinkImport.HasEmptyRow = false;
            this.dbLinkImport.Location = new System.Drawing.Point(192, 62);
            this.dbLinkImport.MandatoryField = false;
            this.dbLinkImport.Margin = new System.Windows.Forms.Padding(0);
            this.dbLinkImport.MaxLength = 32767;
            this.dbLinkImport.ModeRequete = true;
            this.dbLinkImport.ReadOnly = false;
            this.dbLinkImport.Requete = null;
            this.dbLinkImport.SelectionLength = 0;
            this.dbLinkImport.SelectionStart = 0;
            this.dbLinkImport.SelectProfileAuto = false;
            this.dbLinkImport.Size = new System.Drawing.Size(251, 20);
            this.dbLinkImport.TabIndex = 3;
            this.dbLinkImport.Titre = null;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(39, 62);
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 2;
            // 
            // FormImportStockInfoOptions
            // 
            this.ClientSize = new System.Drawing.Size(499, 181);
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.Data.DBSearchTextBox dbLinkImport;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
