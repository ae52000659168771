/*
 * Wraps the late-feedback dialog: it writes the two counts into the buttons and hides the
 * quarantine button when Param.Quarantine is off. It then records the user's choice in
 * ScreenDemand while setting the form's DialogResult, so the caller reads ScreenDemand once the
 * dialog returns.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Jalvavel.Forms;
using ValvoNia.Base;


namespace Jalvavel.Forms.Plm.Feedback
{
    public class FormFeedbackLateManager : FormBaseDialogManager<FormFeedbackLate>
    {
        int _nbWaitCsl = 0;
        int _nbQuarantined = 0;

        FeedbackScreenDemand _screenDemand;
        public FeedbackScreenDemand ScreenDemand 
        {
            get { return _screenDemand; }
            private set { _screenDemand = value; }
        }
        public FormFeedbackLateManager(int nbWaitCsl, int nbQuarantined) : base()
        {
            SetTradControlException(new object[] { Form.btnNbQuarantined, Form.btnNbWaitCsl });
            _nbWaitCsl = nbWaitCsl;
            _nbQuarantined = nbQuarantined;            
            // The designer text is replaced here; for example, nbWaitCsl = 3 gives "3 " followed
            // by the translated phrase.
            Form.btnNbWaitCsl.Text = string.Format("{0} {1}",
                nbWaitCsl,
                Traduction.TradWord("feedbacks non-consolidés"));
            Form.btnNbQuarantined.Text = string.Format("{0} {1}",
                nbQuarantined,
                Traduction.TradWord("feedbacks quarantainés dans votre portefeuille"));

            // The button is hidden only; the count is still stored and its text still set.
            if(!Param.Quarantine)
            {
                Form.btnNbQuarantined.Visible = false;
            }
        }
        protected void BtnNbWaitCslClick(Object sender, EventArgs e)
        {
            // ScreenDemand is set before DialogResult, because setting DialogResult on a modally
            // shown form closes it.
            ScreenDemand = FeedbackScreenDemand.NotConsolidated;
            Form.DialogResult = DialogResult.OK;
        }

        protected void BtnNbQuarantinedClick(Object sender, EventArgs e)
        {
            ScreenDemand = FeedbackScreenDemand.Quarantine;
            Form.DialogResult = DialogResult.OK;
        }

        protected void BtnCloseClick(Object sender, EventArgs e)
        {
            ScreenDemand = FeedbackScreenDemand.None;
            Form.DialogResult = DialogResult.Cancel;
        }

        void _form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through btnClose's click, so it takes the same path as the close button:
            // None and Cancel.
            if (e.KeyData == Keys.Escape)
            {
                Form.btnClose.RaiseClick();
            }
        }


        /// <summary>
        /// Each handler added here has a matching removal in UnhandleEvents; a new handler needs
        /// both.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnClose.Click += BtnCloseClick;
            Form.btnNbQuarantined.Click += BtnNbQuarantinedClick;
            Form.btnNbWaitCsl.Click += BtnNbWaitCslClick;
            Form.KeyDown += _form_KeyDown;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnNbWaitCsl.Click -= BtnNbWaitCslClick;
            Form.btnNbQuarantined.Click -= BtnNbQuarantinedClick;
            Form.KeyDown -= _form_KeyDown;
            Form.btnClose.Click -= BtnCloseClick;
            
        }

        protected override void Trad()
        {
            base.Trad();
            // Translates the window title after the base translation pass.
            Form.Text = Traduction.TradWord(Form.Text);
        }
    }    
}
