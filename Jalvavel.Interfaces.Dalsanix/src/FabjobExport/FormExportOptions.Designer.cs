using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport
{
    public class FormExportOptions : FormBaseExportOptions
    {
        #region Déclarations

        private System.ComponentModel.IContainer components;
        #endregion

        #region Construteurs
        public FormExportOptions()
        {
            InitializeComponent();
        }
        #endregion

        #region Fonctions
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées; sinon, false.</param>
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
            components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();
            this.ShowInTaskbar = false;
            this.Text = "Options de l\'export Dalsanix";
            // 
            // FormOptions
            // 
            this.Name = "FormBaseCSVExportOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.ResumeLayout(false);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportOptions));
            this.ClientSize = new System.Drawing.Size(304, 195);
            this.DoubleBuffered = true;
		}
        #endregion
        #region propriétés
        public System.Windows.Forms.BindingSource bsOptions;
        #endregion

    }
}
