/*
 * Reverses shipment detail rows out of the working view tables and weights, and also binds the
 * carriage, shipment and detail binding sources, runs packaging search work on a worker thread,
 * and acquires shipping locks. GetShipmentDet sends each detail row to one branch by row kind;
 * that branch picks a view table and a filter string, finds the matching view row, lowers its
 * shipped quantity and pushes a negative quantity into GetProcessComponents. Shipment and carriage
 * weights drop by the row's gross and net weight. ThreadPackagingRunProcess calls the
 * level-selection steps on the form in a fixed order, waiting up to ten seconds on a handle
 * between steps.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.ShipmentComponentView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Ship.Search;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using NormeLin.Base;
using NormeLin.Base.Lock;
using VelviLor;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Methods

        /// <summary>
        /// An empty array changes nothing, and snl stays as it was. For package rows, the package
        /// view quantity goes up instead of a view row's shipped quantity going down.
        /// </summary>
        private void GetShipmentDet(Shipment_Row shipment, ShipmentDet_Row[] shipDetRows)
        {
            if(shipDetRows.Length > 0)
            {
                ShipmentDet_Row[]        processRows = shipDetRows;
                ShipmentComponentView_Table   componentTable = null;

                for(int i = 0; i < processRows.Length; i++)
                {
                    ShipmentDet_Row row = processRows[i];
                    ShipmentComponentView_Row updateRow = null;
                    // componentTable is reset for each row, so a branch that never assigns it
                    // passes null to GetProcessComponents.
                    componentTable = null;

                    #region Assembly Process

                    // The kind checks run in order, so a row that passes several predicates is
                    // handled only by the first one that matches.
                    if(row.IsAssembly())
                    {
                        // DWG_ID and ASS_ID are converted plainly, while FAS_ID and JOB_ID are
                        // converted with -1 as the argument, the same way they are passed to
                        // GetProcessComponents below.
                        string filter = string.Format(Strings.FormManagerShippingValidateQtyPackage.DWG_IDASS_IDFAS_IDJOB_ID, row.DWG_ID.ToInt32(), row.ASS_ID.ToInt32(), row.FAS_ID.ToInt32(-1), row.JOB_ID.ToInt32(-1));
                        // shipmentAssemblyViewTable takes precedence. smv is searched only when shipmentAssemblyViewTable is null, and then
                        // the process components come from smx instead of smw.
                        if(shipmentAssemblyViewTable != null)
                        {
                            updateRow     = shipmentAssemblyViewTable.FindRow(filter);
                            componentTable = smw;
                        }
                        else if(smv != null)
                        {
                            updateRow     = this.smv.FindRow(filter);
                            componentTable = smx;
                        }
                    }

                    #endregion

                    #region Part Process

                    else if(row.IsPartForSite())
                    {
                        string filterPart = string.Format(Strings.FormManagerShippingValidateQtyPackage.DWG_IDASS_IDPCE_IDLMF_IDWS_ID, row.DWG_ID.ToInt32(), row.ASS_ID.ToInt32(), row.PCE_ID.ToInt32(), row.LMF_ID.ToInt32(), row.WS_ID.ToInt32());

                        // This branch looks only in smy and leaves componentTable null.
                        updateRow = smy.FindRow(filterPart);
                    }

                    #endregion

                    #region Part Complemento

                    else if(row.IsPart())
                    {
                        #region Caso possua pchID agrupa Ass + pch, caso não agrupa Ass + jobID + fasID

                        ShipmentComponentView_Table tablePartCmpl = null;
                        string            filterPartCmpl = null;
                        // Under the Mef filter with smx loaded, a shipment with a SUP_ID is
                        // matched by PCS_ID alone. Otherwise the row is matched by drawing,
                        // assembly, piece and LMF_ID.
                        if(selectedFilter == MainShippingFilter.MefFilter && smx != null)
                        {
                            if(shipment != null && shipment.SUP_ID != System.DBNull.Value)
                            {
                                filterPartCmpl = string.Format(Strings.FormManagerShippingValidateQtyPackage.PCS_ID, row.PCS_ID);
                            }
                            else
                            {
                                filterPartCmpl = string.Format(Strings.FormManagerShippingValidateQtyPackage.DWG_IDASS_IDPCE_IDLMF_IDMEF_ID, row.DWG_ID.ToInt32(), row.ASS_ID.ToInt32(), row.PCE_ID.ToInt32(), row.LMF_ID.ToInt32());
                            }
                            tablePartCmpl = smx;
                            componentTable = smv;
                        }
                        else
                        {
                            // Outside the Mef case, a row with a PCS_ID is looked up in smx, with
                            // smv for components; rows without one use smw and
                            // shipmentAssemblyViewTable. Both use the same drawing, assembly,
                            // piece, FAS_ID and JOB_ID filter.
                            if(row.PCS_ID != System.DBNull.Value)
                            {
                                tablePartCmpl = smx;
                                componentTable = smv;
                            }
                            else
                            {
                                tablePartCmpl = smw;
                                componentTable = shipmentAssemblyViewTable;
                            }

                            filterPartCmpl = string.Format(Strings.FormManagerShippingValidateQtyPackage.DWG_IDASS_IDPCE_IDFAS_IDJOB_ID, row.DWG_ID.ToInt32(), row.ASS_ID.ToInt32(), row.PCE_ID.ToInt32(), row.FAS_ID.ToInt32(-1), row.JOB_ID.ToInt32(-1));
                        }

                        // tablePartCmpl stays null when the Mef filter is chosen but smx is not
                        // loaded, so no view row is updated for this detail.
                        if(tablePartCmpl != null)
                        {
                            if(!string.IsNullOrWhiteSpace(filterPartCmpl))
                            {
                                updateRow = tablePartCmpl.FindRow(filterPartCmpl);
                            }
                        }

                        #endregion
                    }

                    #endregion

                        #region Part Processing

                    else if(row.IsPartProcessing())
                    {
                        ShipmentComponentView_Table tablePartCmpl = null;
                        string            filterPartCmpl = null;
                        // Processing rows are matched only under the Mef or Subcontractor filter
                        // and only when smx exists. For any other filter, updateRow stays null.
                        if(selectedFilter == MainShippingFilter.MefFilter || selectedFilter == MainShippingFilter.Subcontractor)
                        {
                            if(smx != null)
                            {
                                tablePartCmpl  = this.smx;
                                filterPartCmpl = string.Format(Strings.FormManagerShippingValidateQtyPackage.PCS_IDLMF_ID, row.PCS_ID.ToInt32(), row.LMF_ID.ToInt32());
                                componentTable = smv;
                            }
                        }
                        if(tablePartCmpl != null)
                        {
                            if(!string.IsNullOrWhiteSpace(filterPartCmpl))
                            {
                                updateRow = tablePartCmpl.FindRow(filterPartCmpl);
                            }
                        }
                    }

                    #endregion

                    #region Bar Process

                    else if(row.IsBarProcessing())
                    {
                        ShipmentComponentView_Table tablePartCmpl = null;
                        string            filterPartCmpl = null;
                        // Bar rows follow the same filter rule as part processing, but they are
                        // looked up in sna by PCS_ID and BAR_ID, with smv supplying components.
                        if(selectedFilter == MainShippingFilter.MefFilter || selectedFilter == MainShippingFilter.Subcontractor)
                        {
                            if(sna != null)
                            {
                                tablePartCmpl  = sna;
                                filterPartCmpl = string.Format(Strings.FormManagerShippingValidateQtyPackage.PCS_IDBAR_ID, row.PCS_ID.ToInt32(), row.BAR_ID.ToInt32());
                                componentTable = this.smv;
                            }
                        }
                        if(tablePartCmpl != null)
                        {
                            if(!string.IsNullOrWhiteSpace(filterPartCmpl))
                            {
                                updateRow = tablePartCmpl.FindRow(filterPartCmpl);
                            }
                        }
                    }

                    #endregion

                    #region Package

                    else if(row.IsPackage())
                    {
                        PackageView_Row packageView = packageViewTable.FindPrimaryKey(row.PKG_ID.ToInt32());

                        if(packageView != null)
                        {
                            // The detail quantity is added back to the package view. For example,
                            // a view QTY of 2 and a detail SHP_DET_QTY of 3 give 5.
                            packageView.QTY = packageView.QTY.ToInt32() + row.SHP_DET_QTY.ToInt32();
                            if(currentShipment != null)
                            {
                                // When this package reports invalid, every package detail row of
                                // the current shipment is scanned, except rows for this same
                                // package. SHP_CHK is reset to 0 only if none of them reports
                                // invalid either.
                                if(packageView.IsInvalid())
                                {
                                    bool anyRowWithChk = false;
                                    foreach(ShipmentDet_Row item in shipmentDetTable)
                                    {
                                        if(item.IsPackage())
                                        {
                                            if(item.SHP_ID.ToInt32() == currentShipment.SHP_ID.ToInt32() && item.PKG_ID.ToInt32() != packageView.PKG_ID.ToInt32())
                                            {
                                                if(item.IsInvalid())
                                                {
                                                    anyRowWithChk = true;
                                                }
                                            }

                                        }
                                    }
                                    if(!anyRowWithChk)
                                    {
                                        this.currentShipment.SHP_CHK = 0;
                                    }
                                }

                            }
                        }
                    }

                    #endregion

                    if(updateRow != null)
                    {
                        // The view row's shipped quantity drops by the detail quantity: 10 shipped
                        // minus a detail of 4 leaves 6. The components get the same amount
                        // negated, -4, keyed by the detail row's own ids whichever branch found
                        // the view row.
                        updateRow.SHP_DET_QTY = updateRow.SHP_DET_QTY.ToInt32() - row.SHP_DET_QTY.ToInt32();
                        this.GetProcessComponents(componentTable, row.DWG_ID.ToInt32(), row.ASS_ID.ToInt32(),
                                                  row.FAS_ID.ToInt32(-1), row.JOB_ID.ToInt32(-1),
                                                  row.SHP_DET_QTY.ToInt32() * -1);
                    }


                    // Weights are reversed only when a shipment is passed in. For 3 units with PDS
                    // 12.5, both the shipment and the carriage lose 37.5 gross, and the net weight
                    // is reduced the same way using PDS_NET.
                    if(shipment != null)
                    {
                        shipment.UpdateWeight(-(row.SHP_DET_QTY.ToInt32() * row.PDS.ToDouble()), -(row.SHP_DET_QTY.ToInt32() * row.PDS_NET.ToDouble()));
                        UpdateCarriageWeight(-(row.SHP_DET_QTY.ToInt32() * row.PDS.ToDouble()), -(row.SHP_DET_QTY.ToInt32() * row.PDS_NET.ToDouble()));
                    }

                }

                // snl is set once after all rows are processed, and only when there was at least
                // one row.
                snl = true;

            }
        }

        private void GetCarriage()
        {
            // With no current item the previous currentCarriage is kept. A current item of another
            // type sets it to null through the as cast.
            if(this.form.bsCarriageTable.Current != null) 
                currentCarriage = this.form.bsCarriageTable.Current as Carriage_Row;
        }
        private void GetShipment()
        {
            if(this.form.bsShipmentTable.Current != null) 
                currentShipment = this.form.bsShipmentTable.Current as Shipment_Row;
        }

        private void GetCarriageTable()
        {
            // Assigning a Type gives the binding source the Carriage_Table schema without data.
            // LoadListCarriageTable is then called to fill the list.
            this.form.bsCarriageTable.DataSource = typeof(Carriage_Table);
            this.LoadListCarriageTable();
        }

        private void GetShipmentTable()
        {
            this.form.bsShipmentTable.DataSource = typeof(Shipment_Table);
            this.LoadListShipmentTable();
        }

        private void GetShipmentDetTable()
        {
            // Only the schema is bound here. No load call follows, unlike the carriage and
            // shipment tables.
            this.form.bsShipmentDetTable.DataSource = typeof(ShipmentDet_Table);
        }

        private void ThreadPackaging(PackagingSearchResultArgs args)
        {
            var _ = new PackagingSearchClosure
                    {
                        manager = this,
                        args = args
                    };
            // Handle events are reset on every call, including calls that start no thread.
            this.ResetHandleEvents();
            // Only one packaging thread is started while mainLoaderThread is set; later calls in that time
            // create the worker object but never run it.
            if(this.mainLoaderThread == null)
            {
                // mainLoaderThread is not cleared in this method, so whether a later call can
                // start a new thread depends on where it is set back to null.
                mainLoaderThread = new Thread(() => _.ApplySearchResult())
                                {
                                    Priority     = ThreadPriority.Normal
                                };
                mainLoaderThread.Start();
            }
        }

        #region RunProcess

        private void ThreadPackagingRunProcess(PackagingSearchResultArgs args)
        {
            PackagingResultClosure _ = new PackagingResultClosure
                                               {
                                                   manager = this,
                                                   args    = args
                                               };

            // A SHP_ID of -1 or lower ends the run before any form step is invoked.
            if(args.SHP_ID <= -1)
            {
                return;
            }

            PackagingLevelClosure step = new PackagingLevelClosure
                                                      {
                                                          owner = _
                                                      };
            // configPanels starts false for each run, and RefreshAfterSearch runs only if a later
            // step has set it to true.
            step.configPanels = false;
            this.InvokeMethod(new MethodInvoker(_.ApplyProjectFilter));

            if(this.snu != null)
            {
                // WaitAny returns after 10000 ms even if the handle is never signalled, so each
                // step runs after at most a ten-second wait. A null handle skips the wait
                // entirely.
                WaitHandle.WaitAny(new WaitHandle[]{this.snu}, 10000);
            }
            this.InvokeMethod(new MethodInvoker(step.SelectCarriageLevel));

            if(this.snt != null)
            {
                WaitHandle.WaitAny(new WaitHandle[]{this.snt}, 10000);
            }
            this.InvokeMethod(new MethodInvoker(step.SelectShipmentLevel));

            if(this.snv != null)
            {
                WaitHandle.WaitAny(new WaitHandle[]{this.snv}, 10000);
            }

            // The composition row is loaded when a package id is given, or when both drawing and
            // assembly ids are given. For example, PKG_ID 0, DWG_ID 5 and ASS_ID 0 give false.
            step.loadCompo = args.PKG_ID > 0 || (args.DWG_ID > 0 && args.ASS_ID > 0);
            this.InvokeMethod(new MethodInvoker(step.SelectCompositionLevel));

            if(this.snw != null)
            {
                WaitHandle.WaitAny(new WaitHandle[]{this.snw}, 10000);
            }
            if(step.loadCompo)
            {
                this.InvokeMethod(new MethodInvoker(_.SelectCompositionRow));
            }
            if(step.configPanels)
            {
                this.InvokeMethod(new MethodInvoker(_.RefreshAfterSearch));
            }

            // Clearing these handles makes a later run skip those waits until the handles are set
            // again.
            this.snw = null;
            this.snu = null;
            this.snv = null;
        }

        #endregion

        #region LockPackaging

        #region LockingShipping

        /// <summary>
        /// The method returns soi's SetTypeLock result, or true when soi is null.
        /// </summary>
        private bool LockingShipping(LockType lockType = LockType.Create)
        {
            var result = false;
            if(this.soi != null)
            {
                result = !soi.SetTypeLock(lockType);
            }
            return !result;
        }

        /// <summary>
        /// Atribui o bloqueio referente ao tipo em questão. Caso já exista um outro bloqueio sobre este formulário do mesmo pai retorna false
        /// </summary>
        private bool SetLockShip(LockType lockType = LockType.Create)
        {
            var result = false;
            if(this.soi != null)
            {
                // soj is tried only when soi is null or its lock succeeded. The result is true
                // only if neither existing lock object refused the lock, and a refusal by soi
                // leaves soj untouched.
                result = !soi.SetTypeLock(lockType);
            }
            if(!result)
            {
                if(this.soj != null)
                {
                    result = !soj.SetTypeLock(lockType);
                }
            }
            return !result;
        }
        #endregion 
        #endregion

        #endregion 
    }
}
