// Members of the part-selection control (SelectionPart) that its pieces call and no piece holds, written from their callers:
// the handler lists of the events that .SelectReinitialized and .StartSendToProduction declare with their own add/remove, the update flag of .UpdateSelection, the two
// closure classes of the CAM export (eh, ei: the export parameters and the export manager they carry); the routines
// whose work no piece shows (the filter and view set-up, the send, the designer's other buttons) are
// declared and throw.
using System;
using System.ComponentModel;
using ElnoRa.Link;
using Jalvavel.Forms.Data.Plm;

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart
    {
        private EventHandler selectReinitialized;
        private EventHandler selectStart;
        private EventHandler selectEnd;
        private ElnoRa.NormeLinGridViewClicEventHandler dataGridViewClic;
        private MefActionEventHandler startOptimizeCutting;
        private SelectionActionEventHandler startEdition;
        private MefActionEventHandler startSendToProduction;
        private ProgressChangedEventHandler progressChanged;

        /// <summary>Set by UpdateSelection(UpdateData[]) when the call carried updates.</summary>
        private bool hasUpdateData;

        /// <summary>The CAM export's parameters (the selection and its nesting) that the export's end handler reads.</summary>
        private sealed class eh
        {
            public DefaultExportParameters defaultExportParams;

            public void fsj(object sender, EventArgs e)
            {
                throw new NotImplementedException("SelectionPart: no piece shows what follows the CAM export");
            }
        }

        /// <summary>The export manager of one build, handed from the worker to the UI thread.</summary>
        private sealed class ei
        {
            public ExportSelectManager exportSelect;

            public void fsk()
            {
                throw new NotImplementedException("SelectionPart: no piece shows what follows a one-link export");
            }
        }

        // The licence check did not come with the commit and no licence is granted here: it answers no, so the control
        // stands in its read-only state, refusing every action on the selection.
        private void HaveLicence()
        {
            ReadOnly = true;
        }

        private void InitConfigSelectMenu()
        {
            throw new NotImplementedException("SelectionPart.InitConfigSelectMenu: no piece shows the saved-filter menu's set-up");
        }

        private void InitSelectionView()
        {
            throw new NotImplementedException("SelectionPart.InitSelectionView: no piece shows the view's set-up");
        }

        private void InitFilter()
        {
            throw new NotImplementedException("SelectionPart.InitFilter: no piece shows it");
        }

        private void SelectAndFilter()
        {
            throw new NotImplementedException("SelectionPart.SelectAndFilter: no piece shows it");
        }

        private void SetFilterView()
        {
            throw new NotImplementedException("SelectionPart.SetFilterView: no piece shows it");
        }

        private void ResetFilterView()
        {
            throw new NotImplementedException("SelectionPart.ResetFilterView: no piece shows it");
        }

        private void ValidViewState()
        {
            throw new NotImplementedException("SelectionPart.ValidViewState: no piece shows it");
        }

        private void ProcessSend()
        {
            throw new NotImplementedException("SelectionPart.ProcessSend: no piece shows the send of the selection");
        }

        private void CompletionShopDrawingsStart()
        {
            throw new NotImplementedException("SelectionPart.CompletionShopDrawingsStart: no piece shows it");
        }

        private void select_Part_Table_OnBeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e)
        {
            throw new NotImplementedException("SelectionPart: no piece shows the check before a selected part is removed");
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("SelectionPart.btnSelect_Click: no piece shows it");
        }

        private void BtClickImport(object sender, EventArgs e)
        {
            throw new NotImplementedException("SelectionPart: the designer's import button has no handler in any piece");
        }

        private void BtAction1Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("SelectionPart: the designer's first action button has no handler in any piece");
        }

        private void BtAction2Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("SelectionPart: the designer's second action button has no handler in any piece");
        }

        private void BtFermer(object sender, EventArgs e)
        {
            throw new NotImplementedException("SelectionPart: the designer's close button has no handler in any piece");
        }

        /// <summary>
        /// Exports the validated parts' levels to the warehouse: the affair screen's validate worker hands it the
        /// validated parts, each at the part level and flagged NeedExport. Another version's member; no piece shows its work.
        /// </summary>
        public void ExportListenForExportWarehouse(System.Collections.Generic.List<NormeLin.Base.EventClass.UpdateData> updates)
        {
            throw new NotImplementedException("SelectionPart.ExportListenForExportWarehouse: no piece shows the warehouse export");
        }
    }
}
