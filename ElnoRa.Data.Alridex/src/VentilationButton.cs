using DevComponents.DotNetBar;
using ValvoNia.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// Pièce utilisée pour affichée une liste de ventilation pour un projet
    /// </summary>
    public class VentilationButton : ButtonItem
    {
        #region Attributs

        /// <summary>
        /// Contains contract element def loaded
        /// </summary>
        private ValvoNia.Base.ContractElementDef ContractElementDef = null;

        /// <summary>
        /// Contains contract ventilation table
        /// </summary>
        private VentilationTable VentilationTableContract = null;

        /// <summary>
        /// Contains phase ventilation table
        /// </summary>
        private VentilationTable VentilationTablePhase = null;

        /// <summary>
        /// Contains nesting ventilation table
        /// </summary>
        private VentilationTable VentilationTableNesting = null;

        /// <summary>
        /// Contains shipping ventilation table
        /// </summary>
        private VentilationTable VentilationTableShipping = null;

        /// <summary>
        /// Contains nestbar ventilation table (produit nesté contenu dans chargement)
        /// </summary>
        private VentilationTable VentilationTableNestBar = null;

        private bool _ShowDev = false;

        private bool _ShowNesting = false;

        private bool _ShowShipping = false;

        private bool _FromArchive = false;

        private bool _HaveShippingLicence = false;

        /// <summary>
        /// Affiche / charge les plannings des phases
        /// </summary>
        public bool ShowPhase
        {
            get
            {
                return this._ShowDev;
            }
            set
            {
                this._ShowDev = value;
            }
        }

        /// <summary>
        /// Affiche / charge les plannings des charges
        /// </summary>
        public bool ShowNesting
        {
            get
            {
                return this._ShowNesting;
            }
            set
            {
                this._ShowNesting = value;
            }
        }

        /// <summary>
        /// Affiche / charge les plannings des FL / charges
        /// </summary>
        public bool ShowShipping
        {
            get
            {
                return this._ShowShipping;
            }
            set
            {
                this._ShowShipping = value;
            }
        }

        /// <summary>
        /// Affiche les ventilations demandées (désarchivées ou non) pour les affaires (archivées ou non)
        /// </summary>
        public bool FromArchive
        {
            get
            {
                return this._FromArchive;
            }
            set
            {
                this._FromArchive = value;
            }
        }

        /// <summary>
        /// Définit si le bouton est désactivé ou non, si non on permet le clic sur les différentes opérations (planning) de ventilation du contrat (table finale)
        /// </summary>
        public bool HaveShippingLicence
        {
            get
            {
                return this._HaveShippingLicence;
            }
            set
            {
                this._HaveShippingLicence = value;
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Gets or sets if menu button items be expanded on mouse click. Default value is True and when this property is true then MouseDown
        /// event of menu button is not propagated and PopupOpen event will not be fired on mouse down on menu button.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new bool AutoExpandOnClick
        {
            get
            {
                return base.AutoExpandOnClick;
            }
        }

        /// <summary>
        /// Automatically expands the menu button item when the mouse button is moved over the item. Default value is false. When this property is true you also must set the AutoExpandOnClick property to true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new bool AutoExpandMenuItem
        {
            get
            {
                return base.AutoExpandMenuItem;
            }
        }

        /// <summary>
        /// Gets or sets the type of the ventilation button
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public VentilationType VentilationButtonType
        {
            get
            {
                return this._VentilationButtonType;
            }
            set
            {
                this._VentilationButtonType = value;
            }
        }
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public VentilationButton()
        {
            // Clicking must open the popup so that OnPopupOpen runs and builds the tables; the
            // AutoExpandOnClick override exposes only a getter so callers cannot turn this off.
            base.AutoExpandOnClick = true;

            VentilationTableContract = null;
            VentilationTablePhase = null;
            VentilationTableNesting = null;
            VentilationTableNestBar = null;
            VentilationTableShipping = null;

            // on ajoute un label item pour définir le width du popup
            this.SubItems.Add(new LabelItem());
            // Hover expansion stays off so the tables are built only on click.
            base.AutoExpandMenuItem = false;
        }

        #region PopupLoading

        /// <summary>
        /// Delegate qui représente un évennement qui permet de paramétré via l'argument la ventilation a afficher
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Loading Arg</param>
        public delegate void PopupLoadingEventHandler(object sender, PopupLoadingEventArgs e);

        /// <summary>
        /// Evennement qui intervient avant l'ouverture du popup - Argument : Element, FinVentilationType
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("L'événement est déclenché juste avant l'ouverture du pop-up. Permet de définir l'id recherché.")]
        public event PopupLoadingEventHandler PopupLoading;
        /// <summary>
        /// Execute l'evennement
        /// </summary>
        /// <param name="e">Loading Event Argujent : Loading</param>
        private void OnPopuLoading(PopupLoadingEventArgs e)
        {
            if (this.PopupLoading != null)
                this.PopupLoading(this, e);
        }
        /// <summary>
        /// On popup open : selon le FVType, on génère les tables de ventilation 
        /// </summary>
        /// <param name="e">Arguments correspond à None</param>
        protected override void OnPopupOpen(DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            PopupLoadingEventArgs argPopup = new PopupLoadingEventArgs();
            OnPopuLoading(argPopup);
            // The host's event handlers run before the old rows are cleared, so the host sees the
            // previous menu contents; argPopup.Element must be set by a handler, otherwise the ID
            // check below dereferences null.
            this.SubItems.Clear();
            ContractElementDef = argPopup.Element;
            // An ID of -1 means no element is selected; the popup is cancelled and no tables are
            // built.
            if (ContractElementDef.GetSelectedElement().ID != -1)
            {
                // On supprime d'abord les graph s'ils existent
                if (VentilationTableContract != null)
                {
                    // Each old table is unhooked before disposal so a stale table cannot raise a
                    // row click into this button after it has been replaced.
                    VentilationTableContract.VentilationRowClic -= new VentilationRowClicEventHandler(VentilationRowClicked);
                    VentilationTableContract.Dispose();
                    VentilationTableContract = null;
                }
                if (VentilationTablePhase != null)
                {
                    VentilationTablePhase.VentilationRowClic -= new VentilationRowClicEventHandler(VentilationRowClicked);
                    VentilationTablePhase.Dispose();
                    VentilationTablePhase = null;
                }
                if (VentilationTableNesting != null)
                {
                    VentilationTableNesting.VentilationRowClic -= new VentilationRowClicEventHandler(VentilationRowClicked);
                    VentilationTableNesting.Dispose();
                    VentilationTableNesting = null;
                }
                if (VentilationTableNestBar != null)
                {
                    VentilationTableNestBar.VentilationRowClic -= new VentilationRowClicEventHandler(VentilationRowClicked);
                    VentilationTableNestBar.Dispose();
                    VentilationTableNestBar = null;
                }
                if (VentilationTableShipping != null)
                {
                    VentilationTableShipping.VentilationRowClic -= new VentilationRowClicEventHandler(VentilationRowClicked);
                    VentilationTableShipping.Dispose();
                    VentilationTableShipping = null;
                }

                // Nested-bar mode builds only the nested-bar table, always from live data and with
                // the host's MefId; the archive flag and the other Show flags are ignored in this
                // mode.
                if (_VentilationButtonType == VentilationType.NestbarVentilation)
                    VentilationTableNestBar = VentilationTable.GetVentilation(ContractElementDef, VentilationType.NestbarVentilation, false, argPopup.MefId, false);
                else
                {
                    // Shipping is built first because whether it was created decides if the
                    // contract, phase and nesting tables are enabled.
                    if (_ShowShipping)
                        VentilationTableShipping = VentilationTable.GetVentilation(ContractElementDef, VentilationType.ShippingVentilation, _FromArchive, null, true);

                    // When shipping is off or produced no table, the contract, phase and nesting
                    // tables are built disabled.
                    bool contractEnabled = (VentilationTableShipping != null ? true : false);
                    VentilationTableContract = VentilationTable.GetVentilation(ContractElementDef, VentilationType.ContractVentilation, _FromArchive, null, contractEnabled);
                    // ShowPhase reads and writes _ShowDev, so this flag is the one controlled by
                    // ShowPhase.
                    if (_ShowDev)
                        VentilationTablePhase = VentilationTable.GetVentilation(ContractElementDef, VentilationType.PhaseVentilation, _FromArchive, null, contractEnabled);
                    if (ShowNesting)
                        VentilationTableNesting = VentilationTable.GetVentilation(ContractElementDef, VentilationType.NestingVentilation, _FromArchive, null, contractEnabled);

                    // we add event...
                    if (VentilationTableContract != null)
                        VentilationTableContract.VentilationRowClic += new VentilationRowClicEventHandler(VentilationRowClicked);
                    if (VentilationTablePhase != null)
                        VentilationTablePhase.VentilationRowClic += new VentilationRowClicEventHandler(VentilationRowClicked);
                    if (VentilationTableNesting != null)
                        VentilationTableNesting.VentilationRowClic += new VentilationRowClicEventHandler(VentilationRowClicked);
                    if (VentilationTableShipping != null)
                    {
                        // Without the shipping licence the shipping table is still shown but its
                        // rows raise no click to the host.
                        if (_HaveShippingLicence)
                        VentilationTableShipping.VentilationRowClic += new VentilationRowClicEventHandler(VentilationRowClicked);
                    }
                }

                // If every table came back null there is nothing to list, so the popup is
                // cancelled.
                if (VentilationTableContract == null && VentilationTablePhase == null && VentilationTableNesting == null
                    && VentilationTableNestBar == null && VentilationTableShipping == null)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (VentilationTableContract != null)
                    {
                        // When shipping is shown the contract table is built and hooked but not
                        // added to the menu, so it stays invisible.
                        if (this._ShowShipping == false)
                            this.SubItems.Add(VentilationTableContract);
                    }
                    if (VentilationTablePhase != null)
                    {
                        // BeginGroup draws a separator above each later table; the contract table,
                        // being first, gets none.
                        VentilationTablePhase.BeginGroup = true;
                        this.SubItems.Add(VentilationTablePhase);
                    }
                    if (VentilationTableNesting != null)
                    {
                        VentilationTableNesting.BeginGroup = true;
                        this.SubItems.Add(VentilationTableNesting);
                    }
                    if (VentilationTableNestBar != null)
                    {
                        VentilationTableNestBar.BeginGroup = true;
                        this.SubItems.Add(VentilationTableNestBar);
                        // The nested-bar click is hooked here rather than with the others because
                        // that block is skipped in nested-bar mode.
                        VentilationTableNestBar.VentilationRowClic += new VentilationRowClicEventHandler(VentilationRowClicked);
                    }
                    if (VentilationTableShipping != null)
                    {
                        VentilationTableShipping.BeginGroup = true;
                        this.SubItems.Add(VentilationTableShipping);
                    }
                }
            }
            else
                e.Cancel = true;
            // A cancelled popup still gets one empty item so SubItems is never left empty; since
            // this always adds an item, the fallback below only matters for a non-cancelled popup
            // that added nothing, such as shipping enabled with a contract table only.
            if (e.Cancel == true)
                this.SubItems.Add(new ButtonItem());
            // Only reached when no table was added and the popup was not cancelled.
            if (this.SubItems.Count == 0)
                this.SubItems.Add(new ButtonItem("", ValvoNia.Base.Traduction.TradWord("Aucune ventilation")));
            base.OnPopupOpen(e);
        }
        #endregion

        #region Action

        /// <summary>
        /// Defaults to contract mode; only NestbarVentilation changes which tables OnPopupOpen
        /// builds.
        /// </summary>
        VentilationType _VentilationButtonType = VentilationType.ContractVentilation;

        /// <summary>
        /// Evennement qui intervient lors du clic d'une ventilation
        /// </summary>
        public event VentilationRowClicEventHandler VentilationRowClic;

        /// <summary>
        /// Event declenché au moment du clic
        /// </summary>
        /// <param name="e">Cliked Args</param>
        protected virtual void OnVentilationRowClic(VentilationRowClicEventArgs e)
        {
            if (this.VentilationRowClic != null)
                this.VentilationRowClic(this, e);
        }

        /// <summary>
        /// Event declenché au moment du clic sur une des ventilations : event d'argument
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Argument Event</param>
        private void VentilationRowClicked(object sender, VentilationRowClicEventArgs e)
        {
            // The popup is closed before the host handles the row, so the host works with a
            // collapsed menu.
            this.Expanded = false;
            OnVentilationRowClic(e);
        }
        #endregion
    }
}
