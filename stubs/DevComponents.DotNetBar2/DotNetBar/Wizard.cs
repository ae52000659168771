// Stand-in for DevComponents.DotNetBar.Wizard of the DevComponents DotNetBar control library (not served
// by any registry): a header with the shown page's title, the pages in their order, each in the area between
// the header and a footer with Back, Next, Finish, Cancel and Help. Next raises the page's NextButtonClick and, unless cancelled,
// shows the following page; Back shows the previous one. A page is shown only if its
// BeforePageDisplayed is not cancelled. A button state Auto follows the page's place in the order.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Wizard : UserControl
    {
        private readonly Panel _header = new Panel();
        private readonly Label _title = new Label();
        private readonly Label _description = new Label();
        private readonly PictureBox _headerImage = new PictureBox();
        private readonly Panel _footer = new Panel();
        private readonly Button _backButton = new Button();
        private readonly Button _nextButton = new Button();
        private readonly ButtonX _finishButton = new ButtonX();
        private readonly ButtonX _cancelButton = new ButtonX();
        private readonly Button _helpButton = new Button();
        private WizardPage _selectedPage;
        private int _headerHeight = 60;
        private eWizardTitleImageAlignment _headerImageAlignment;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);

            _title.AutoSize = false;
            _title.BackColor = Color.Transparent;
            _description.AutoSize = false;
            _description.BackColor = Color.Transparent;
            _headerImage.SizeMode = PictureBoxSizeMode.CenterImage;
            _header.Controls.Add(_title);
            _header.Controls.Add(_description);
            _header.Controls.Add(_headerImage);
            _header.Dock = DockStyle.Top;
            _header.Height = _headerHeight;
            _header.Resize += (s, e) => LayoutHeader();

            _footer.Dock = DockStyle.Bottom;
            _footer.Height = 46;
            _backButton.Text = "< Back";
            _nextButton.Text = "Next >";
            _finishButton.Text = "Finish";
            _cancelButton.Text = "Cancel";
            _helpButton.Text = "Help";
            foreach (Button button in new[] { _helpButton, _cancelButton, _finishButton, _nextButton, _backButton })
            {
                button.Size = new Size(75, 23);
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                _footer.Controls.Add(button);
            }
            _footer.Resize += (s, e) => LayoutFooter();

            _backButton.Click += (s, e) => NavigateBack();
            _nextButton.Click += (s, e) => NavigateNext();
            _finishButton.Click += (s, e) => OnFinishButtonClick();
            _cancelButton.Click += (s, e) => OnCancelButtonClick();

            Controls.Add(_header);
            Controls.Add(_footer);
            LayoutHeader();
            LayoutFooter();
        }

        public event CancelEventHandler FinishButtonClick;

        public event CancelEventHandler CancelButtonClick;

        public event WizardPageChangeEventHandler WizardPageChanged;

        /// <summary>Raised before another page is shown; Cancel keeps the shown page.</summary>
        public event WizardCancelPageChangeEventHandler WizardPageChanging;

        public ButtonX FinishButtonControl => _finishButton;

        public ButtonX CancelButtonControl => _cancelButton;

        public WizardPageCollection WizardPages { get; }

        public WizardPage SelectedPage
        {
            get { return _selectedPage; }
            set { ShowPage(value); }
        }

        public string BackButtonText
        {
            get { return _backButton.Text; }
            set { _backButton.Text = value; }
        }

        public string NextButtonText
        {
            get { return _nextButton.Text; }
            set { _nextButton.Text = value; }
        }

        public string FinishButtonText
        {
            get { return _finishButton.Text; }
            set { _finishButton.Text = value; }
        }

        public string CancelButtonText
        {
            get { return _cancelButton.Text; }
            set { _cancelButton.Text = value; }
        }

        public string HelpButtonText
        {
            get { return _helpButton.Text; }
            set { _helpButton.Text = value; }
        }

        public int FinishButtonTabIndex
        {
            get { return _finishButton.TabIndex; }
            set { _finishButton.TabIndex = value; }
        }

        public eWizardStyle ButtonStyle { get; set; }

        public string LicenseKey { get; set; }

        public ElementStyle HeaderStyle { get; } = new ElementStyle();

        public ElementStyle FooterStyle { get; } = new ElementStyle();

        public int HeaderHeight
        {
            get { return _headerHeight; }
            set { _headerHeight = value; _header.Height = value; LayoutHeader(); }
        }

        public Font HeaderCaptionFont
        {
            get { return _title.Font; }
            set { _title.Font = value; }
        }

        public Font HeaderDescriptionFont
        {
            get { return _description.Font; }
            set { _description.Font = value; }
        }

        public bool HeaderDescriptionVisible
        {
            get { return _description.Visible; }
            set { _description.Visible = value; }
        }

        private int _headerTitleIndent;
        private int _headerDescriptionIndent;

        public int HeaderTitleIndent
        {
            get { return _headerTitleIndent; }
            set { _headerTitleIndent = value; LayoutHeader(); }
        }

        public int HeaderDescriptionIndent
        {
            get { return _headerDescriptionIndent; }
            set { _headerDescriptionIndent = value; LayoutHeader(); }
        }

        public Image HeaderImage
        {
            get { return _headerImage.Image; }
            set { _headerImage.Image = value; }
        }

        public Size HeaderImageSize { get; set; }

        /// <summary>
        /// Which of the wizard's buttons the form's Cancel (Esc) stands for.
        /// </summary>
        public eWizardFormCancelButton FormCancelButton { get; set; }

        private bool _helpButtonVisible = true;

        /// <summary>
        /// False hides the Help button whatever the shown page asks.
        /// </summary>
        public bool HelpButtonVisible
        {
            get { return _helpButtonVisible; }
            set { _helpButtonVisible = value; UpdateChrome(); }
        }

        public eWizardTitleImageAlignment HeaderImageAlignment
        {
            get { return _headerImageAlignment; }
            set { _headerImageAlignment = value; LayoutHeader(); }
        }

        /// <summary>
        /// Raises the shown page's NextButtonClick; unless it is cancelled, or a handler already moved
        /// to another page, the next page in the order is shown.
        /// </summary>
        public void NavigateNext()
        {
            WizardPage page = _selectedPage;
            if (page == null)
                return;
            CancelEventArgs e = new CancelEventArgs();
            page.OnNextButtonClick(e);
            if (e.Cancel || _selectedPage != page)
                return;
            int index = WizardPages.IndexOf(page);
            if (index + 1 < WizardPages.Count)
                ShowPage(WizardPages[index + 1]);
        }

        /// <summary>
        /// Raises the shown page's BackButtonClick; unless it is cancelled, or a handler already moved
        /// to another page, the page before it in the order is shown.
        /// </summary>
        public void NavigateBack()
        {
            WizardPage page = _selectedPage;
            if (page == null)
                return;
            CancelEventArgs e = new CancelEventArgs();
            page.OnBackButtonClick(e);
            if (e.Cancel || _selectedPage != page)
                return;
            int index = WizardPages.IndexOf(_selectedPage);
            if (index > 0)
                ShowPage(WizardPages[index - 1]);
        }

        /// <summary>
        /// The shown page's FinishButtonClick first; unless it is cancelled, the wizard's own.
        /// </summary>
        private void OnFinishButtonClick()
        {
            CancelEventArgs e = new CancelEventArgs();
            _selectedPage?.OnFinishButtonClick(e);
            if (!e.Cancel)
                FinishButtonClick?.Invoke(this, e);
        }

        /// <summary>
        /// The shown page's CancelButtonClick first; unless it is cancelled, the wizard's own.
        /// </summary>
        private void OnCancelButtonClick()
        {
            CancelEventArgs e = new CancelEventArgs();
            _selectedPage?.OnCancelButtonClick(e);
            if (!e.Cancel)
                CancelButtonClick?.Invoke(this, e);
        }

        internal void OnPageAdded(WizardPage page)
        {
            page.Owner = this;
            page.Visible = false;
            Controls.Add(page);
            LayoutPages();
            if (_selectedPage == null)
            {
                _selectedPage = page;
                page.Visible = true;
                page.BringToFront();
                KeepFooterSecond();
            }
            UpdateChrome();
        }

        private void ShowPage(WizardPage page)
        {
            if (page == null || page == _selectedPage)
                return;
            WizardCancelPageChangeEventArgs e = new WizardCancelPageChangeEventArgs(_selectedPage, page);
            WizardPageChanging?.Invoke(this, e);
            if (e.Cancel)
                return;
            page.OnBeforePageDisplayed(e);
            if (e.Cancel)
                return;
            WizardPage oldPage = _selectedPage;
            if (_selectedPage != null)
                _selectedPage.Visible = false;
            _selectedPage = page;
            page.Visible = true;
            page.BringToFront();
            KeepFooterSecond();
            UpdateChrome();
            WizardPageChangeEventArgs changed = new WizardPageChangeEventArgs(oldPage, page);
            page.OnAfterPageDisplayed(changed);
            WizardPageChanged?.Invoke(this, changed);
        }

        internal void UpdateChrome()
        {
            WizardPage page = _selectedPage;
            if (page == null)
                return;
            int index = WizardPages.IndexOf(page);
            bool hasPrevious = index > 0;
            bool hasNext = index >= 0 && index + 1 < WizardPages.Count;

            _title.Text = page.PageTitle;
            _description.Text = page.PageDescription;

            _backButton.Visible = page.BackButtonVisible != eWizardButtonState.False;
            _backButton.Enabled = State(page.BackButtonEnabled, hasPrevious);
            _nextButton.Visible = page.NextButtonVisible != eWizardButtonState.False;
            _nextButton.Enabled = State(page.NextButtonEnabled, hasNext);
            _finishButton.Enabled = State(page.FinishButtonEnabled, !hasNext);
            _cancelButton.Visible = page.CancelButtonVisible != eWizardButtonState.False;
            _cancelButton.Enabled = State(page.CancelButtonEnabled, true);
            _helpButton.Visible = _helpButtonVisible && page.HelpButtonVisible != eWizardButtonState.False;
            _helpButton.Enabled = State(page.HelpButtonEnabled, true);
        }

        private static bool State(eWizardButtonState state, bool auto)
        {
            return state == eWizardButtonState.True || (state == eWizardButtonState.Auto && auto);
        }

        private void LayoutHeader()
        {
            // The title and the description start at their indents; the image fills the header's
            // height on its side.
            int imageWidth = _header.Height;
            _headerImage.Bounds = _headerImageAlignment == eWizardTitleImageAlignment.Left
                ? new Rectangle(0, 0, imageWidth, _header.Height)
                : new Rectangle(_header.Width - imageWidth, 0, imageWidth, _header.Height);
            _title.Bounds = new Rectangle(HeaderTitleIndent, 8, _header.Width - HeaderTitleIndent - 8, _header.Height / 2 - 8);
            _description.Bounds = new Rectangle(HeaderDescriptionIndent, _header.Height / 2, _header.Width - HeaderDescriptionIndent - 8, _header.Height / 2 - 4);
            _title.BringToFront();
            _description.BringToFront();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutPages();
        }

        /// <summary>
        /// Each interior page fills the area between the header and the footer; an exterior one (a
        /// welcome or closing page) the area above the footer, over the header.
        /// </summary>
        /// <summary>
        /// The shown page stays first (in front of the header, which an exterior page covers) and the button footer
        /// second, where the callers find the buttons (Controls[1].Controls[i]: help, cancel, finish, next, back).
        /// </summary>
        private void KeepFooterSecond()
        {
            Controls.SetChildIndex(_footer, 1);
        }

        private void LayoutPages()
        {
            int bottom = System.Math.Max(_header.Height, ClientSize.Height - _footer.Height);
            foreach (WizardPage page in WizardPages)
                page.Bounds = page.InteriorPage
                    ? new Rectangle(0, _header.Height, ClientSize.Width, bottom - _header.Height)
                    : new Rectangle(0, 0, ClientSize.Width, bottom);
        }

        private void LayoutFooter()
        {
            int x = _footer.Width - 8;
            foreach (Button button in new[] { _helpButton, _cancelButton, _finishButton, _nextButton, _backButton })
            {
                x -= button.Width + 6;
                button.Location = new Point(x, (_footer.Height - button.Height) / 2);
            }
        }
    }
}
