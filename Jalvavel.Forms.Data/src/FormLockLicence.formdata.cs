/*
 * Shows, in a grid, the lock and licence entries that Lock_Licence_Factory returns for a feature
 * key and an optional light key, and turns each of the three button clicks into a dialog result.
 * The constructor translates the title, adds four text columns bound to properties prefixed by
 * Lock_Licence.nameLock, and only then sets the data source. HandleEvents and UnhandleEvents
 * attach and detach the button handlers in mirrored order. The caller reads DialogResult to learn
 * which button closed the form.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using NormeLin.Base.Lock_Licence;
using Jalvavel.Forms;

namespace Jalvavel.Forms.Data {
    public class FormLockLicenceManager : FormManager<FormLockLicence> {

        #region Propriétés
        /// <summary>
        /// Write-only switch for the light button; its click is the only path that yields
        /// DialogResult.Ignore, so hiding it removes that outcome.
        /// </summary>
        public bool LightVisible {
            set {
                form.btnLight.Visible = value;
            }
        }
        #endregion Propriétés

        #region Constructeur
        /// <summary>
        /// Chains to the two-key constructor with Features.NoFeature as the light key.
        /// </summary>
        public FormLockLicenceManager(Feature key)
            : this(key, Features.NoFeature) {

        }
        public FormLockLicenceManager(Feature key, Feature keyLight) {
            form.Text = Traduction.TradWord(form.Text);
            // Columns are added before the data source is set, so the grid binds to these columns
            // through their property paths.
            form.dgvLock.Columns.Add(
                ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                    "Modification",
                    Lock_Licence.nameLock + ".Modification",
                    true,
                    100
                    )
                );
            // Only this column passes a translated header text ("#Name"); the other three take no
            // header argument here.
            form.dgvLock.Columns.Add(
                ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                    "Nom",
                    Lock_Licence.nameLock + ".Name",
                    true,
                    Traduction.TradWord("#Name"),
                    200
                    )
                );
            form.dgvLock.Columns.Add(
                ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                    "Features",
                    Lock_Licence.nameLock + ".Features",
                    true,
                    130
                    )
                );
            form.dgvLock.Columns.Add(
                ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                    "Étapes",
                    Lock_Licence.nameLock + ".Steps",
                    true,
                    160
                    )
                );
            // The factory receives both keys as given, including NoFeature when the one-key
            // constructor was used.
            form.dgvLock.DataSource = Lock_Licence_Factory.GetLockLicenceForModule(key, keyLight);
        }
        #endregion Constructeur

        #region Evennements
        #region Handle/Unhandle
        protected override void HandleEvents() {
            base.HandleEvents();
            form.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            form.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            form.btnLight.Click += new System.EventHandler(this.btnLight_Click);
        }
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            // Removing a new delegate instance still detaches the handler, because delegates
            // compare equal by target and method.
            form.btnLight.Click -= new System.EventHandler(this.btnLight_Click);
            form.btnRetry.Click -= new System.EventHandler(this.btnRetry_Click);
            form.btnCancel.Click -= new System.EventHandler(this.btnCancel_Click);
        }
        #endregion Handle/Unhandle
        /// <summary>
        /// Retry, Cancel and Light map to OK, Abort and Ignore, which lets the caller tell the
        /// three buttons apart.
        /// </summary>
        private void btnRetry_Click(object sender, EventArgs e) {
            form.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e) {
            form.DialogResult = DialogResult.Abort;
        }
        private void btnLight_Click(object sender, EventArgs e) {
            form.DialogResult = DialogResult.Ignore;
        }
        #endregion Evennements
    }
}
