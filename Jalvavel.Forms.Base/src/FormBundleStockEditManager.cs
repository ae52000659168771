/*
 * Drives an edit form for one bundle stock row, either a new row stamped with the current company
 * or an existing row loaded by key. New or Open fills the table and row fields, and
 * AfterOpenAndNew then binds that row to the form and adds the table to SpDatabase. HandleEvents
 * and UnhandleEvents attach and detach the same four handlers. These keep the New and next-input
 * buttons disabled and rebuild the profile and storage lookup queries on focus. BeforeSave adds a
 * check that BDS_INC does not exceed BDS_LEN.
 */
namespace Jalvavel.Forms.Base {
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.BundleStock;
    using Jalvavel.Forms.Data;
    using System;
    using System.ComponentModel;

    public sealed class FormBundleStockEditManager : FormStandardManager<FormBundleStockEdit> {
        private BundleStock_Row bundleStockRow;
        private BundleStock_Table bundleStockTable;
        /// <summary>
        /// Copied onto rows created by New and used to filter the storage lookup, so it should be
        /// set before New runs; otherwise it stays 0.
        /// </summary>
        private int idCompany;


        public int IdCompany {
            get { return this.idCompany; }
            set { this.idCompany = value; }
        }

        /// <summary>
        /// Missing BDS_ID values give 0, but reading this before New or Open throws because the row
        /// is still null.
        /// </summary>
        public int BundleStockId => this.bundleStockRow.BDS_ID.ToInt32(0);

        public FormBundleStockEditManager() {
            base.Form.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Invisible;
            this.form.tsBtnNextDbInput.Enabled = false;
            this.ChampObligatoire(this.form.dbstbPRF_ID, this.form.tbmBDS_LEN, this.form.iiBDS_QTY);
        }

        /// <summary>
        /// Setting false inside the handler reverts any enabling, and it does not loop because a
        /// second change to the same value raises no event.
        /// </summary>
        private void OnNewButtonEnabledChanged(object sender, EventArgs e) {
            this.form.tsBtnNew.Enabled = false;
        }

        private void OnNextDbInputButtonEnabledChanged(object sender, EventArgs e) {
            this.form.tsBtnNextDbInput.Enabled = false;
        }

        private void OnProfileEnter(object sender, EventArgs e) {
            this.form.dbstbPRF_ID.Requete = BundleStock_Factory.GetRequestAllProfile();
        }

        private void OnStorageEnter(object sender, EventArgs e) {
            // Reads idCompany at focus time, so a later change to IdCompany applies on the next
            // entry.
            this.form.dbstbSTR_ID.Requete = NormeLin.Base.Storage.Storage_Factory.RequestStorageForCompany(this.idCompany);
        }

        protected override void New(string nom) {
            // Asks for id -1 to get a table into which the blank row is then added.
            this.bundleStockTable = BundleStock_Factory.GetById(-1, null);
            this.bundleStockRow = new BundleStock_Row(this.bundleStockTable.GetTable());
            this.bundleStockRow.CPY_ID = this.idCompany;
            this.bundleStockTable.NewRow(this.bundleStockRow);
        }

        protected override void Open(string key) {
            // The key must parse as an integer, otherwise Convert.ToInt32 throws FormatException.
            this.bundleStockTable = BundleStock_Factory.GetById(Convert.ToInt32(key), null);
            this.bundleStockRow = this.bundleStockTable.GetFirst();
        }

        protected override void AfterOpenAndNew() {
            this.form.bsBundleStockRow.DataSource = this.bundleStockRow;
            this.SpDatabase.Add(this.bundleStockTable);
            this.form.tbmBDS_INC.SP_Unite = ValvoNia.Base.Param.Unite;
            this.form.tbmBDS_LEN.SP_Unite = ValvoNia.Base.Param.Unite;
        }

        protected override void Delete(CancelEventArgs e) {
            this.bundleStockTable.DeleteRowCourant();
        }

        protected override void FormVisible() {
            this.form.dbstbPRF_ID.Focus();
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            this.form.tsBtnNew.EnabledChanged += OnNewButtonEnabledChanged;
            this.form.tsBtnNextDbInput.EnabledChanged += OnNextDbInputButtonEnabledChanged;
            this.form.dbstbPRF_ID.Enter += OnProfileEnter;
            this.form.dbstbSTR_ID.Enter += OnStorageEnter;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            this.form.tsBtnNew.EnabledChanged -= OnNewButtonEnabledChanged;
            this.form.tsBtnNextDbInput.EnabledChanged -= OnNextDbInputButtonEnabledChanged;
            this.form.dbstbPRF_ID.Enter -= OnProfileEnter;
            this.form.dbstbSTR_ID.Enter -= OnStorageEnter;
        }

        protected override void BeforeSave(CancelEventArgs e) {
            base.BeforeSave(e);

            // Missing values count as 0, so with BDS_INC 120 and BDS_LEN 100 the error is set on
            // tbmBDS_INC, while an empty BDS_INC never triggers it.
            if (this.bundleStockRow != null && this.bundleStockRow.BDS_INC.ToDouble(0d) > this.bundleStockRow.BDS_LEN.ToDouble(0d))
                base.SetError(this.form.tbmBDS_INC, global::Resources.Id(25352), true);
        }
    }
}
