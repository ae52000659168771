/*
 * Drives a FormSelect by hooking its OK and Cancel items and its KeyDown event, mapping each to a
 * DialogResult.
 */
namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using System;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using Jalvavel.Forms;

    public sealed class FormSelectManager : FormBaseDialogManager<FormSelect>
    {
        #region Constructor

        public FormSelectManager()
        {            
        }
        #endregion
        #region Events

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOk.Click += new EventHandler(this.BtnOk_Click);
            this.form.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.form.KeyDown += new KeyEventHandler(this.FormSelectMacro_KeyDown);
        }

        /// <summary>
        /// Removes the same handlers HandleEvents added; a new delegate to the same method and
        /// target matches the one registered, so the unsubscription works.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.btnOk.Click -= new EventHandler(this.BtnOk_Click);
            this.form.btnCancel.Click -= new EventHandler(this.BtnCancel_Click);
            this.form.KeyDown -= new KeyEventHandler(this.FormSelectMacro_KeyDown);
        }

        private void FormSelectMacro_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through RaiseClick so it takes the same path as clicking Cancel.
                this.form.btnCancel.RaiseClick();
            }
        }

        private void BtnCancel_Click(Object sender, EventArgs e)
        {
            this.Form.DialogResult = DialogResult.Cancel;
        }

        private void BtnOk_Click(Object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);
            // The click itself is always logged; this extra info entry is written only while the
            // button is enabled.
            if (this.Form.btnOk.Enabled == true)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, "btnOk", String.Empty, String.Empty);
            }
            // The result is set to OK whether or not the Enabled check above passed.
            this.Form.DialogResult = DialogResult.OK;
        }
        #endregion
    }

}
