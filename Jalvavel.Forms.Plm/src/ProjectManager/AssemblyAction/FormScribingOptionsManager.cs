/*
 * Runs a modal dialog that edits the current company's scribing computation options. Load
 * deserializes the options stored on the company record and hands them to the form's option
 * control. The OK handler closes the dialog only after the form and the options both pass
 * validation, and callers then read the result through ScribingOptions. Escape is routed through
 * the Cancel button's click.
 */
using Jalvavel.Forms;
using ValvoNia;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using ZalneBex.Enums;

using Jalvavel.Forms.Data;

using ValvoNia.Services;
using ValvoNia.Cn;
using ValvoNia.Single;
using ValvoNia.Cad;

using Jalvavel.Edition;

using NormeLin.Base;
using NormeLin.Plm;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;

using Jalvavel.Solrozo.Base;

using ZalneBex;

using TeldaRia;

using ValvoNia.UI;
using ValvoNia.UI.Cad;

using ValvoNia.Base;
using Jalvavel.Forms.Base;


using Jalvavel.Logic;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;

using System;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Drawing.Design;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Forms.Plm.Nesting;

namespace Jalvavel.Forms.Plm.ProjectManager.AssemblyAction
{
    public sealed class FormScribingOptionsManager : FormBaseDialogManager<FormScribingOptions>
    {
        private ValvoNia.Services.Cad.Scribing.ScribingComputationOptions scribingOptions;

        /// <summary>
        /// Returns the object deserialized in Load, so it is unset until Load has run; only this
        /// class can assign it.
        /// </summary>
        public ValvoNia.Services.Cad.Scribing.ScribingComputationOptions ScribingOptions
        {
            get { return scribingOptions; }
            private set { scribingOptions = value; }
        }

        private int companyId = -1;

        public FormScribingOptionsManager(int cpyId)
        {
            companyId = cpyId;
        }

        protected override void Trad()
        {
            base.Trad();
            // Replaces the form's current caption with its TradWord translation after the base
            // translation step.
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        public override void Load()
        {
            base.Load();
            // The options come from the company record, not from companyId, and the control is
            // given the same object reference that ScribingOptions returns.
            scribingOptions = ValvoNia.Services.Cad.Scribing.ScribingComputationOptions.Deserialize(CurrentCompany.ScribingOptions);
            Form.scribingOptionControl1.ScribingOptions = this.scribingOptions;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += new EventHandler(OnOkClick);
            Form.btnCancel.Click += new EventHandler(OnCancelClick);
            Form.KeyDown += new KeyEventHandler(OnFormKeyDown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing a freshly created delegate still detaches the handler, because delegates
            // compare equal by target and method.
            Form.btnCancel.Click -= new EventHandler(OnCancelClick);
            Form.KeyDown -= new KeyEventHandler(OnFormKeyDown);
            Form.btnOk.Click -= new EventHandler(OnOkClick);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Each check must pass in turn. If the button is disabled or either validation fails,
            // DialogResult stays unchanged and the dialog stays open.
            if (Form.btnOk.Enabled)
            {
                if (Form.Validate())
                {
                    // This relies on Load having set scribingOptions; a null field would throw
                    // here.
                    if (scribingOptions.Validate())
                    {
                        // Setting DialogResult on a modally shown form closes it and hands OK back
                        // to the caller.
                        Form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Raising the Cancel click sends Escape through OnCancelClick, so a disabled
                // Cancel button also blocks Escape.
                Form.btnCancel.RaiseClick();
            }
        }
    }
}
