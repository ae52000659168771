/*
 * Builds a DPR export options dialog whose workstation search box looks up the WS table by its
 * WORKSTATION key, shows LABEL, and is bound through bsOptions to a WORKSTATION property, writing
 * back on each change. The controls sit in the inherited main panel above the inherited state bar.
 */
#region Using Directives


using ElnoRa.Data;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using DevComponents.DotNetBar;


#endregion Using Directives


namespace Jalvavel.Interfaces.Bit.DprExport
{
    #region Class FormExportOptions
    /// <summary>
    /// Classe de représentation du formulaire d'options pour l'export DPR.
    /// </summary>
    public class FormExportOptions : FormBaseExportOptions
    {
        private System.ComponentModel.IContainer components;


        #region Constructeurs / Destructeur
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public FormExportOptions()
            : base()
        {
            // The control fields stay null until this call creates them.
            InitializeComponent();
        }
        #endregion Constructeurs / Destructeur

        #region Méthodes Protégées
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing"><b>true</b> si les ressources gérées doivent être supprimées, sinon <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the container, which owns bsOptions; the base call
            // runs either way.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Méthodes Protégées

        #region Méthodes Privées
        /// <summary>
        /// Méthode requise pour la gestion du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.WorkstationSearchBox = new DBSearchTextBox();
            this.lblUserName = new LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // WorkstationSearchBox
            // 
            this.WorkstationSearchBox.AffichageIcone = true;
            this.WorkstationSearchBox.AllowDBNull = true;
            this.WorkstationSearchBox.AllowEmptyValue = true;
            this.WorkstationSearchBox.AllowManualBackColor = false;
            this.WorkstationSearchBox.AutoCreation = false;
            this.WorkstationSearchBox.bConfirmeCreation = true;
            this.WorkstationSearchBox.Champ = "LABEL";
            this.WorkstationSearchBox.ChampCle = "WORKSTATION";
            this.WorkstationSearchBox.ChampDefaultSort = null;
            this.WorkstationSearchBox.DataBindings.Add(new System.Windows.Forms.Binding("Valeur", this.bsOptions, "WORKSTATION", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.WorkstationSearchBox.ForbiddenChar = null;
            this.WorkstationSearchBox.GetValRequete = false;
            this.WorkstationSearchBox.HasEmptyRow = false;
            this.WorkstationSearchBox.Location = new System.Drawing.Point(176, 25);
            this.WorkstationSearchBox.Margin = new System.Windows.Forms.Padding(0);
            this.WorkstationSearchBox.MandatoryField = false;
            this.WorkstationSearchBox.MaxLength = 32767;
            this.WorkstationSearchBox.ModeRequete = false;
            this.WorkstationSearchBox.Name = "dbstbWs";
            this.WorkstationSearchBox.ReadOnly = false;
            this.WorkstationSearchBox.Requete = null;
            this.WorkstationSearchBox.SelectionLength = 0;
            this.WorkstationSearchBox.SelectionStart = 0;
            this.WorkstationSearchBox.SelectProfileAuto = false;
            this.WorkstationSearchBox.Size = new System.Drawing.Size(212, 20);
            this.WorkstationSearchBox.Table = "WS";
            this.WorkstationSearchBox.TabIndex = 21;
            this.WorkstationSearchBox.Titre = null;
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.BackgroundStyle.Class = "";
            this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUserName.Location = new System.Drawing.Point(22, 27);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 18);
            this.lblUserName.TabIndex = 20;
            this.lblUserName.Text = "Nom d\'ordinateur";
            // 
            // formDprExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(414, 120);
            this.pnlPrincipal.Controls.Add(this.WorkstationSearchBox);
            this.pnlPrincipal.Controls.Add(this.lblUserName);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.HelpId = 154;
            this.Name = "formDprExportOptions";
            this.ShowInTaskbar = false;
            this.pnlPrincipal.Size = new System.Drawing.Size(414, 78);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            this.stateBar.Location = new System.Drawing.Point(0, 78);
            this.stateBar.Size = new System.Drawing.Size(414, 42);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();

        }


        /// <summary>
        /// Public so a manager can set DataSource to the options object; the binding then reads and
        /// writes its WORKSTATION property.
        /// </summary>
        public System.Windows.Forms.BindingSource bsOptions;
        internal DBSearchTextBox WorkstationSearchBox;
        internal LabelX lblUserName;
        #endregion Méthodes Privées
    }
    #endregion Class FormExportOptions

}
