using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lorbevia
{
    public class FormBaseOptions : Jalvavel.Forms.Data.Link.FormBaseOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.connectionOptionsControl1 = new ConnectionOptionsControl();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // connectionOptionsControl1
            // 
            this.connectionOptionsControl1.ConnectionOptions = null;
            this.connectionOptionsControl1.Location = new System.Drawing.Point(12, 12);
            this.connectionOptionsControl1.MaximumSize = new System.Drawing.Size(400, 200);
            this.connectionOptionsControl1.MinimumSize = new System.Drawing.Size(400, 200);
            this.connectionOptionsControl1.Name = "connectionOptionsControl1";
            this.connectionOptionsControl1.Size = new System.Drawing.Size(400, 200);
            this.connectionOptionsControl1.TabIndex = 0;
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            this.bsOptions.DataSource = typeof(BaseOptions);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20, 50, 20, 20);
            this.pnlPrincipal.TabIndex = 2;
            this.pnlPrincipal.Controls.Add(this.connectionOptionsControl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(425, 225);
            this.stateBar.TabIndex = 2;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.Font = new System.Drawing.Font("Arial", 12F); ;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 225);
            this.stateBar.TabIndex = 3;
            this.stateBar.Size = new System.Drawing.Size(425, 42);
            this.stateBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FormBaseOptions
            // 
            this.ClientSize = new System.Drawing.Size(425, 267);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.MinimumSize = new System.Drawing.Size(445, 310);
            this.Name = "FormBaseOptions";
            this.ShowInTaskbar = false;
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées, sinon false.</param>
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

        internal ConnectionOptionsControl connectionOptionsControl1;
        protected internal BindingSource bsOptions;
        internal ElnoRa.ErrorProvider errorProviderForm;

        #region Constructeur(s)
        public FormBaseOptions()
        {
            // Cet appel est requis par le Concepteur Windows Form.
            InitializeComponent();
        }
        #endregion
    }
}
