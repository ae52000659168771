/*
 * Edits a ScribingComputationOptions object through the designer's data bindings. Most inputs bind
 * to bsScribingOptions. The length box on the Profils tab binds to bsGlobalOptions, which holds
 * the per-profile options for the category picked with the profile buttons. The control listens to
 * the options' PropertyChanged, raises "Data" and "ScribingOptionsBindable" in turn, and redraws
 * scribingSelector1, so a host bound to the text property sees every edit. The apply-to-all
 * buttons change the options in place and raise the same notifications by hand. ScribingOptions
 * must be set before a profile or apply button is clicked, because those handlers read its
 * ProfileOptions directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Scribing;
using ValvoNia.Cad.Cam3D;
using ElnoRa;
using ValvoNia.Cad.Cam;
using ValvoNia.Base;
using ElnoRa.Data.Alridex.Scribing;
using ValvoNia.Services.Cad.Scribing;
using ValvoNia.Base.Module;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.Scribing
{
    //Control permettant la configuration des options de tracage
    [DefaultBindingProperty("ScribingOptionsBindable")]
    public partial class ScribingOptionControl : ValvoNia.UI.SpUserControl, INotifyPropertyChanged
    {
        ScribingComputationOptions _options;

        public ScribingOptionControl()
        {
            InitializeComponent();
            SuperTabControl1.SelectedTab = TabItem1;
            // Replaces the designer's type placeholders with the real item lists; each combo shows
            // ValeurTexte and stores Valeur.
            bsMarkingLocation.DataSource = ValvoNia.Cad.Cam3D.TradComboList.MarkingLocationCollection.GetAll();
            bsMarkingSide.DataSource = ValvoNia.Cad.Cam3D.TradComboList.MarkingSideCollection.GetAll();
            bsWebPartLocation.DataSource = ValvoNia.Cad.Cam3D.TradComboList.WebPartLocationCollection.GetAll();
            bsPositioningMarkMode.DataSource = ValvoNia.Cad.Cam3D.TradComboList.PositioningMarkModeCollection.GetAll();
            bsMarkingProcess.DataSource = ValvoNia.Cad.Cam3D.TradComboList.MarkingProcessCollection.GetAll();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public ScribingComputationOptions ScribingOptions
        {
            get { return _options; }
            set
            {
                // Reference comparison, so assigning the same instance again rebinds nothing and
                // raises no events.
                if (_options != value)
                {
                    // Detach from the old instance first, so its later changes no longer drive
                    // this control's notifications or redraws.
                    if (_options != null)
                        _options.PropertyChanged -= _options_PropertyChanged;
                    _options = value;
                    // Runs before subscribing, and rebinds bsScribingOptions and bsGlobalOptions
                    // to the new value.
                    RefreshData();
                    if (_options != null)
                        _options.PropertyChanged += _options_PropertyChanged;
                    OnPropertyChanged("Data");
                    OnPropertyChanged("ScribingOptionsBindable");
                    //Rafraichissement des données
                    scribingSelector1.RefreshDrawing();
                    scribingSelector1.Refresh();
                }

            }
           }

        [Browsable(true)]
        [Category("SelbeRel"), Description("Configuration des scribings (Bindable -> Valeur texte)."), Bindable(true)]
        public string ScribingOptionsBindable
        {
            get
            {
                // Serializes on every read, so the text also reflects in-place edits made by the
                // apply buttons.
                return ScribingComputationOptions.Serialize(ScribingOptions);
            }
            set
            {
                // A host writing back the same text the getter produced leaves the instance alone;
                // otherwise each round trip would deserialize a new object, rebind everything and
                // raise the notifications again.
                if (ScribingComputationOptions.Serialize(ScribingOptions) != value)
                {
                    ScribingOptions = ScribingComputationOptions.Deserialize(value);
                }
            }
        }
        /// <summary>
        /// Any change inside the options re-raises the control's notifications, so the text binding
        /// refreshes, and the selector is redrawn.
        /// </summary>
        void _options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Data");
            OnPropertyChanged("ScribingOptionsBindable");
            //Rafraichissement du selecteur de profil
            scribingSelector1.RefreshDrawing();
            scribingSelector1.Refresh();
        }
        #region Gestion des traces
        //grpPlats
        void ProfileButton_Click(object sender, EventArgs e)
        {
            // Item1 is the section type for the clicked button's category; it drives both the
            // selector and the per-profile lookup.
            var selectionproperties = CamConverter.GetProfileSection(((ElnoRa.ProfileButton)sender).ProfileCategory);
            scribingSelector1.SelectedCategory = selectionproperties.Item1;
            var profileOption = ScribingOptions.ProfileOptions.GetBaseOptionsForProfile(
                selectionproperties.Item1);
            // With no options for that section, the binding source falls back to the type, so
            // tbLongueur keeps a schema but has no item to edit.
            if (profileOption != null)
                bsGlobalOptions.DataSource = profileOption;
            else bsGlobalOptions.DataSource = typeof(BaseProfileScribingOptions);
        }
        #endregion
        #region Gestion des multi traces
        /// <summary>
        /// Wired to CheckedChanged of the three radio-style boxes; the sub-checkboxes are shown
        /// only when the sender is chkVisibleLinesAll and hidden for any other sender.
        /// </summary>
        private void _chkMultiAll_Click(object sender, EventArgs e)
        {
            if (sender == this.chkVisibleLinesAll)
            {
                chkMachinedLinesSimpleAll.Visible = chkMarkedLinesAll.Visible = true;
                chkMachinedLinesSpecialAll.Visible = true;
            }
            else
            {
                chkMachinedLinesSimpleAll.Visible = chkMarkedLinesAll.Visible = false;
                chkMachinedLinesSpecialAll.Visible = false;
            }
        }
        private void btnApplyToAllCut_Click(object sender, EventArgs e)
        {
            // Acts only on the selector's current category. All lines applies VisibleAndMachined
            // with all three flags true. Visible applies VisibleOnly with the three sub-checkbox
            // values. Hidden applies HiddenOnly with all flags true. With none checked nothing
            // changes, but the notifications below still fire.
            if (this.chkAllLines.Checked)
                this.ScribingOptions.ProfileOptions.SetAllLinesByProfile(scribingSelector1.SelectedCategory, ScribingLineState.VisibleAndMachined, true, true, true);
            else
            {
                if (this.chkVisibleLinesAll.Checked)
                    this.ScribingOptions.ProfileOptions.SetAllLinesByProfile(scribingSelector1.SelectedCategory, ScribingLineState.VisibleOnly, this.chkMachinedLinesSpecialAll.Checked, this.chkMachinedLinesSimpleAll.Checked, this.chkMarkedLinesAll.Checked);
                else if (this.chkHiddenLinesAll.Checked)
                    this.ScribingOptions.ProfileOptions.SetAllLinesByProfile(scribingSelector1.SelectedCategory, ScribingLineState.HiddenOnly, true, true, true);
            }
            // The options are edited in place, so nothing else raises these notifications.
            OnPropertyChanged("Data");
            OnPropertyChanged("ScribingOptionsBindable");
            //Actualisation de la vue
            scribingSelector1.RefreshDrawing();
            scribingSelector1.Refresh();
        }
        private void btnApplyToAllFilter_Click(object sender, EventArgs e)
        {
            // Same choice of state and flags as the cut button, but applied to every profile.
            if (this.chkAllLines.Checked)
                this.ScribingOptions.ProfileOptions.SetAllLinesForAllProfiles(ScribingLineState.VisibleAndMachined, true, true, true);
            else
            {
                if (this.chkVisibleLinesAll.Checked)
                    this.ScribingOptions.ProfileOptions.SetAllLinesForAllProfiles(ScribingLineState.VisibleOnly, this.chkMachinedLinesSpecialAll.Checked, this.chkMachinedLinesSimpleAll.Checked, this.chkMarkedLinesAll.Checked);
                else if (this.chkHiddenLinesAll.Checked)
                    this.ScribingOptions.ProfileOptions.SetAllLinesForAllProfiles(ScribingLineState.HiddenOnly, true, true, true);
            }
            OnPropertyChanged("Data");
            OnPropertyChanged("ScribingOptionsBindable");

            //Actualisation de la vue
            scribingSelector1.RefreshDrawing();
            scribingSelector1.Refresh();
        }
        /// <summary>
        /// Uses tbLengthAll's SP_Val, which the designer starts at 10, for every profile at once.
        /// </summary>
        private void btnApplyToAll_Click(object sender, EventArgs e)
        {
            // Like the two line buttons, the in-place change is notified and the selector redrawn
            // by hand.
            this.ScribingOptions.ProfileOptions.SetLengthForAllProfiles(tbLengthAll.SP_Val);
            OnPropertyChanged("Data");
            OnPropertyChanged("ScribingOptionsBindable");
            scribingSelector1.RefreshDrawing();
            scribingSelector1.Refresh();
        }

        #endregion
    

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raised only when a subscriber exists.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // Detaching here stops the options object from keeping a handler that points at
                // this disposed control.
                if (_options != null) _options.PropertyChanged -= _options_PropertyChanged;
            }
            base.Dispose(disposing);
        }
        void RefreshData()
        {
            // Each measure box takes its unit from Param.Unite every time new options are
            // assigned.
            tbxMaximumDistance.SP_Unite = Param.Unite;
            tbLengthAll.SP_Unite = Param.Unite;
            tbxFlangeGap.SP_Unite = Param.Unite;
            tbLongueur.SP_Unite = Param.Unite;
            tbxPositioningMarkLength.SP_Unite = Param.Unite;
            bool haveQuality = ModuleManager.Manager.HaveModule(Features.ProductionManager);
            // Shown only when Param.Welds is on and the ProductionManager module is present.
            chkNoWeldingCheck.Visible = Param.Welds && haveQuality;
            tbxEdgeGap.SP_Unite = Param.Unite;
            tbxMarkingMaxDistance.SP_Unite = Param.Unite;
            bsScribingOptions.DataSource = ScribingOptions;
            if (scribingSelector1 != null && ScribingOptions != null)
            {
                // Rebinds the length box to the new options for the selector's current category;
                // if either is missing, it falls back to the type.
                BaseProfileScribingOptions profiles = ScribingOptions.ProfileOptions.GetBaseOptionsForProfile(scribingSelector1.SelectedCategory);
                if (profiles != null)
                    bsGlobalOptions.DataSource = profiles;
                else bsGlobalOptions.DataSource = typeof(BaseProfileScribingOptions);
            }
            else bsGlobalOptions.DataSource = typeof(BaseProfileScribingOptions);
            btnOtherProfile.Image = Properties.Resources.Scribing_OtherProfile;

        }
    }
}
