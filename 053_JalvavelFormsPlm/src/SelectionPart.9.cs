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
            if (foo != null && e.MefId > 0)
            {
                foo(this, e);
            }
            else
            {
                e.NotifyActionEnded();
            }
        }

        public void SetFirstTab()
        {
            this.foy.SelectedTab = this.foz;
        }

        public void AddToSelection(ContractElementDefCollection bradavanElement)
        {
            if (bradavanElement != null && bradavanElement.Count > 0)
            {
                // Calls made while the worker is busy are dropped whole, including the element
                // bookkeeping below.
                if (this.fpi.IsBusy == false)
                {
                    fng = bradavanElement;
                    if (Param.bVideSelectionAction == false)
                    {
                        foreach (ContractElementDef element in bradavanElement)
                        {
                            // Duplicates are skipped, so each element is held once in fnh.
                            if (fnh.Any(x => x == element) == false)
                            {
                                fnh.Add(element);
                            }

                        }
                    }

                    // The selection is created and saved once, on first use, so its SLC_ID exists
                    // before parts are bound to it and the grid can attach to fna.
                    if (fmy == null)
                    {
                        fmy = Selection_Factory.GetById(-1);
                        fmz = new Selection_Row(fmy.GetTable());

                        fmy.NewRow(fmz);

                        fmy.FactorySave(true);

                        Select_Part_Factory.SetById(fna, (int)fmz.SLC_ID);

                        this.fpl.DataSource = fna;

                        this.fna.OnBeforeDeleteRow += new BeforeDeleteRow(select_Part_Table_OnBeforeDeleteRow);
                    }

                    // A background fill runs when the grid is empty, or when the first element's
                    // top level is Part while fnm is set, or Assembly while fnm is clear;
                    // otherwise elements are only recorded.
                    if (fna.Count == 0 || ((fng[0].SelectedTopLevel == Core.Base.Enums.TopLevel.Part && fnm) || (fnm == false && fng[0].SelectedTopLevel == Core.Base.Enums.TopLevel.Assembly)))
                    {
                        fpk.EnableWaitAnim = true;
                        // List-change events stay off while the worker fills fna.
                        this.fpl.RaiseListChangedEvents = false;
                        OnSelectStart();
                        this.fpi.RunWorkerAsync(fna);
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
