using System;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ElnoRa.Data;
using NormeLin.Plm.StockView;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Gestionnaire de la fenêtre de profilés multiples
    /// </summary>
    public sealed class FormNestDorrevikMultiManager : FormBaseDialogManager<FormNestDorrevikMulti>
    {
        #region Fields

        /// <summary>
        /// Stock multiple actuel
        /// </summary>
        private MultiStockItem multiStockItem;

        /// <summary>
        /// Collection des types de stock
        /// </summary>
        private StockTypeCollection dorrevikTypes;

        /// <summary>
        /// Assigning this field directly skips the width visibility update done by the Nestingtype
        /// setter.
        /// </summary>
        private NestingType nestingtype;

        #endregion


        #region Properties

        /// <summary>
        /// Texte box de recherche du profil
        /// </summary>
        public DBSearchTextBox DbstbProfile
        {
            get { return Form.dbstbProfile; }
        }

        /// <summary>
        /// Text box de recherche de matière
        /// </summary>
        public DBSearchTextBox DbstbMaterial
        {
            get { return Form.dbstbMaterial; }
        }

        /// <summary>
        /// Text box de recherche de traitements
        /// </summary>
        public DBSearchTextBox DbstbTreatment
        {
            get { return Form.dbstbTreatment; }
        }

        /// <summary>
        /// Type d'imbrication, affiche la largeur pour les tubes, caissons et profilés
        /// </summary>
        public NestingType Nestingtype
        {
            get { return nestingtype; }
            set
            {
                this.nestingtype = value;

                // Only Profile (the tube and box profiles) shows the width; Billet and any other value hide it.
                // Before the first assignment, the width stays visible as the designer leaves it.
                switch (nestingtype)
                {
                    case NestingType.Billet:
                        {
                            Form.lblWidth.Visible = false;
                            Form.tbmWidth.Visible = false;
                        }
                        break;
                    case NestingType.Profile:
                        {
                            Form.lblWidth.Visible = true;
                            Form.tbmWidth.Visible = true;
                        }
                        break;
                    default:
                        {
                            Form.lblWidth.Visible = false;
                            Form.tbmWidth.Visible = false;
                        }
                        break;
                }
            }
        }


        #endregion Properties


        #region Constructors

        public FormNestDorrevikMultiManager(MultiStockItem multiStockItem)
        {
            // The item is bound as is, not copied, so the controls write into the caller's
            // instance as values change.
            this.multiStockItem = multiStockItem;

            // Sélection des types
            dorrevikTypes = StockTypeCollection.GetAll();

            // Montage des combo box
            Form.bsMultiStockItem.DataSource = this.multiStockItem;
            // Display and value members are set before DataSource so the list binds once with the
            // right fields.
            Form.cbType.DisplayMember = "cst_text_en";
            Form.cbType.ValueMember = "value";
            Form.cbType.DataSource = dorrevikTypes;
        }

        #endregion Constructors

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnClose.Click += BtnClose_OnClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnClose.Click -= BtnClose_OnClick;
        }




        private void BtnClose_OnClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; the item already holds the entered
            // values, so OK only confirms.
            Form.DialogResult = DialogResult.OK;
        }
    }
}
