/*
 * Shows or hides a named column in the grid for parts, nesting bars, bundles or operations, and
 * reports whether its visibility actually changed.
 */
using ElnoRa;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        #region Dgv related methods
        bool ToggleStateDGVColumn(ProductionEntityType entity, string key, bool state)
        {
            SP_DataGridView dgv = null;
            // Any other entity type leaves dgv null, so the method returns false without touching
            // a grid.
            switch (entity)
            {
                case ProductionEntityType.Part:
                    dgv = Form.dgvParts;
                    break;
                case ProductionEntityType.Nesting:
                    dgv = Form.dgvBars;
                    break;
                case ProductionEntityType.Bundle:
                    dgv = Form.dgvBundles;
                    break;
                case ProductionEntityType.Operation:
                    dgv = Form.dgvOpsApi;
                    break;
            }
            // A key that names no column also yields false.
            if (dgv != null && dgv.Columns[key] != null)
            {
                // A column already in the requested state is left alone, so false means nothing
                // changed.
                if (dgv.Columns[key].Visible == state)
                    return false;
                dgv.Columns[key].Visible = state;
                return true;
            }
            return false;
        }
        #endregion
    }
}
