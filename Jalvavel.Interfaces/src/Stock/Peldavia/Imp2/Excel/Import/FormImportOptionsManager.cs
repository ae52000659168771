/*
 * Runs the import options dialog for a given ImportOptions object. The constructor points the
 * form's binding source at that object, so edits to the start line write straight into it. Load
 * runs the base load, then focuses the start-line input. A value-changed handler sets, for a
 * nonnegative integer input, a tooltip with the matching spreadsheet column name.
 */
namespace Jalvavel.Interfaces.Stock.Peldavia.Imp2.Excel.Import
{
    using DevComponents.Editors;

    using ValvoNia.Base;
    using ValvoNia.Base.Xls;
    using Jalvavel.Forms.Data.Link;

    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region Constructors and Destructors

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            // The reference is kept and bound directly, so the caller's ImportOptions object sees
            // each change without a separate copy-back step.
            this.importOptions = options;
            this.Form.bsOptions.DataSource = this.importOptions;
        }

        #endregion

        #region Public Methods and Operators

        public override void Load()
        {
            base.Load();
            this.SetToolTip();
            this.Form.iiStartImportLineIndex.Focus();
        }

        #endregion

        #region Methods

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        private void SetToolTip()
        {
        }

        private void IInputValueChanged(object sender, System.EventArgs e)
        {
            var ii = (IntegerInput)sender;
            this.UpdateToolTipExcellValue(ii);
        }

        private void UpdateToolTipExcellValue(IntegerInput ii)
        {
            // Example: a value of 0 passes the check and gets a column-name tooltip, while -1, the
            // input's minimum, clears the tooltip instead of asking for a column name.
            if (ii.Value > -1)
            {
                this.Form.toolTipMgr.SetToolTip(
                    ii,
                    Traduction.TradWord("Colonne") + " : " + SmartXLSHelper.GetExcelColumnName(ii.Value));
            }
            else
            {
                this.Form.toolTipMgr.SetToolTip(ii, string.Empty);
            }
        }

        #endregion

        #region Fields

        private ImportOptions importOptions;

        #endregion
    }
}
