// FormStandardForApi: the screen that FormStandardForApiManager drives and that the stock screens of
// Jalvavel.Forms.Plm (053) and its web-API flows screen derive from. It came in no part; written from
// its callers. It is FormStandard's screen (the same toolbar, search panel, keys and dock sites,
// which the derived designers lay out) with the members those callers name: the two keys as
// view-model select boxes (the manager selects entities in them) in the place of the base's
// database search boxes, the title and search panel under their names, the tools moved into the
// button bar, closing on validation and the binding source of the view model.
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.SelectTextBox;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Data
{
    [DesignTimeVisible(false)]
    public class FormStandardForApi : FormStandard
    {
        /// <summary>
        /// The binding source of the screen's view model (FormStandardForApiManager binds the
        /// controls to it, reverts and saves its data source).
        /// </summary>
        public BindingSource bsViewModel = new BindingSource();

        /// <summary>
        /// The two keys: select boxes of view-model entities, where FormStandard has its database
        /// search boxes (which are taken off the search panel).
        /// </summary>
        public new SelectTextBoxControl ecCle0;
        public new SelectTextBoxControl ecCle1;

        public FormStandardForApi()
        {
            ecCle0 = ReplaceKey(base.ecCle0, "ecCle0");
            ecCle1 = ReplaceKey(base.ecCle1, "ecCle1");
        }

        private SelectTextBoxControl ReplaceKey(Control baseKey, string name)
        {
            var key = new SelectTextBoxControl
            {
                Name = name,
                Location = baseKey.Location,
                Size = baseKey.Size,
                Anchor = baseKey.Anchor,
                TabIndex = baseKey.TabIndex,
                Visible = baseKey.Visible
            };
            Control panel = baseKey.Parent ?? pnlRecherche;
            panel.Controls.Remove(baseKey);
            baseKey.Visible = false;
            panel.Controls.Add(key);
            return key;
        }

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Active la recherche avec une 2eme clé")]
        public new bool ActiveKey2
        {
            get { return base.ActiveKey2; }
            set
            {
                base.ActiveKey2 = value;
                if (ecCle1 != null)
                    ecCle1.Visible = value;
            }
        }

        // The screen closes when it is validated (the quit button is then hidden).
        internal bool closeOnValidate;

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Titre du user controle")]
        public string Title
        {
            get { return Titre; }
            set { Titre = value; }
        }

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Montre ou cache le panel de recherche")]
        public PnlRechercheStatus SearchPanelVisible
        {
            get { return PnlRechercheVisible; }
            set { PnlRechercheVisible = value; }
        }

        /// <summary>
        /// With the tools menu on, its visible items are moved into the button bar when the
        /// manager is built.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Place les outils dans la barre de boutons")]
        public bool UseToolsMenuInButtonBar { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bsViewModel.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
