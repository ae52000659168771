/*
 * Runs a dialog that edits an ImportOptions object for an Excel import. The constructor points the
 * dbstbGrpFab selector at a query for the current company and makes the given options the data
 * source of bsOptions. Load focuses the contract-name column input, then sets a tooltip on each of
 * eight column-index inputs showing the Excel column name for its value. The tooltips are kept
 * current by subscribing to each input's ValueChanged event.
 */
using System;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using NormeLin.Plm.GrpFab;

namespace Jalvavel.Interfaces.Plm.Peldavia.Imp1.Excel.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        ImportOptions importOptions = null;
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            // The selector runs in query mode, and its query is limited to the current company's
            // ID.
            Form.dbstbGrpFab.ModeRequete = true;
      Form.dbstbGrpFab.Requete = GrpFab_Factory.sRequeteGrpFabForCompany(CurrentCompany.ID);
            importOptions = options;
            // Edits made through the form's bound controls are applied to this options object.
            Form.bsOptions.DataSource = this.importOptions;    
        }

        /// <summary>
        /// Sets each input's tooltip from its current value first, then subscribes so later changes
        /// refresh it.
        /// </summary>
        private void SetToolTip()
        {
            UpdateToolTipExcellValue(Form.iiProjectNameColumnIndex);
            UpdateToolTipExcellValue(Form.iiProjectDesColumnIndex);

            UpdateToolTipExcellValue(Form.iiContractNameColumnIndex);
            UpdateToolTipExcellValue(Form.iiPartQuantityColumnIndex);

            UpdateToolTipExcellValue(Form.iiPartDesColumnIndex);
            UpdateToolTipExcellValue(Form.iiPartWidthColumnIndex);

            UpdateToolTipExcellValue(Form.iiPartLengthColumnIndex);
            UpdateToolTipExcellValue(Form.iiPartThicknessColumnIndex);


            Form.iiProjectNameColumnIndex.ValueChanged += IInputValueChanged;
            Form.iiProjectDesColumnIndex.ValueChanged += IInputValueChanged;

            Form.iiContractNameColumnIndex.ValueChanged += IInputValueChanged;
            Form.iiPartQuantityColumnIndex.ValueChanged += IInputValueChanged;

            Form.iiPartDesColumnIndex.ValueChanged += IInputValueChanged;
            Form.iiPartWidthColumnIndex.ValueChanged += IInputValueChanged;

            Form.iiPartLengthColumnIndex.ValueChanged += IInputValueChanged;
            Form.iiPartThicknessColumnIndex.ValueChanged += IInputValueChanged;
        }

        private void UpdateToolTipExcellValue(IntegerInput e)
        {
            // Any value of -1 or lower counts as no column chosen and clears the tooltip; 0 and
            // above are converted to an Excel column name.
            if(e.Value > -1)
                Form.toolTipMgr.SetToolTip(e, Traduction.TradWord( "Valeur Excell actuelle") + ": " + SmartXLSHelper.GetExcelColumnName(e.Value));
            else
                Form.toolTipMgr.SetToolTip(e, String.Empty);
        }
        
        private void IInputValueChanged(object sender, System.EventArgs e)
        {
            // This handler is only attached to IntegerInput controls, so the cast matches every
            // sender wired in SetToolTip.
            IntegerInput i = sender as IntegerInput;
            UpdateToolTipExcellValue(i);
        }

        public override void Load()
        {
            base.Load();

            ((Control)Form.iiContractNameColumnIndex).Focus();
            // Runs after the base load so the tooltips reflect the input values present once the
            // form is loaded.
            SetToolTip();
            
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
    }
}
