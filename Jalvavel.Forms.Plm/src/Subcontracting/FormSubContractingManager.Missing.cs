// FormSubContractingManager: the fields and routines its pieces use and no piece declares, written from their callers.
using System;
using System.Collections.Generic;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Subcontracting;
using ElnoRa;
using Jalvavel.Forms.Data;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager
    {
        // The company whose subcontracting is shown: Open takes it from the key; the part lists, the filter lists and
        // the subcontractor picker are read for it.
        private int _cpyId;

        // The names of the selected filter rows, appended to the status text.
        private List<string> selectedFilterNames;

        // The main shipping screen opened from the shipping button, watched until it is disposed.
        private ManagedForm shippingForm;

        // The company's subcontractors with their toolings, read once on the first assignment.
        private Supplier_Table subcontractorTable;

        // Set before a cancel when the processing tables held pending changes, so Cancel discards them afterwards.
        private bool hadPendingChanges;

        // Whether the late loading brought back carriage data for the shown parts.
        private bool hasCarriageData;

        // Whether the Note grouping is offered; no piece sets it.
        private bool _isForByCai;

        // The refresh button: reloads the grid of the selected level.
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadGridData();
        }

        // The fabjob state selector (drawing statuses on): the choice is kept and the filter list reloaded with it.
        private void fabjobStateFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            SaveMefStateFilter();
            LoadSubContDataGrid();
        }

        // The MEF archive state selector (drawing statuses off): the choice is kept and the filter list reloaded with it.
        private void mefStateFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            SaveMefStateFilter();
            LoadSubContDataGrid();
        }

        // The filter is read-only once the screen locked it on the row it was opened for (the selector made read-only).
        private bool IsFilterReadOnly()
        {
            return Form.subcontractingFilterSelector.ReadOnly;
        }

        private void InitEvents()
        {
            throw new NotImplementedException("InitEvents: no piece shows which events the constructor wires besides HandleEvents");
        }

        private void RefreshGroupTab()
        {
            throw new NotImplementedException("RefreshGroupTab: no piece shows the group tab");
        }

        private void SetGroupTab()
        {
            throw new NotImplementedException("SetGroupTab: no piece shows the group tab");
        }

        private void SetGroupByPart()
        {
            throw new NotImplementedException("SetGroupByPart: no piece shows the group tab");
        }

        private void UpdateSubContractingRowsVisibility()
        {
            throw new NotImplementedException("UpdateSubContractingRowsVisibility: no piece shows how child rows are hidden");
        }

        private void RefreshRowAgregates(int filterId)
        {
            throw new NotImplementedException("RefreshRowAgregates: no piece shows the aggregates of a parent row");
        }

        private void RefreshChildIndicatorsOnSave(SubcontractingPart_SubItem item)
        {
            throw new NotImplementedException("RefreshChildIndicatorsOnSave: no piece shows the child indicators");
        }

        private void SaveSubcontractingGridInfos()
        {
            throw new NotImplementedException("SaveSubcontractingGridInfos: no piece shows where the grid layout is kept");
        }

        private void SaveFrozenGridCollection()
        {
            throw new NotImplementedException("SaveFrozenGridCollection: no piece shows where the frozen columns are kept");
        }

        private void CancelTablesProxy()
        {
            throw new NotImplementedException("CancelTablesProxy: no piece shows how the processing tables are put back");
        }
    }
}
