/*
 * Runs a modal dialog that edits the current company's welding symbol computation options. Load
 * deserializes the stored options into weldingsOptions and passes them to the form's weld symbol
 * option control. The OK handler closes the dialog with OK only when the button is enabled and
 * both the form and the control's options validate. Cancel and Escape close it with Cancel through
 * the same enabled check.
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
    public sealed class FormWeldingSymbolsOptionsManager : FormBaseDialogManager<FormWeldingSymbolsOptions>
    {
        private Jalvavel.Processes.Plm.AssemblyAction.Actions.WeldingSymbolComputationOptions weldingsOptions;

        /// <summary>
        /// This property is read-only from outside and is only assigned in Load, so it stays null
        /// until the dialog has loaded.
        /// </summary>
        public Jalvavel.Processes.Plm.AssemblyAction.Actions.WeldingSymbolComputationOptions WeldingsOptions
        {
            get
            {
                return weldingsOptions;
            }
        }

        private int companyId = -1;

        public FormWeldingSymbolsOptionsManager(int cpyId)
        {
            companyId = cpyId;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        public override void Load()
        {
            base.Load();

            // The options are read from the company record's stored weld symbol string, and
            // companyId plays no part here.
            weldingsOptions = Jalvavel.Processes.Plm.AssemblyAction.Actions.WeldingSymbolComputationOptions.Deserialize(ValvoNia.Base.CurrentCompany.WeldSymbolOptions);
            Form.weldSymbolOptionControl1.WeldingSymbolOptions = weldingsOptions;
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
            // The removal order does not matter, since each handler is detached independently of
            // the others.
            Form.btnCancel.Click -= new EventHandler(OnCancelClick);
            Form.KeyDown -= new KeyEventHandler(OnFormKeyDown);
            Form.btnOk.Click -= new EventHandler(OnOkClick);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (Form.btnOk.Enabled)
            {
                if (Form.Validate())
                {
                    // Validation runs on whatever object the control's property returns when OK is
                    // clicked, not on the weldingsOptions field. A failure here leaves the dialog
                    // open.
                    if (Form.weldSymbolOptionControl1.WeldingSymbolOptions.Validate())
                    {
                        Form.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled)
            {
                // A disabled Cancel button blocks both a click and the Escape key from closing the
                // dialog.
                Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Escape reuses the Cancel path instead of setting DialogResult directly, so both
                // routes keep the same rules.
                Form.btnCancel.RaiseClick();
            }
        }
    }
}
