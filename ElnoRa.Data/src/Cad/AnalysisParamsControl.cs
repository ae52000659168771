/*
 * Shows the analysis options in a scrolling panel whose check boxes, measure boxes and combo boxes
 * are all bound through bsOptions to one AnalysisParamsOptions instance. The constructor fills
 * each combo's binding source with its full collection, then binds a default instance. LoadParams
 * swaps in an instance loaded from params via CadOptions, and SaveParams writes the bound instance
 * back.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace ElnoRa.Data.Cad
{
    public partial class AnalysisParamsControl : ValvoNia.UI.SpUserControl
    {
        private AnalysisParamsOptions m_AnalysisParams;

        [Browsable(false)]
        public AnalysisParamsOptions CadOptions
        {
            get { return m_AnalysisParams; }
            set
            {
                // Assigning the same reference does nothing, so no rebinding and no CadOptions
                // event.
                if (m_AnalysisParams != value)
                {
                    m_AnalysisParams = value;
                    if (value != null)
                    {
                        bsOptions.DataSource = value;
                    }
                    else
                    {
                        // Without an instance, the source falls back to the type, so the bound
                        // property names still resolve.
                        bsOptions.DataSource = typeof(AnalysisParamsOptions);
                    }
                    RaisePropertyChangedEvent("CadOptions");
                }
            }
        }

        public AnalysisParamsControl()
        {
            this.InitializeComponent();

            // Chargement
            bsCutRound.DataSource = CutRoundCollection.GetAll();
            bsMacroCopingRadius.DataSource = MacroCopingRadiusCollection.GetAll();
            bsMacroCopingType.DataSource = MacroCopingTypeCollection.GetAll();
            bsMacroSawOneCut.DataSource = MacroSawOneCutCollection.GetAll();
            bsCutSubstitutionPriority.DataSource = CutSubstitutionPriorityCollection.GetAll();
            bsLeadcut.DataSource = LeadcutCollection.GetAll();
            bsCounterboreProcess.DataSource = CounterboreProcessCollection.GetAll();

            // Vu que le panel ne peux pas charger ses valeur avant d'être afficher, on le fait depuis un appelant.
            m_AnalysisParams = new AnalysisParamsOptions();
            // The field is set directly rather than through CadOptions, so no PropertyChanged is
            // raised during construction.
            bsOptions.DataSource = m_AnalysisParams;
        }

        public void LoadParams()
        {
            // A new instance is loaded and assigned through CadOptions, which rebinds it and
            // raises CadOptions so callers can pick up the new reference.
            AnalysisParamsOptions options = new AnalysisParamsOptions();
            options.LoadFromParams();
            CadOptions = options;
        }

        public void SaveParams()
        {
            // Writes whichever instance is bound now, including edits the OnPropertyChanged
            // bindings have already pushed into it.
            m_AnalysisParams.SaveIntoParams();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Dispose/Form Events

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The container owns the binding sources that were built with it in
                    // InitializeComponent.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
