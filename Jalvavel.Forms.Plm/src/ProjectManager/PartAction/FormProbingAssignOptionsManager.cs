/*
 * Runs the probing-assignment options dialog. On construction it turns off deletion in the
 * embedded control, and on load it starts loading part types there. It translates the window title
 * and wires the OK and Cancel buttons and the Escape key. OK closes with DialogResult.OK only when
 * the button is enabled, the form validates and the options pass their own Validate. Handlers
 * added in HandleEvents are removed one for one in UnhandleEvents, so the two lists must stay in
 * step.
 */
using ValvoNia;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.PartAction.Actions;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormProbingAssignOptionsManager : FormBaseDialogManager<FormProbingAssignOptions>
    {
        #region Propriétés

        /// <summary>
        /// Read from the embedded control on each access rather than cached, so it reflects the
        /// control's current options object.
        /// </summary>
        public ProbingAssignOptions ProbingAssignOptions
        {
            get
            {
                return Form.probingAssignControl1.ProbingAssignOptions;
            }
        }

        #endregion

        #region Initialisations

        public FormProbingAssignOptionsManager()
            : base()
        {
            #region Initialisations de la fenêtre

            Form.probingAssignControl1.CanDelete = false;

            #endregion

            #region Initialisations des composantes graphiques

            #endregion

            #region Initialisations des events

            #endregion
        }

        #endregion

        #region Gestion evenementielle

        /// <summary>
        /// Load
        /// </summary>
        override public void Load()
        {
            base.Load();

            Form.probingAssignControl1.StartLoadPartTypes();
        }

        #endregion

        #region Traduction

        /// <summary>
        /// Traduction
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            // Traduction de la fenêtre
            Form.Text = Traduction.TradWord(Form.Text);
        }
        #endregion
        #region Evènements

        /// <summary>
        /// Handles events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += new System.Windows.Forms.KeyEventHandler(Form_KeyDown);
            Form.btnOk.Click += new EventHandler(btnOk_Click);
            Form.btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing a newly created delegate still detaches the handler added earlier, because
            // delegate equality compares target and method.
            Form.KeyDown -= new System.Windows.Forms.KeyEventHandler(Form_KeyDown);
            Form.btnOk.Click -= new EventHandler(btnOk_Click);
            Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
        }
        void btnOk_Click(object sender, EventArgs e)
        {
            if (Form.btnOk.Enabled)
            {
                // Control validation runs first, and the options' own Validate is reached only if
                // it passes; if either fails, DialogResult is left unchanged.
                if (Form.Validate())
                {
                    if(ProbingAssignOptions.Validate())
                    {
                        Form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
            }
        }

        void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a bare Escape matches; it goes through the
            // Cancel button's click so the same enabled check applies.
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }
        #endregion
    }
}
