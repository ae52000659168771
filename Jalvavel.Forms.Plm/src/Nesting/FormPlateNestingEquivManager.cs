/*
 * Runs a dialog where the user checks nestdet entries against material equivalences shown in a
 * tree, then closes it with OK, Cancel or Ignore. The tree is filled on Shown from the equivalence
 * list and nestdet table given to the constructor. OK starts disabled and is re-evaluated whenever
 * an entity node cell is checked. While the tree is busy, Cancel and Ignore stop that work instead
 * of closing. Return and Escape act as OK and Cancel when those buttons are enabled, and all
 * handlers are attached in HandleEvents and detached in UnhandleEvents.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ElnoRa.Data.Alridex;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Nestdet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Manager of the form that allows to link nestdet equivalents with each other
    /// </summary>
    public class FormPlateNestingEquivManager : FormManager<FormPlateNestingEquiv>
    {
        /// <summary>
        /// list of materials equivalences
        /// </summary>
        List<PnMaterialEquiv> bradavanMaterialEquivalences;
        /// <summary>
        /// nestdet table
        /// </summary>
        Nestdet_Table nestdetTable;

        /// <summary>
        /// Get the id of each nestdet equivalence selected among the nestdet already allocated
        /// </summary>
        public List<int> SelectedNedIds
        {
            // Read from the tree control on each access, so it reflects the current checks rather
            // than a stored copy.
            get { return Form.tvEquivalences.SelectedNedIds;  }
        }

        /// <summary>
        /// Show the ignore button
        /// </summary>
        public bool ShowIgnoreButton
        {
            // Lets the caller decide whether Ignore is offered; hiding it leaves only OK and
            // Cancel as ways to close.
            get { return form.btnIgnore.Visible; }
            set { form.btnIgnore.Visible = value; }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public FormPlateNestingEquivManager(List<PnMaterialEquiv> bradavanMaterialEquivalences, Nestdet_Table nestdetTable)
        {
            // OK stays disabled until a check leaves some equivalence with a selected id, so an
            // empty selection cannot be confirmed.
            Form.btnOk.Enabled = false;
            this.bradavanMaterialEquivalences = bradavanMaterialEquivalences;
            this.nestdetTable = nestdetTable;
        }

        void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // While the tree is busy, the first press only cancels that work and the dialog stays
            // open; a press once it is idle closes with Cancel.
            if (form.tvEquivalences.IsBusy)            
                form.tvEquivalences.Cancel();            
            else            
                form.DialogResult = DialogResult.Cancel;            
        }

        void Btn_Ignore_Click(object sender, EventArgs e)
        {
            // Same two-step behaviour as Cancel, but closing returns Ignore so the caller can tell
            // skipping apart from cancelling.
            if (form.tvEquivalences.IsBusy)
                form.tvEquivalences.Cancel();
            else
            
                form.DialogResult = DialogResult.Ignore;            
        }

        void Btn_Ok_Click(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.OK;
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Return exactly, so a combination such as Shift+Return does not
            // trigger OK; the Enabled check keeps the keyboard from bypassing a disabled button.
            if (e.KeyData == Keys.Return)
            {
                if (form.btnOk.Enabled)                
                    Btn_Ok_Click(form.btnOk, new EventArgs());                
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (form.btnCancel.Enabled)
                    Btn_Cancel_Click(form.btnCancel, new EventArgs());
            }
        }

        private void FormPlateNestingEquivManager_Shown(object sender, EventArgs e)
        {
            // Loading runs on Shown, after the form is displayed, not in the constructor.
            Form.tvEquivalences.LoadEquiv(bradavanMaterialEquivalences, nestdetTable);
        }

        private void tvEquivalences_Completed(object sender, EventArgs e)
        {
        }

        private void tvEquivalences_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // Only checks on cells under a ProjectEntityNode recompute OK, using the equivalences'
            // own SelectedNedIds lists; if every list is null or empty, OK is disabled.
            if (e.Cell.Parent is ProjectEntityNode)
                Form.btnOk.Enabled = bradavanMaterialEquivalences.Exists(match => match.SelectedNedIds != null && match.SelectedNedIds.Count > 0);
        }

        /// <summary>
        /// Handles the events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each subscription here has a matching removal in UnhandleEvents, so handlers do not
            // stack up when events are attached again.
            Form.btnOk.Click += Btn_Ok_Click;
            Form.tvEquivalences.Completed += tvEquivalences_Completed;
            Form.tvEquivalences.AfterCheck += tvEquivalences_AfterCheck;
            Form.KeyDown += form_KeyDown;
            Form.btnCancel.Click += Btn_Cancel_Click;
            Form.Shown += FormPlateNestingEquivManager_Shown;
            Form.btnIgnore.Click += Btn_Ignore_Click;
        }

        /// <summary>
        /// Unhandles the events
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= form_KeyDown;
            Form.tvEquivalences.Completed -= tvEquivalences_Completed;
            Form.tvEquivalences.AfterCheck -= tvEquivalences_AfterCheck;
            Form.btnOk.Click -= Btn_Ok_Click;
            Form.Shown -= FormPlateNestingEquivManager_Shown;
            Form.btnIgnore.Click -= Btn_Ignore_Click;
            Form.btnCancel.Click -= Btn_Cancel_Click;
        }

        /// <summary>
        /// Loads the form
        /// </summary>
        public override void Load()
        {
            base.Load();
        }

        /// <summary>
        /// Translates the controls of the form
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            // The title is translated here after the base translation runs.
            Form.Text = Traduction.TradWord(Form.Text);
        }

        /// <summary>
        /// Cleans up the manager
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
