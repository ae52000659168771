using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Selection;
using NormeLin.Plm.Select_Part;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using DevComponents.DotNetBar;


namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart : SpUserControl
    {
        protected virtual void OnStartOptimizeCutting(MefActionEventArgs e)
        {
            // With no handler or a MefId of zero or less, the action is ended at once so the
            // caller is not left waiting.
            if (startOptimizeCutting != null && e.MefId > 0)
            {
                startOptimizeCutting(this, e);
            }
            else
            {
                e.NotifyActionEnded();
            }
        }

        public void SetFirstTab()
        {
            this.tabStrip.SelectedTab = this.tabParts;
        }

        public void AddToSelection(ContractElementDefCollection bradavanElement)
        {
            if (bradavanElement != null && bradavanElement.Count > 0)
            {
                // Calls made while the worker is busy are dropped whole, including the element
                // bookkeeping below.
                if (this.spBackgroundWorker.IsBusy == false)
                {
                    contractElements = bradavanElement;
                    if (Param.bVideSelectionAction == false)
                    {
                        foreach (ContractElementDef element in bradavanElement)
                        {
                            // Duplicates are skipped, so each element is held once in contractElementDefs.
                            if (contractElementDefs.Any(x => x == element) == false)
                            {
                                contractElementDefs.Add(element);
                            }

                        }
                    }

                    // The selection is created and saved once, on first use, so its SLC_ID exists
                    // before parts are bound to it and the grid can attach to lastTableResult.
                    if (selectionTable == null)
                    {
                        selectionTable = Selection_Factory.GetById(-1);
                        selectionRow = new Selection_Row(selectionTable.GetTable());

                        selectionTable.NewRow(selectionRow);

                        selectionTable.FactorySave(true);

                        Select_Part_Factory.SetById(lastTableResult, (int)selectionRow.SLC_ID);

                        this.bindingSource.DataSource = lastTableResult;

                        this.lastTableResult.OnBeforeDeleteRow += new BeforeDeleteRow(select_Part_Table_OnBeforeDeleteRow);
                    }

                    // A background fill runs when the grid is empty, or when the first element's
                    // top level is Part while isFiltering is set, or Assembly while isFiltering is clear;
                    // otherwise elements are only recorded.
                    if (lastTableResult.Count == 0 || ((contractElements[0].SelectedTopLevel == ValvoNia.Base.Enums.TopLevel.Part && isFiltering) || (isFiltering == false && contractElements[0].SelectedTopLevel == ValvoNia.Base.Enums.TopLevel.Assembly)))
                    {
                        gcPart.EnableWaitAnim = true;
                        // List-change events stay off while the worker fills lastTableResult.
                        this.bindingSource.RaiseListChangedEvents = false;
                        OnSelectStart();
                        this.spBackgroundWorker.RunWorkerAsync(lastTableResult);
                    }
                }
            }
        }

        public void UpdateSelection(List<UpdateData> bradavanUpdateData)
        {
            this.UpdateSelection(bradavanUpdateData.ToArray());
        }
    }

}
