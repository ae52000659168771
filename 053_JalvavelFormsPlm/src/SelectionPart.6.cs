using System;
using System.Collections.Generic;
using ValvoNia.UI;
using System.Data.Common;
using NormeLin.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using NormeLin.Base;
using System.Windows.Forms;
using Newtonsoft.Json;
using Jalvavel.Processes.Base;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart : SpUserControl
    {
        /// <summary>
        /// Runs once the selection is confirmed. Order is fixed: exports, then CAM end, then
        /// shop-drawing printing, then send to production, then selection reset through the
        /// ActionEnded callbacks.
        /// </summary>
        private void OnSelectionValidated(Jalvavel.Forms.Data.Plm.ExportSelectManager elink)
        {
            if (fpn.Checked)
            {
                // The export dialog only opens when there is more than one link row; with zero or
                // one row it is skipped.
                if (elink != null && elink.BradavanLinkRow.Count > 1)
                {
                    ((FormManager<Jalvavel.Forms.Data.Plm.ExportSelect>)elink).ShowDialog();
                    ((ObjectManager<Jalvavel.Forms.Data.Plm.ExportSelect>)elink).Dispose();
                    elink = null;
                }

                // When fnu is set, the drawing, nesting and job status updates are skipped here.
                if (!fnu) //2478 export interface
                {
                    Select_Part_Factory.UpdateDrawingToProduction((int)fmz.SLC_ID);

                    if (fnp > 0)
                    {
                        // -1 means no nesting id is known yet, so it is read from the first row
                        // returned for fnp; an empty result would throw here.
                        if (fnq == -1)
                            fnq = Convert.ToInt32(Nesting_Factory.GetByMefIdSansProvisoire(fnp)[0][global::aps.aicm(84838)]);

                        Nesting_Factory.UpdateNestingToProduction(fnq);
                        Fabjob_Factory.UpdateFabjobStatus(fnp);
                    }
                }
            }

            // CAM end is flagged only when fnp is positive and fpc or fpo is checked.
            this.OnEndBuildCam(fnp > 0 && (fpc.Checked || fpo.Checked));

            // Both branches call sendPrintShopDrawings; when PrintBeforeShopDrawing is set,
            // printBeforeShopDrawing runs later in OnEditionEnded instead of here.
            if (ValvoNia.Base.Param.PrintBeforeShopDrawing)
            {
                sendPrintShopDrawings();
            }
            else
            {
                printBeforeShopDrawing();
                sendPrintShopDrawings();
            }

        }


        private void printBeforeShopDrawing()
        {
            if (fox.Checked)
            {
                CompletionShopDrawingsStart();
            }
        }


        /// <summary>
        /// Either path ends in OnEditionEnded, so the chain continues whether fpd is checked or
        /// not.
        /// </summary>
        private void sendPrintShopDrawings()
        {
            if (fpd.Checked)
            {
                // A missing SLC_ID becomes -1 through ToInt32(-1).
                SelectionActionEventArgs eventArgs = new SelectionActionEventArgs(((Selection_Row)fmz).SLC_ID.ToInt32(-1));
                eventArgs.ActionEnded += new EventHandler(OnEditionEnded);
                OnStartEdition(eventArgs);
            }
            else
            {
                OnEditionEnded(this, new EventArgs());
            }
        }
        private void OnEditionEnded(object sender, EventArgs e)
        {

            if (ValvoNia.Base.Param.PrintBeforeShopDrawing)
            {
                printBeforeShopDrawing();
                ImpressionPlansProductions();
            }
            else
            {
                ImpressionPlansProductions();
            }

        }

        /// <summary>
        /// Sending requires fpo and a positive fnp; otherwise the end handler is called directly so
        /// the selection is still processed.
        /// </summary>
        private void ImpressionPlansProductions()
        {

            if (fpo.Checked && fnp > 0)
            {
                // The name passed is Param.MefNamePrefix followed by the selection id, e.g. prefix
                // "S" and id 12 give "S12".
                MefActionEventArgs eventArgs = new MefActionEventArgs(fnp, Param.MefNamePrefix + (((Selection_Row)fmz).SLC_ID).ToString());
                eventArgs.ActionEnded += OnSendToProductionEnded;
                OnStartSendToProduction(eventArgs);
            }
            else
            {
                OnSendToProductionEnded(this, new EventArgs());
            }
        }

        private void OnSendToProductionEnded(object sender, EventArgs e)
        {
            // When bVideSelectionAction is false, fnh is copied before ProcessSend and put back
            // afterwards, so the selection survives the send.
            if (Param.bVideSelectionAction)
            {
                ProcessSend();
            }
            else
            {
                ContractElementDefCollection elements = new ContractElementDefCollection();
                foreach (var item in fnh)
                {
                    elements.Add(item);
                }
                ProcessSend();
                // A new set replaces fnh before AddToSelection, so the copied elements are added
                // into an empty set.
                fnh = new HashSet<ContractElementDef>();
                AddToSelection(elements);
            }
        }




        private void ResetSelectionButtonAction()
        {
            SetButtonStatus(fpb, fmx == ProjectManagerMode.ProjectManager);
            SetButtonStatus(fpc, fmx == ProjectManagerMode.ProjectManager);
            SetButtonStatus(fpn, CheckProductionExportSpec());
            SetButtonStatus(fpo, ((fmx == ProjectManagerMode.ProjectManager) && ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager)) || fmx == ProjectManagerMode.ProductionManager);
        }

        private void SetButtonActionAvailable()
        {
            // fpn is disabled when fpo is checked, fnr is set, or non-exportable parts exist
            // without fnu; otherwise fnz decides.
            SetButtonAvailable(fpn, fpo.Checked || fnr || (!fnu && fnc.NbPartNonExportable_valide != 0) ? false : fnz);
            SetButtonAvailable(fpb, !(fpo.Checked || fnr || !fny || fnc.NbPartNestingImpossible_valide != 0 || fnc.NbPartNoCut_valide != 0));
            SetButtonAvailable(fpc, !(fpo.Checked || fnr || !fnw || fnc.NbPartNestingImpossible_valide != 0 || fnc.NbPartNoCut_valide != 0));

            SetButtonAvailable(fox, !fpo.Checked);
            SetButtonAvailable(fpd, !fpo.Checked);

            // fpo is exclusive: it is only available when no other action is checked and no part
            // is nesting-impossible or no-cut.
            var available = (!fpb.Checked && !fpn.Checked && !fox.Checked && !fpd.Checked && !fpc.Checked && fnx && fnc.NbPartNestingImpossible_valide == 0 && fnc.NbPartNoCut_valide == 0);
            SetButtonAvailable(fpo, available && !fnr);
        }

        /// <summary>
        /// Sets fnu and fnv as side effects; they are only ever set to true here, never reset.
        /// </summary>
        private bool CheckProductionExportSpec()
        {
            if (fmx == ProjectManagerMode.ProductionManager)
            {
                if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                {
                    if (NormeLin.Base.Link.Link_Factory.HaveProjectExportSpecCurrentCompany())
                    {
                        fnv = true;
                        return true;
                    }
                    return false;
                }
                return false;
            }
            else if (fmx == ProjectManagerMode.ProjectManager)
            {
                // Without the ProductionManager module, export is always allowed in ProjectManager
                // mode.
                if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                    return true;

                if (NormeLin.Base.Link.Link_Factory.HaveProjectExportInterfaceCurrentCompany())
                    fnu = true;

                if (NormeLin.Base.Link.Link_Factory.HaveProjectExportSpecCurrentCompany())
                    fnv = true;

                // An export interface with no export spec blocks the export.
                if (fnu && !fnv)
                    return false;
            }
            return true;

        }

        private void ResetEdition()
        {
            SetButtonActionAvailable();
            ((BaseItem)fpe).Enabled = fpb.Checked || fpn.Checked || fox.Checked || fpd.Checked || fpc.Checked || fpo.Checked;
        }

        private void ResetFilters()
        {
            ((System.Collections.CollectionBase)((BaseItem)fpf).SubItems).Clear();

            // The reader is always closed and disposed in finally, even if building an item
            // throws.
            DbDataReader reader = NormeLin.Plm.Select_Filter.Select_Filter_Factory.drFilterForCompanyCourante();

            try
            {
                while (reader.Read())
                {
                    ButtonItem item = new ButtonItem();

                    ((BaseItem)item).CanCustomize = false;

                    ((BaseItem)fpf).SubItems.AddRange(new BaseItem[] { item });
                    ((BaseItem)item).Text = reader[global::aps.aicm(84921)].ToString();
                    ((BaseItem)item).Tag = reader[global::aps.aicm(84914)].ToString();
                    ((BaseItem)item).Click += FilterItem_Click;

                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
        }

        private void SetTooltipFilter()
        {
            if (fpf.Checked)
            {
                if (fnd.Name != string.Empty)
                    ((BaseItem)fpf).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84865)) + global::aps.aicm(84882) + fnd.Name;
                else
                    ((BaseItem)fpf).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84865));
            }
            else
            {
                if (fnd.Name != string.Empty)
                    ((BaseItem)fpf).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84884)) + global::aps.aicm(84882) + fnd.Name;
                else
                    ((BaseItem)fpf).Tooltip = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(84884));
            }
        }
    }
}
