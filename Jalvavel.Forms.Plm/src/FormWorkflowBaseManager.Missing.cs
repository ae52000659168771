// Members of the workflow base manager (FormWorkflowBaseManager) that its pieces call and no piece holds, written from
// their callers: the connection menu's edit and machining buttons (the WSG_USI codes its opening checks: 0 never, 1 first,
// 2 second, 3 always), the double-click on a connection (the path editor, as the edit button), the placing of a saved
// workstation at its stored position; the routines whose work no piece shows are declared and throw.
using System;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T> where T : FormWorkflowBase
    {
        private void ConnectionDoubleClic_Handler(object sender, ConnectionEventArgs e)
        {
            OpenConnection(e.Connection);
        }

        private void btnEditConnection_Click(object sender, EventArgs e)
        {
            if (currentConnection != null)
                OpenConnection(currentConnection);
        }

        private void btnUsiNever_Click(object sender, EventArgs e) => currentConnection.WsPathRow.WSG_USI = 0;

        private void btnUsiFirst_Click(object sender, EventArgs e) => currentConnection.WsPathRow.WSG_USI = 1;

        private void btnUsiSecond_Click(object sender, EventArgs e) => currentConnection.WsPathRow.WSG_USI = 2;

        private void btnUsiAlways_Click(object sender, EventArgs e) => currentConnection.WsPathRow.WSG_USI = 3;

        /// <summary>A saved workstation placed on a layout at its stored position (not centred; the drag bar is not refreshed).</summary>
        private void AddWorkstation(Layout layout, WorkstationItem workstationItem, int x, int y, bool toolingItemExpand)
        {
            AddWS(layout, workstationItem, x, y, toolingItemExpand, false, false);
        }

        // The grid columns of another version whose field names the property-change handler skips: no piece gives them.
        private static FieldColumn colCurrent => throw new NotImplementedException("FormWorkflowBaseManager.colCurrent: another version's grid column");

        private static FieldColumn colSelected => throw new NotImplementedException("FormWorkflowBaseManager.colSelected: another version's grid column");

        private sealed class FieldColumn
        {
            public string FieldName { get; set; }
        }

        private void RefreshControls() => throw new NotImplementedException("FormWorkflowBaseManager.RefreshControls: no piece shows how the controls are refreshed");

        private void RefreshControls(string key) => throw new NotImplementedException("FormWorkflowBaseManager.RefreshControls: no piece shows how a key is opened");

        private void PrepareDataCancel() => throw new NotImplementedException("FormWorkflowBaseManager.PrepareDataCancel: no piece shows what a cancel prepares");

        private void RefreshTableState() => throw new NotImplementedException("FormWorkflowBaseManager.RefreshTableState: no piece shows which state is refreshed");

        private void UpdateConnection(Connection connection) => throw new NotImplementedException("FormWorkflowBaseManager.UpdateConnection: no piece shows how a changed connection updates its path");

        private void InverseEndLoop(Connection connection) => throw new NotImplementedException("FormWorkflowBaseManager.InverseEndLoop: no piece shows how the loop end is inverted");
    }
}
