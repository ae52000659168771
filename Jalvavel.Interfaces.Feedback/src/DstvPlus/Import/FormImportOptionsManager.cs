/*
 * Prepares the FormImportOptions before use: the workstation box switches to query mode with a
 * current-company workstation query, the traceability list is filled from the enum with translated
 * texts, and the given options are then bound.
 */
using ValvoNia.Base;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions _OptionsData;

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            base.Form.dbstbWs.ModeRequete = true;
            base.Form.dbstbWs.Requete = Ws_Factory.QueryForWorstationsWithFeedback(CurrentCompany.ID, true);
            base.Form.cbTraceability.DataSource = ValvoNia.Base.Tools.TradComboListHelper.GetAllWithTrad(typeof(ImportOptions.DSTVPlusOptionTraceability));
            this._OptionsData = options;
            // Bound last, after the traceability list is filled, so the SelectedValue binding has
            // items to match the stored value against.
            base.Form.bsOptions.DataSource = (object)_OptionsData;
        }
    }
}
