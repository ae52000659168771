// Stand-in for DevComponents.DotNetBar.WizardPage of the DevComponents DotNetBar control library
// (not served by any registry): a panel that is one step of a Wizard; its button states tell the
// wizard which buttons to show and enable while it is the page shown.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class WizardPage : Panel
    {
        private eWizardButtonState _backButtonVisible;
        private eWizardButtonState _nextButtonVisible;
        private eWizardButtonState _cancelButtonVisible;
        private eWizardButtonState _helpButtonVisible;
        private eWizardButtonState _nextButtonEnabled;
        private eWizardButtonState _finishButtonEnabled;
        private eWizardButtonState _cancelButtonEnabled;
        private eWizardButtonState _backButtonEnabled;
        private eWizardButtonState _helpButtonEnabled;
        private string _pageTitle = "";
        private string _pageDescription = "";

        internal Wizard Owner { get; set; }

        public event WizardCancelPageChangeEventHandler BeforePageDisplayed;

        public event CancelEventHandler NextButtonClick;

        public event WizardPageChangeEventHandler AfterPageDisplayed;

        public event CancelEventHandler BackButtonClick;

        public event CancelEventHandler CancelButtonClick;

        public event CancelEventHandler FinishButtonClick;

        public string PageTitle
        {
            get { return _pageTitle; }
            set { _pageTitle = value; Refresh(); }
        }

        public string PageDescription
        {
            get { return _pageDescription; }
            set { _pageDescription = value; Refresh(); }
        }

        public eWizardButtonState BackButtonVisible
        {
            get { return _backButtonVisible; }
            set { _backButtonVisible = value; Refresh(); }
        }

        public eWizardButtonState NextButtonVisible
        {
            get { return _nextButtonVisible; }
            set { _nextButtonVisible = value; Refresh(); }
        }

        public eWizardButtonState CancelButtonVisible
        {
            get { return _cancelButtonVisible; }
            set { _cancelButtonVisible = value; Refresh(); }
        }

        public eWizardButtonState HelpButtonVisible
        {
            get { return _helpButtonVisible; }
            set { _helpButtonVisible = value; Refresh(); }
        }

        public eWizardButtonState NextButtonEnabled
        {
            get { return _nextButtonEnabled; }
            set { _nextButtonEnabled = value; Refresh(); }
        }

        public eWizardButtonState FinishButtonEnabled
        {
            get { return _finishButtonEnabled; }
            set { _finishButtonEnabled = value; Refresh(); }
        }

        public eWizardButtonState CancelButtonEnabled
        {
            get { return _cancelButtonEnabled; }
            set { _cancelButtonEnabled = value; Refresh(); }
        }

        public eWizardButtonState BackButtonEnabled
        {
            get { return _backButtonEnabled; }
            set { _backButtonEnabled = value; Refresh(); }
        }

        public eWizardButtonState HelpButtonEnabled
        {
            get { return _helpButtonEnabled; }
            set { _helpButtonEnabled = value; Refresh(); }
        }

        public ElementStyle Style { get; } = new ElementStyle();

        public ElementStyle StyleMouseDown { get; } = new ElementStyle();

        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        public bool AntiAlias { get; set; } = true;

        /// <summary>False for a welcome or closing page, which the real wizard draws without its header.</summary>
        public bool InteriorPage { get; set; } = true;

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        internal void OnBeforePageDisplayed(WizardCancelPageChangeEventArgs e)
        {
            BeforePageDisplayed?.Invoke(this, e);
        }

        internal void OnNextButtonClick(CancelEventArgs e)
        {
            NextButtonClick?.Invoke(this, e);
        }

        internal void OnAfterPageDisplayed(WizardPageChangeEventArgs e)
        {
            AfterPageDisplayed?.Invoke(this, e);
        }

        internal void OnBackButtonClick(CancelEventArgs e)
        {
            BackButtonClick?.Invoke(this, e);
        }

        internal void OnCancelButtonClick(CancelEventArgs e)
        {
            CancelButtonClick?.Invoke(this, e);
        }

        internal void OnFinishButtonClick(CancelEventArgs e)
        {
            FinishButtonClick?.Invoke(this, e);
        }

        public override void Refresh()
        {
            base.Refresh();
            Owner?.UpdateChrome();
        }
    }
}
