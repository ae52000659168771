/*
 * Binds an ImportOptions object to the options form and keeps each IntegerInput's tooltip showing
 * the Excel column name for its value. The constructor points the form's binding source at the
 * options. Load sets the first tooltips, HandleEvents and UnhandleEvents attach and detach a
 * ValueChanged handler that refreshes them, and Accept validates the backup path box before the
 * base accept runs. Each helper walks the whole control tree recursively, so inputs nested inside
 * containers are reached too.
 */
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Torvonix.Stock.Excel.Import {
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions> {
        #region MEMBERS
        // Fields
        private ImportOptions nestDorrevikImportOptions;
        #endregion MEMBERS

        // Constructor
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
          : base(isReadOnly) {
            this.nestDorrevikImportOptions = options;
            this.Form.bsOptions.DataSource = this.nestDorrevikImportOptions;
        }

        // Methods
        #region METHODS
        private void SetIntegerInputTooltips(Control.ControlCollection c) {
            IEnumerator enumerator = c.GetEnumerator();
            using (enumerator as IDisposable) {
                while (enumerator.MoveNext()) {
                    var control = (Control)enumerator.Current;

                    if (control is IntegerInput ii) {
                        const string xlColumnDescPrefix = "\nXls Column: ";

                        // A negative value leaves whatever tooltip the control already has; only
                        // zero and above get a column name.
                        if (ii.Value >= 0)
                            this.Form.toolTipMgr.SetToolTip(ii, Traduction.TradWord("Numéro de colonne") + xlColumnDescPrefix +
                                    SmartXLSHelper.GetExcelColumnName(ii.Value));
                    }
                    // Recursion runs for every control, not only containers; a control without
                    // children yields an empty collection and the loop ends at once.
                    SetIntegerInputTooltips(control.Controls);
                }
            }
        }

        /// <summary>
        /// Connecte les évenements des IntegerInput permettant de traduire les valeurs indiqué en colonne Excel
        /// sous la forme : 
        /// 3 devient c en info bulle
        /// 27 devient aa dans l'info bulle
        /// </summary>
        private void HandleIIEvents(Control.ControlCollection c) {
            IEnumerator enumerator = c.GetEnumerator();
            using (enumerator as IDisposable) {
                while (enumerator.MoveNext()) {
                    var control = (Control)enumerator.Current;

                    if (control is IntegerInput) {
                        ((IntegerInput)control).ValueChanged += IInputValueChanged;
                    }
                    HandleIIEvents(control.Controls);
                }
            }
        }
        /// <summary>
        /// Déconnecte les évenements IntegerInput
        /// </summary>
        private void UnhandleIIEvents(Control.ControlCollection c) {
            IEnumerator enumerator = c.GetEnumerator();
            using (enumerator as IDisposable) {
                while (enumerator.MoveNext()) {
                    var control = (Control)enumerator.Current;

                    if (control is IntegerInput) {
                        ((IntegerInput)control).ValueChanged -= IInputValueChanged;
                    }
                    UnhandleIIEvents(control.Controls);
                }
            }
        }
        private void IInputValueChanged(object c, EventArgs e) {
           var ctrl = (IntegerInput)c;
            // Unlike the initial pass, a negative value clears the tooltip, so an old column name
            // does not stay after the value drops below zero.
            if (ctrl.Value >= 0)
                this.Form.toolTipMgr.SetToolTip(ctrl, Traduction.TradWord("Numéro de colonne") + "\nXls Column: " +
                        SmartXLSHelper.GetExcelColumnName(ctrl.Value));
            else
                this.Form.toolTipMgr.SetToolTip(ctrl, string.Empty);
        }
        #endregion METHODS

        // Other override methods
        #region OVERRIDES
        #region FormBaseManger OVERRIDE
        protected override void Accept() {
            base.Form.tbBackupPath.Validate();

            base.Accept();
        }
        public override void Load() {
            base.Load();

            // Tooltips are set after base.Load, so they reflect the values present once loading
            // has finished.
            SetIntegerInputTooltips(this.Form.Controls);
        }
        protected override void HandleEvents() {
            base.HandleEvents();
            // Base events are hooked first, then the column-name handler on every IntegerInput in
            // the form.
            HandleIIEvents(this.Form.Controls);
        }
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            UnhandleIIEvents(this.Form.Controls);
        }
        #endregion FormBaseManger OVERRIDE
        #endregion OVERRIDES
    }
}
