using System;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Members that the feedback screen's pieces of the third naming (its barcode routine, plates grid, row selection,
    /// field visibility and filters: FormFeedbackManager.ShowWsIndications, .InitializeDgvPlates, .ProcessBarCode, .SelectMatchingRows, .SetControlsVisible) use and that no piece declares.
    /// </summary>
    internal sealed partial class FormFeedbackManager
    {
        // The columns of the plates grid (dgvPlates, InitializeDgvPlates): each column is named and bound after the
        // plate view's column of the same name.
        private const string COL_FDM3_DRAWING_NAME = "DRAWING_NAME";
        private const string COL_FDM3_QTY_PROD = "QTY_PROD";
        private const string COL_FDM3_QTY_PROGRESSED = "QTY_PROGRESSED";
        private const string COL_FDM3_QTY_REJECTED = "QTY_REJECTED";
        private const string COL_FDM3_PHQ_LABEL = "PHQ_LABEL";
        private const string COL_FDM3_OPE_LABEL = "OPE_LABEL";
        private const string COL_FDM3_DUR_USED = "DUR_USED";

        /// <summary>
        /// The names of the three feedback editors (parts, nestings, bundles) that GetEditorNameFromEntityType gives for
        /// the selected tab.
        /// </summary>
        private static class FeedbackEditors
        {
            public const string PartsEditor = "PartsEditor";
            public const string NestingsEditor = "NestingsEditor";
            public const string BundlesEditor = "BundlesEditor";
        }

        /// <summary>
        /// The delimiter that joins the parts of the next/previous workstations panel's title (ShowWsIndications).
        /// </summary>
        private static class Constant
        {
            public const string DefaultItemDelimiter = " - ";
        }

        /// <summary>
        /// Switches the screen to the workstation that a scanned code names (a transfer station's code, or the default
        /// work center's), as a work-center code does in ProcessBarCode: nothing happens for the current workstation, a
        /// workstation of the work center is switched to, any other is reported by name (or by id when the workstation
        /// table has no row for it).
        /// </summary>
        private void WorkCenterChange(string barCode)
        {
            int wsId = barCode.InnerId();
            if (wsId == Context.WsId)
            {
                return;
            }

            if (_workstationList.Contains(wsId))
            {
                OnWorkstationChanging(_workstationList[wsId]);
                return;
            }

            var wsRow = Context.WsTable.FirstOrDefault(row => row.WS_ID.ToInt32(0) == wsId);
            string wsName = wsRow != null ? wsRow.WS_NAM.ToStringValue() : wsId.ToString();
            Helper.AlertUnavailableWorkstation(wsName, Context.FormMainManager.Form);
        }

        /// <summary>
        /// The part's own field setup that SetControlsVisible runs for the parts tab and the operations (fabrication)
        /// view before it sets their fields; no piece of this version shows which fields it sets.
        /// </summary>
        private void SetControlsForPart()
        {
            throw new NotImplementedException("FormFeedbackManager.SetControlsForPart: in no piece of this version");
        }
    }
}
