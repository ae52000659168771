using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin.Base.EmpCpy;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Tooling;
using Jalvavel.Processes.Api.Model;
using NormeLin.Base.Company;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Classe de gestion du formulaire de sélection de la société.
    /// </summary>
    public class SelectCompanyManager : FormManager<SelectCompany>
    {
        #region FIELDS : Only for properties

        /// <summary>
        /// Company selected.
        /// </summary>
        public Company SelectedCompany { get; private set; }
        /// <summary>
        /// All only one company is list, <c>true</c> else <c>false</c>.
        /// </summary>
        public bool OnlyOneCompany => _onlyOne;

        #endregion

        #region FIELDS

        /// <summary>
        /// Mode de chargement des sociétés.
        /// </summary>
        private SelectCompanyMode _mode = SelectCompanyMode.User;
        /// <summary>
        /// ID de la société.  
        /// </summary>
        private int _idCompanyDef = -1;
        /// <summary>
        /// Employee Id.
        /// </summary>
        private int _empId = -1;
        /// <summary>
        /// All, only one company is list.
        /// </summary>
        private bool _onlyOne;
        /// <summary>
        /// List of <c>Company</c> to display in this list view.
        /// </summary>
        private List<Company> _bradavanCompanies;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initialise une nouvelle instance de la classe <c>SelectCompanyManager</c>.
        /// Constructeur par défaut.
        /// </summary>
        public SelectCompanyManager() : base() { this.Initialize(); }
        /// <summary>
        /// Initialise une nouvelle instance de la classe <c>SelectCompanyManager</c>.
        /// </summary>
        /// <param name="mode">Le mode de récupération des données.</param>
        /// <param name="companyDefaut">ID de la société</param>
        /// <param name="bradavanCompanies">All only one company.</param>
        /// <param name="empId">Employee ID.</param>
        public SelectCompanyManager(SelectCompanyMode mode, string companyDefaut, List<Company> bradavanCompanies = null, int empId = -1)
        {
            this._mode = mode;
            this._bradavanCompanies = bradavanCompanies;
            this._empId = empId;
            if (companyDefaut.Trim() != string.Empty) this._idCompanyDef = Convert.ToInt32(companyDefaut);
            this.Initialize();

            if (base.Form.lvCompany.Items.Count > 0)
                base.Form.lvCompany.Items[0].Selected = true;
        }
        #endregion

        #region GESTION DES EVENEMENTS

        /// <summary>
        /// Abonne les méthodes événementielles du formulaire.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.btnOk.Click += new System.EventHandler(this.OnValidation);
            base.Form.btnCancel.Click += new System.EventHandler(this.OnCancel);
            base.Form.Load += new System.EventHandler(this.OnLoad);
            base.Form.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            base.Form.lvCompany.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            base.Form.lvCompany.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListeKeyDown);
            base.Form.lvCompany.DoubleClick += new System.EventHandler(this.OnValidation);
        }
        /// <summary>
        /// Désabonne les méthodes événementielles du formulaire.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.lvCompany.DoubleClick -= new System.EventHandler(this.OnValidation);
            base.Form.btnOk.Click -= new System.EventHandler(this.OnValidation);
            base.Form.lvCompany.SizeChanged -= new System.EventHandler(this.OnSizeChanged);
            base.Form.btnCancel.Click -= new System.EventHandler(this.OnCancel);
            base.Form.Load -= new System.EventHandler(this.OnLoad);
            base.Form.lvCompany.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.OnListeKeyDown);
            base.Form.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
        }
        /// <summary>
        /// Gère l'évènement de validation.
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'évènement.</param>
        /// <param name="e"><c>EventArgs</c> contenant les données de l'évènement.</param>
        private void OnValidation(object sender, System.EventArgs e)
        {
            if (base.Form.lvCompany.SelectedItems.Count > 0)
            {
                if (this._bradavanCompanies != null && this._bradavanCompanies.Count > 0)
                    this.SelectedCompany = this._bradavanCompanies.Find(delegate (Company _compagny)
                    {
                        return _compagny.Id == base.Form.lvCompany.SelectedItems[0].ImageKey.ToInt32();
                    });
                else
                {
                    CurrentCompany.ID = Convert.ToInt32(base.Form.lvCompany.SelectedItems[0].ImageKey);

                    // Le tooling de découpe
                    CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);

                    // Le tooling de cutline
                    CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);

                    // La récupération des options de la société.
                    this.FillMessageBoxCompanyOptions();

                    // Le nom de la société courante.
                    CurrentCompany.Name = base.Form.lvCompany.SelectedItems[0].Text;
                }

                if (base.Form.cbSaveConfig.Checked)
                    SpConfiguration.SetAttribute(Constants.SP_LastCompanyId, Convert.ToInt32(base.Form.lvCompany.SelectedItems[0].ImageKey).ToString(), true);
                base.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        /// <summary>
        /// Gère l'évènement d'annulation.
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'évènement.</param>
        /// <param name="e"><c>EventArgs</c> contenant les données de l'évènement.</param>
        private void OnCancel(object sender, System.EventArgs e) { base.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel; }
        /// <summary>
        /// Appelée lorsque la fenêtre se charge.
        /// Gère la visibilité de l'enregistrement de la configuration et traduit le titre.
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'événemnt.</param>
        /// <param name="e"><c>EventArgs</c> contenant les données de l'évènement.</param>
        private void OnLoad(object sender, System.EventArgs e)
        {
            base.Form.icSaveConfiguration.Visible = !Tools.IsUserSelbeRel(CurrentUser.Login.Trim()) && CurrentUser.Login.Trim() == SpConfiguration.GetAttribute(Constants.SP_CnxIdentify, true).Trim();
            // on gère les traductions
            base.Form.Text = Traduction.TradWord(base.Form.Text);
        }
        /// <summary>
        /// Handles the KeyDown event of the Form.
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'évènement.</param>
        /// <param name="e"><c>System.Windows.Forms.KeyEventArgs</c> which contains event datas.</param>
        /// http://stackoverflow.com/questions/6809596/how-do-i-handle-the-enter-and-escape-keys-for-all-windows-forms
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                this.OnCancel(base.Form.btnCancel, new System.EventArgs());
        }
        /// <summary>
        /// Appelée lorsque la taille du <c>System.Windows.Forms.ListView</c> changé, s'adapte la largeuur
        /// du tile size de la <c>ListView</c>; Permet de faire passer tout les éléments sur la ligne.
        /// </summary>
        /// <param name="sender">Objet déclncheur de l'évènement.</param>
        /// <param name="e"><c>EventArgs</c> qui contient les données de l'évènement.</param>
        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            this.ComputeTileSize();
        }
        /// <summary>
        /// Compute TileSize on lvCompany.
        /// </summary>
        private void ComputeTileSize()
        {
            // 2020/07/30, don't change padding in width, left on the control create Horizontal scrollbar, left.
            base.Form.lvCompany.TileSize = new System.Drawing.Size(base.Form.lvCompany.Size.Width - 1, DpiManager.GetDefault().GetY(34));
        }
        /// <summary>
        /// Gère l'évènement de la touch "Entrée.
        /// </summary>
        /// <param name="sender">Etant un object.</param>
        /// <param name="e"><c>System.Windows.Forms.KeyEventArgs</c> contenant les évènements d'un <c>KeyEventArgs</c></param>
        private void OnListeKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                this.OnValidation(this, new System.EventArgs());
        }
        #endregion

        #region METHODES

        /// <summary>
        /// Initialise le formulaire et ses champs.
        /// </summary>
        /// <remarks>
        /// - Charge les valeurs de la liste view en fonction du mode
        /// - Présélectionne la société si besoin
        /// - Récupère les paramètres de la société sélectionnée
        /// </remarks>
        private void Initialize()
        {
            var bradavanCompanies = this._bradavanCompanies;

            if (bradavanCompanies != null && bradavanCompanies.Count > 0)
            {
                // Manual
                base.Form.lvCompany.Items.Clear();
                ComputeTileSize();
                foreach (var item in bradavanCompanies)
                    base.Form.lvCompany.Items.Add(item.Name, item.Id.ToString());
            }
            else
            {
                // Load Companies from DataSource
                System.Data.Common.DbDataReader dr = null;
                switch(this._mode)
                {
                    // 2009/12/11 : récupération des sociétés de la source de données
                    case SelectCompanyMode.All  : dr = Company_Factory.drIdNamAllCompany();                             break;
                    // 2009/12/11 : Récupération des sociétés des sources de données pour l'utilisateur actuel.
                    case SelectCompanyMode.User : dr = Group_ForUsers_Factory.drIdNamCompanyForUserWithFunction(CurrentUser.ID);   break;
                    // 2011/09/26 : Récupérer les sociétés d'un employé.
                    case SelectCompanyMode.Employee:
                        {
                            if (this._empId <= 0) throw new ArgumentOutOfRangeException("Employee ID was uninitialized.");
                            dr = EmpCpy_Factory.drIdNameCpyForEmployee(this._empId);
                            break;
                        }
                }
                using (dr)
                    try
                    {
                        // Clear
                        base.Form.lvCompany.Items.Clear();
                        ComputeTileSize();

                        // Récupère les données de la table dans la liste des sociétés
                        while (dr.Read())
                            base.Form.lvCompany.Items.Add(dr[nameof(Company_Row.CPY_NAM)].ToString(), dr[nameof(Company_Row.CPY_ID)].ToString());
                    }
                    finally { if (dr != null) dr.Close(); }
            }

            // 2009/12/11 Ajout multiSociété si l'utilisateur travail sur plusieurs sociétés.
            if (CurrentUser.IsUserMultiCompany) 
                base.Form.lvCompany.Items.Insert(0, Traduction.TradWord(Constants.NomMultiSociete), Constants.IdMultiSociete.ToString());

            // Compagny load by configuration file ?
            if (this._idCompanyDef >= 0)
            {
                int indexCompanyDef = -1;
                for (int i = 0; i < base.Form.lvCompany.Items.Count; i++)
                    if (Convert.ToInt32(base.Form.lvCompany.Items[i].ImageKey) == this._idCompanyDef)
                    {
                        indexCompanyDef = i;
                        break;
                    }

                #region if (indexCompanyDef >= 0)

                if (indexCompanyDef >= 0)
                {
                    // 2020/04/04, Added, surely shoulb be done before KO for configuration.
                    CurrentCompany.ID = Convert.ToInt32(base.Form.lvCompany.Items[indexCompanyDef].ImageKey);
                    // Le tooling de découpe
                    CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
                    // Le tooling de cutline
                    CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);
                    // La récupération des paramètres pour la société.
                    this.FillMessageBoxCompanyOptions();
                    // Le nom de la société courante.
                    CurrentCompany.Name = base.Form.lvCompany.Items[indexCompanyDef].Text;

                    // La société de la configuration est retenue d'office.
                    this._onlyOne = true;
                    return;
                }
                else
                {
                    this._idCompanyDef = -1;
                    // Empty for next configuration.
                    SpConfiguration.SetAttribute(Constants.SP_LastCompanyId, "", true);
                    this._onlyOne = false;
                    return;
                }

                #endregion
            }


            // 2009/12/11 vérifie si la société est multiple
            this._onlyOne = base.Form.lvCompany.Items.Count == 1;
            if (this._onlyOne)
            {
                // Gets unique company.
                CurrentCompany.ID = Convert.ToInt32(base.Form.lvCompany.Items[0].ImageKey);
                // Le tooling de découpe
                CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
                // Le tooling de cutline
                CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);
                // Le nom de la société courante.
                CurrentCompany.Name = base.Form.lvCompany.Items[0].Text;
                FillMessageBoxCompanyOptions();
            }
        }
        /// <summary>
        /// Fill company options.
        ///  /!\ Work with only current company.
        /// </summary>
        private void FillMessageBoxCompanyOptions()
        {
            if (this._onlyOne || (CurrentCompany.ID > 0 && CurrentCompany.ID < Constants.IdMultiSociete))
            {
                var rowCompany = Company_Factory.GetById(CurrentCompany.ID).GetFirst();
                CurrentCompany.AutoMarkingOptions = (rowCompany.CPY_AUTO_MARK_OPT).ToStringValue();
                CurrentCompany.WeldSymbolOptions = (rowCompany.CPY_WELD_SYMBOL_OPT).ToStringValue();
                CurrentCompany.ScribingOptions = (rowCompany.CPY_SCRIBING_OPT).ToStringValue();
                CurrentCompany.LeadcutOptions = (rowCompany.CPY_LEADCUTS_OPT).ToStringValue();
                CurrentCompany.ShopDrawingOptions = (rowCompany.CPY_SHOPDRAWING_OPT).ToStringValue();
                CurrentCompany.DimensioningOptions = (rowCompany.CPY_DIMENSIONING_OPT).ToStringValue();
                CurrentCompany.ErectionMarkOptions = (rowCompany.CPY_POSMARK_OPT).ToStringValue();
                CurrentCompany.DrafterOptions = (rowCompany.CPY_DRAFTER_OPT).ToStringValue();
                CurrentCompany.ProbingAssignOptions = (rowCompany.CPY_PROBING_OPT).ToStringValue();
                CurrentCompany.CuttingZoneOptions = (rowCompany.CPY_CUTTING_ZONE_OPT).ToStringValue();
                CurrentCompany.RotationPriorityOptions = (rowCompany.CPY_ROTATION_PRIORITY).ToStringValue();
                CurrentCompany.Preview2DOptions = (rowCompany.CPY_PREVIEW2D_OPT).ToStringValue();
                CurrentCompany.StockManagement = rowCompany.CPY_STOCK_MANAGEMENT.ToInt32() == 1;
            }
        }

        #endregion
    }
}
