/*
 * Drives the subcontractor selection dialog. The constructor marks the search box as required,
 * stores the process id and gives the box a subcontractor query, which is rebuilt when a new
 * tooling-id set is assigned. The caller reads the choice through SupplierId and SupplierName. OK
 * checks that a key is chosen before closing the dialog, Enter and Escape route to the OK and
 * Cancel clicks, and HandleEvents and UnhandleEvents attach and detach these handlers in pairs.
 */
namespace Jalvavel.Forms.Plm.Subcontracting {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ElnoRa;
    using ElnoRa.Data;
    using NormeLin.Base.Supplier;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base;
    using Jalvavel.Forms.Data;

    public sealed class FormSelectSubcontractorManager : FormBaseDialogManager<FormSelectSubcontractor> {
        private ElnoRa.ErrorProvider errorProvider;
        private ChampObligatoire requiredField;

        public object SupplierId {
            get { return Form.dbstbSubcontractor.ValeurCleInt; }
            set { Form.dbstbSubcontractor.ValeurCleInt = value; }
        }

        public string SupplierName {
            get {
                // Trims the box text and returns null when it is empty or whitespace, so "  "
                // gives null and " ab " gives "ab".
                return string.IsNullOrWhiteSpace(Form.dbstbSubcontractor.Text.ToTrim()) ? null : Form.dbstbSubcontractor.Text.ToTrim();
            }
        }

        public HashSet<int> SelectedToolingIds {
            get { return selectedToolingIds; }
            set {
                selectedToolingIds = value;

                // Rebuilds the query on null or on a non-empty set; assigning an empty set keeps
                // the query already on the box.
                if (selectedToolingIds == null || selectedToolingIds.Count() > 0) {
                    CallSubcontractors();
                }
            }
        }


        int process_id = -1;
        private HashSet<int> selectedToolingIds;

        public FormSelectSubcontractorManager(int cpyId) : base() {
            errorProvider = new ElnoRa.ErrorProvider();

            requiredField = new ChampObligatoire();
            requiredField.ErrorProvider = errorProvider;
            requiredField.Add(new Control[] { Form.dbstbSubcontractor });

            // Must be stored before CallSubcontractors runs, since it passes process_id to the
            // query factory.
            process_id = cpyId;

            Form.dbstbSubcontractor.ModeRequete = true;

            // No tooling ids are set yet, so the first query is built with a null tooling filter.
            CallSubcontractors();
        }

        public override void Load() {
            base.Load();
        }

        public override DialogResult ShowDialog() {
            return base.ShowDialog();
        }

        protected override void HandleEvents() {
            base.HandleEvents();

            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;

            Form.KeyDown += Form_KeyDown;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();

            Form.KeyDown -= Form_KeyDown;

            Form.btnCancel.Click -= btnCancel_Click;
            Form.btnOk.Click -= btnOk_Click;
        }
        private void btnOk_Click(object sender, EventArgs e) {
            var args = new CancelEventArgs();

            requiredField.Verify(true);

            // A missing or negative key adds the mandatory-field error, with -1 as the fallback
            // value given to ToInt32.
            if (SupplierId.ToInt32(-1) < 0) {
                errorProvider.SetError(Form.dbstbSubcontractor, Traduction.TradWord("$UI_Label_MandatoryField"));
            }

            // Any error from Verify or from the check above leaves the dialog open.
            if (errorProvider.HasError) {
                return;
            }

            if (!args.Cancel) {
                if (Form.btnOk.Enabled) {
                    Form.DialogResult = DialogResult.OK;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            if (Form.btnCancel.Enabled) {
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e) {
            // Enter clicks OK only while it is enabled; Escape always raises the Cancel click,
            // whose handler checks Enabled itself.
            if (e.KeyData == Keys.Return) {
                if (Form.btnOk.Enabled) {
                    Form.btnOk.RaiseClick();
                    return;
                }
            } else if (e.KeyData == Keys.Escape) {
                Form.btnCancel.RaiseClick();
            }
        }

        private void CallSubcontractors() {
            // Null and empty sets both pass null as the tooling filter; otherwise the ids are
            // passed as an array.
            if (selectedToolingIds == null || selectedToolingIds.Count == 0) {
                Form.dbstbSubcontractor.Requete = Supplier_Factory.GetQuerySubcontractorsWithTooling(process_id, true, null);
            }
            else {
                Form.dbstbSubcontractor.Requete = Supplier_Factory.GetQuerySubcontractorsWithTooling(process_id, true, selectedToolingIds.ToArray());
            }
        }

        /// <summary>
        /// Shows the text in the warning box docked above the search box.
        /// </summary>
        public void SetMessage(string text) {
            Form.wbMessage.Text = text;
        }
    }
}
