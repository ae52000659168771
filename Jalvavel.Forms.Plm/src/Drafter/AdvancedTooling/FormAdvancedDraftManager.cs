/*
 * Dialog controller for the advanced draft form. The constructor gives the form's geometry editor
 * the starting curve selection and the part draft, then loads it in the part's unit. OK copies the
 * editor's PathPreview into the draft's Path3D and closes with OK. Cancel and Escape close with
 * Cancel and change nothing. HandleEvents and UnhandleEvents attach and detach the same three
 * handlers, so they must stay paired.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Drafter.AdvancedTooling
{
    public sealed class FormAdvancedDraftManager : FormBaseDialogManager<FormAdvancedDraft>
    {
        PartDraftView _partDraft;
        List<int> _defCurvesSelected;
        public FormAdvancedDraftManager(PartDraftView partDraft, List<int> curvesId=null)
        {
            this._defCurvesSelected = curvesId;
            this._partDraft = partDraft;
            // A null curvesId is passed straight through as the editor's selection;
            // _defCurvesSelected keeps the same reference.
            this.form.geometryEditor.SelectedCurveIndex = curvesId;
            this.form.geometryEditor.LoadUserControl(_partDraft.Part.Unit, _partDraft);
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOk.Click += BtnOk_Click;
            this.form.btnCancel.Click += BtnCancel_Click;
            this.form.KeyPress += Form_KeyPress;

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.btnOk.Click -= BtnOk_Click;
            this.form.btnCancel.Click -= BtnCancel_Click;
            this.form.KeyPress -= Form_KeyPress;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Only this path writes the edited geometry back to the draft, so a cancelled dialog
            // leaves Path3D as it was.
            this._partDraft.Path3D = this.form.geometryEditor.PathPreview;
            this.form.DialogResult=DialogResult.OK;
            this.form.Close();
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.form.DialogResult=DialogResult.Cancel;
            this.form.Close();
        }

        private void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; it reuses the Cancel handler so both close the dialog the
            // same way.
            if (e.KeyChar == 27)
            {
                BtnCancel_Click(this.form.btnCancel, new EventArgs());
            }
        }
    }
}
