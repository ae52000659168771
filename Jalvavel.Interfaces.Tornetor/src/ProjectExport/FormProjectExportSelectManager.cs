/*
 * Drives the selection dialog: a click on either option button records which export option was
 * picked (0 or 1) and closes the form with OK, while cancel closes it with Cancel. The caller sets
 * HasMultipleDrawings before Load, which enables the second option only when it is true, and reads
 * OptId after the dialog closes.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
    public sealed class FormProjectExportSelectManager : FormBaseDialogManager<FormProjectExportSelect>
    {
        #region Constructors

        public FormProjectExportSelectManager()
        { }

        #endregion

        #region Methods Protected

        protected override void HandleEvents()
        {
            // The base wiring runs first, and each subscription added here is removed again in
            // UnhandleEvents.
            base.HandleEvents();
            this.Form.btnOPT1.Click += BtnOPT1Click;
            this.Form.btnCancel.Click += BtnCancelClick;
            this.Form.btnOPT0.Click += BtnOPT0Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnOPT1.Click -= BtnOPT1Click;
            this.Form.btnOPT0.Click -= BtnOPT0Click;
            this.Form.btnCancel.Click -= BtnCancelClick;
        }

        protected override void Trad()
        { }

        #endregion
        #region Methods Private

        private void BtnOPT0Click(object sender, EventArgs e)
        {
            this.optId = 0;
            this.Form.DialogResult = DialogResult.OK;
        }

        private void BtnOPT1Click(object sender, EventArgs e)
        {
            this.optId = 1;
            this.Form.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Cancel leaves optId unchanged (0 by default), so callers must check the dialog result
        /// before trusting OptId.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        { this.Form.DialogResult = DialogResult.Cancel; }
        #endregion

        public override void Load()
        {
            base.Load();
            this.Form.btnOPT1.Enabled = this.multiDwg;
        }

        private int optId;

        public int OptId
        {
            get { return optId; }
        }

        /// <summary>
        /// Defaults to true, so the second option stays enabled unless the caller clears this
        /// before Load.
        /// </summary>
        private bool multiDwg = true;

        public bool HasMultipleDrawings
        {
            get
            {
                return multiDwg;
            }
            set
            {
                multiDwg = value;
            }
        }
    }
}
