/*
 * Drives the subcontracting form and keeps processing records in step with supplier edits made on
 * subcontracting parts. The constructor sets up the grid, the export button, the drawing-status
 * filters, the initial subcontracting filter and the shipping features.
 * UpdateSuppIdWithSubcontracting walks the parts whose supplier changed. For each one it either
 * re-tags the part's processing record in place or moves the part onto another processing record
 * with the same workstation and production entity, creating that record when none exists. After a
 * move, UpdateFabByNomenclature copies the old record's fabrication detail, production entity and
 * source links onto the target, and processing records left with no tooling link are removed from
 * the shared in-memory tables.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Subcontracting;
using NormeLin.Base.Param;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Analysis.FabjobFilter;
using NormeLin.Plm.Analysis.ProjectFilter;
using NormeLin.Plm.Analysis.SubcontractingFilter;
using NormeLin.Plm.Production;
using NormeLin.Plm.Subcontracting;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Subcontracting.Search;
using Jalvavel.Logic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NormeLin;
using VelviLor;
using Licensing = VelviLor;
using Directory = System.IO.Directory;
using ValvoNia.Services;
using ZalneBex;

namespace Jalvavel.Forms.Plm.Subcontracting
{
    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {
        //*****************************************************************************
        private SubcontractingFilter SubcontractingFilter
        {
            get
            {
                return (SubcontractingFilter)Form.subcontractingFilterSelector.Value;
            }
            set
            {
                // The selector is written only when this inequality check passes, so setting the
                // current value again leaves the control untouched.
                if (Form.subcontractingFilterSelector.Value != value)
                    Form.subcontractingFilterSelector.Value = value;
            }
        }


        /// ****************************************************************************
        private SubcontractingGrouping SubcontractingGrouping
        {
            get
            {
                return (SubcontractingGrouping)Form.subcontractingGroupingSelector.Value;
            }
            set
            {
                if (Form.subcontractingGroupingSelector.Value != value)
                    Form.subcontractingGroupingSelector.Value = value;
            }
        }
        //*****************************************************************************
        private int mRowFilterId = -1;
        //*****************************************************************************
        private List<string> mSelectedOrders;
        //*****************************************************************************
        private bool mSubContratingSelected;
        //*****************************************************************************
        private UnitConverter mConverter;
        //*****************************************************************************
        private ProjectFilter_Table mProjectFilter;
        //*****************************************************************************
        private FabjobFilter_Table mFabjobFilter;
        //*****************************************************************************
        private DrawingStatusCollection mDrawingStatusCollection;
        //*****************************************************************************
        private SubcontractingFilter_Table mSubcontractingFilter;
        //*****************************************************************************
        private Processing_Table mProcessingTable;
        //*****************************************************************************
        private Supplier_Table mDefaultSupplierTable;
        //*****************************************************************************
        private Processing_Fabdet_Table mProcessingFabdetTable;
        //*****************************************************************************
        private Processing_Tooling_Table mProcessingToolingTable;
        //*****************************************************************************
        private Processing_Src_Table mProcessingSrcTable;
        //*****************************************************************************
        private Processing_Prod_Entity_Table mProcessingProdEntityTable;
        //*****************************************************************************
        private SubcontractingPart_Table mSubcontractingPartTable;
        //*****************************************************************************
        private int mRowId = -1;
        //*****************************************************************************
        private Element mSelectedElement = Element.Null;
        //*****************************************************************************
        private Element mEtaSelectedElement = Element.Null;
        //*****************************************************************************
        private bool mHaveShippinModule = ModuleManager.Manager.HaveModule(Features.ShippingManagement);
        //*****************************************************************************
        private bool mHaveShippinAutorisation = Licensing.Manager.HaveAutorisation(Features.ShippingManagement);
        //*****************************************************************************
        private bool isFirstEnterExecuted;
        //*****************************************************************************
        private FormSubContractingSearchManager? mFormSearchManager = null;
        //*****************************************************************************
        private ManagedForm mFormMessage = null;
        //*****************************************************************************

        private Thread mSearchThread;
        //*****************************************************************************
        private bool isFromRefreshOrDrawingStatusChanged;
        //*****************************************************************************
        private LateLoadingManager mLateLoadingManager = null;
        //*****************************************************************************
        private bool mFirstLoading = true;

        public FormSubContractingManager(SubcontractingFilter? subcontractingFilter = default, int rowFilterId = -1) : base()
        {
            // Deleting is turned off, and export is enabled only if the configured export folder
            // exists when the form opens.
            DisableBtnDelete = true;
            Form.tsFilter.Visible = false;
            Form.btnExport.Enabled = Directory.Exists(Param.SubContractingFolderExport);
            Form.dgvSubcontracting.ShowToolBar = true;
            Form.dgvSubcontracting.SP_ContextMenuBar = Form.cmbSubContracting;
            Form.dgvSubcontracting.SP_ContextMenuName = nameof(FormSubContracting.cmbSubContracting);

            mConverter = new UnitConverter()
            {
                SP_Unite = Param.Unite,
                SP_Nb_Decimale = 2,
                SP_Type = MeasurementType.Length
            };

            Form.pnlMain.Dock = DockStyle.Fill;

            InitEvents();

            // With drawing status enabled, status names are loaded and translated and the fabjob
            // state filter is used; otherwise the fabjob filter is hidden and the mef state filter
            // stays.
            if (Param.DrawingStatus)
            {
                mDrawingStatusCollection = Param_Factory.GetDrawingStatusCollection();
                SP_Traduction.TradProjectStatusTypeCollection(mDrawingStatusCollection, false);

                Form.mefStateFilterSelector.Visible = false;
            }
            else
            {
                Form.fabjobStateFilterSelector.Visible = false;
            }

            // Without an explicit filter, the last choice saved for this user under the form name
            // plus the selector name is reused, falling back to Subcontractor when nothing was
            // saved.
            if (subcontractingFilter is null)
                subcontractingFilter = Form.subcontractingFilterSelector.GetLastSelectionUser(Form.Name + nameof(Form.subcontractingFilterSelector)) ?? SubcontractingFilter.Subcontractor;

            // The grouping selector is disabled before the filter is applied, and
            // OnSubcontractingFilterChanged is then called directly, so the filter's dependent
            // setup runs once here whatever the selector does on assignment.
            Form.subcontractingGroupingSelector.Enabled = false;
            SubcontractingFilter = subcontractingFilter.Value;
            OnSubcontractingFilterChanged(SubcontractingFilter);

            Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
            Form.tsFilter.SelectedTab = Form.tiFilter;

            mRowFilterId = rowFilterId;

            // The shipping button needs both the module and the authorisation. The late-loading
            // manager needs only the module. Without the module, the Shipping grouping choice is
            // hidden.
            if (mHaveShippinModule)
            {
                if (mHaveShippinAutorisation == true)
                    Form.btnShipping.Visible = true;

                mLateLoadingManager = new LateLoadingManager(Form, true);
            }
            else
            {
               Form.subcontractingGroupingSelector.HideButton(SubcontractingGrouping.Shipping);
            }
        }

        /// <summary>
        /// Runs the main constructor with its defaults (saved or Subcontractor filter, row filter
        /// -1), then records the flag.
        /// </summary>
        public FormSubContractingManager(bool subContracting) : this()
        {
            mSubContratingSelected = subContracting;
        }

        //*****************************************************************************
        private void OngetPcsSubContraRows(SubcontractingPart_SubItem rowsub)
        {

            // Stamps DATM on the processing record that owns the given part, if that record is in
            // the loaded table; a missing record is ignored.
            int PCS_ID = ((SubcontractingPart_Row)rowsub).PCS_ID.ToInt32();
            var pcsrow = mProcessingTable.FindPrimaryKey(new object[] { PCS_ID });

            if (pcsrow is not null)
            {
                pcsrow.DATM = DateTime.Now;
            }

        }

        /// <summary>
        /// On fait un update des sous traitants dans processing
        /// </summary>
        private void UpdateSuppIdWithSubcontracting()
        {
            // The loop below reuses these variables and pcsRow, so each pass resets pcsRow before
            // looking up a target.
            int wsId = 0;
            int pdeId = 0;

            Processing_Row pcsRow = null;

            // Only parts whose current SUP_ID differs from OriginalSupId are handled. tabPcsId
            // lists the processing ids already re-tagged in place, so later parts of the same
            // processing are skipped.
            List<SubcontractingPart_SubItem> modifiedRows = mSubcontractingPartTable.GetModifiedsRows();
            List<int> tabPcsId = new List<int>();
            if (modifiedRows != null && modifiedRows.Count > 0)
            {
                // Cleared only when there are modified parts; with none, this method changes
                // nothing.
                SpDatabase.dbcExecBeforeFirstTable.Clear();
                foreach (SubcontractingPart_SubItem rowsub in modifiedRows)
                {
                    int originalSup = rowsub.OriginalSupId;
                    int SupId = ((SubcontractingPart_Row)rowsub).SUP_ID.ToInt32();
                    int PCS_ID = ((SubcontractingPart_Row)rowsub).PCS_ID.ToInt32();

                    if (originalSup != SupId)
                    {
                        // This skip only happens after an in-place re-tag, because only those
                        // branches add to tabPcsId. Parts moved to another record leave their
                        // processing id open for the next part.
                        if (tabPcsId.IndexOf(PCS_ID) < 0)
                        {

                            bool isChange = false;

                            pcsRow = null;
                            wsId = ((SubcontractingPart_Row)rowsub).WS_ID.ToInt32();
                            pdeId = ((SubcontractingPart_Row)rowsub).PDE_ID.ToInt32();
                            int tooling = ((SubcontractingPart_Row)rowsub).TOL_ID.ToInt32();
                            int mefid = ((SubcontractingPart_Row)rowsub).MEF_ID.ToInt32();

                            // Supplier removed, for example from 5 to 0. The part moves to another
                            // record of the same workstation and production entity that has no
                            // supplier. If there is none and no part of this processing has MEF_ID
                            // 0, the record itself loses its supplier. Otherwise a new unsupplied
                            // record is created for the part's quantity and MEF_ID.
                            if (originalSup > 0 && SupId <= 0)
                            {
                                isChange = true;
                                // The query excludes the part's own processing, so a match is
                                // always a different record, and only the first match is used.
                                pcsRow = mProcessingTable.SelectDataRows($"WS_ID={wsId} AND PDE_ID={pdeId} AND SUP_ID IS NULL AND PCS_ID<>{PCS_ID}").FirstOrDefault().ToSpRow<Processing_Row>();
                                if (pcsRow is null)
                                {
                                    if (mSubcontractingPartTable.GetTable().Select("PCS_ID=" + PCS_ID.ToString() + " AND MEF_ID=0").Length == 0)
                                    {
                                        isChange = false;
                                        // In-place case: isChange stays false, so no links are
                                        // copied and no records are removed, and the processing id
                                        // is closed for later parts.
                                        pcsRow = mProcessingTable.FindPrimaryKey(new object[] { PCS_ID });
                                        if (pcsRow is not null)
                                        {
                                            pcsRow.SUP_ID = DBNull.Value;
                                        }
                                        tabPcsId.Add(PCS_ID);
                                    }
                                    else
                                    {
                                        // The new record copies workstation, production entity,
                                        // quantity and MEF_ID from the part. It becomes the target
                                        // that links are copied to below.
                                        pcsRow = new Processing_Row(mProcessingTable.GetTable());
                                        pcsRow.WS_ID = wsId;
                                        pcsRow.PDE_ID = pdeId;
                                        pcsRow.PCS_QTY = ((SubcontractingPart_Row)rowsub).PCS_QTY.ToInt32();
                                        pcsRow.MEF_ID = ((SubcontractingPart_Row)rowsub).MEF_ID.ToInt32();
                                        pcsRow.SUP_ID = DBNull.Value;
                                        mProcessingTable.NewRow(pcsRow);
                                    }
                                }
                            }
                            else
                            {
                                // New supplier set, for example from 0 or 5 to 7. An existing
                                // record with the same workstation, production entity and supplier
                                // 7 is reused. Failing that, the record is re-tagged in place if
                                // every part already carries 7, or else a new record with supplier
                                // 7 is created. A change between two non-positive ids falls
                                // through both branches and changes nothing.
                                if (SupId > 0)
                                {
                                    isChange = true;
                                    pcsRow = mProcessingTable
                                        .SelectDataRows(string.Format("WS_ID={0} AND PDE_ID={1} AND SUP_ID={2}", wsId, pdeId, SupId)).FirstOrDefault().ToSpRow<Processing_Row>();

                                    if (pcsRow is null)
                                    {
                                        // When every part of this processing now carries the new
                                        // SupId, the record is given the new supplier in place
                                        // rather than being split.
                                        if (mSubcontractingPartTable.GetTable().Select("PCS_ID=" + PCS_ID.ToString() + " AND (SUP_ID IS NULL OR SUP_ID<>" + SupId.ToString() + ")").Length == 0)
                                        {
                                            isChange = false;
                                            pcsRow = mProcessingTable.FindPrimaryKey(new object[] { PCS_ID });

                                            if (pcsRow is not null)
                                            {
                                                pcsRow.SUP_ID = SupId;
                                            }
                                            tabPcsId.Add(PCS_ID);
                                        }
                                        else
                                        {
                                            // Same construction as the unsupplied case, with the
                                            // new supplier set.
                                            pcsRow = new Processing_Row(mProcessingTable.GetTable());
                                            pcsRow.WS_ID = wsId;
                                            pcsRow.SUP_ID = SupId;
                                            pcsRow.PDE_ID = pdeId;
                                            pcsRow.PCS_QTY = ((SubcontractingPart_Row)rowsub).PCS_QTY.ToInt32();
                                            pcsRow.MEF_ID = ((SubcontractingPart_Row)rowsub).MEF_ID.ToInt32();
                                            mProcessingTable.NewRow(pcsRow);
                                        }
                                    }

                                }

                            }



                            // Runs only when the part was moved to another processing record,
                            // reused or new.
                            if (isChange)
                            {
                                UpdateToolingLinks(PCS_ID, tooling, pcsRow);
                                // Lists the processing records that have no tooling link after
                                // UpdateToolingLinks. For example, records 10, 11 and 12 with
                                // tooling on 10 and 12 give 11.
                                var dataPcsId = mProcessingTable.Select(item => item.PCS_ID.ToInt32()).ToList();
                                var pcsTool = mProcessingToolingTable
                                        .Select(pt => pt.PCS_ID.ToInt32()).Distinct().ToList();
                                var difPcsId = dataPcsId.Except(pcsTool).ToList();

                                var modifyNomenclature = default(bool);
                                // When the part's own old record is among those without tooling,
                                // its child links are removed as they are copied, just before the
                                // record itself is dropped.
                                modifyNomenclature = difPcsId != null
                                    && difPcsId.Count > 0 && difPcsId.Contains(PCS_ID);

                                UpdateFabByNomenclature(PCS_ID, tooling, pcsRow, modifyNomenclature);
                                if (difPcsId.Count > 0)
                                {
                                    // Every record without tooling is removed, not only the part's
                                    // old record, so unrelated orphaned records in the table go
                                    // too.
                                    foreach (var pcsid in difPcsId)
                                    {
                                        mProcessingTable.Remove(mProcessingTable.FindPrimaryKey(new object[] { pcsid }));
                                    }
                                }
                            }

                        }
                    }//if( originalSup != SupId)

                }
            }
        }


        /// <summary>
        /// Copies every child link of processing pcsId onto pcsRow's PCS_ID, skipping copies whose
        /// key already exists on the target; with isRemove, each original link is also removed.
        /// pcsRow must already carry its PCS_ID, since it goes into both the filters and the new
        /// rows.
        /// </summary>
        void UpdateFabByNomenclature(int pcsId, int tooling, Processing_Row pcsRow, bool isRemove = default)
        {
            DataRow[] filfab = mProcessingFabdetTable.SelectDataRows(string.Format("PCS_ID={0}", pcsId));
            if (filfab.Length > 0)
            {
                foreach (DataRow item in filfab)
                {
                    Processing_Fabdet_Row row = item.ToSpRow<Processing_Fabdet_Row>();
                    // A fabrication detail is treated as a duplicate when the target already has
                    // the same LMF_ID and PCF_ORD, so repeated calls add nothing twice.
                    if (mProcessingFabdetTable.SelectDataRows(string.Format("PCS_ID={0} AND LMF_ID={1} AND PCF_ORD={2}", pcsRow.PCS_ID, row.LMF_ID, row.PCF_ORD)).Length == 0)
                    {
                        Processing_Fabdet_Row newrow = new Processing_Fabdet_Row(mProcessingFabdetTable.GetTable())
                        {
                            PCS_ID = pcsRow.PCS_ID,
                            LMF_ID = row.LMF_ID,
                            PCF_ORD = row.PCF_ORD,
                            PCF_QTY = row.PCF_QTY
                        };

                        mProcessingFabdetTable.NewRow(newrow);
                    }
                    // The original is removed whether or not a copy was added, so with isRemove a
                    // link the target already had is simply dropped from the source.
                    if (isRemove)
                    {
                        mProcessingFabdetTable.Remove(row);
                    }
                }

            }

            filfab = mProcessingProdEntityTable.SelectDataRows(string.Format("PCS_ID={0}", pcsId));
            if (filfab.Length > 0)
            {
                foreach (DataRow item in filfab)
                {
                    Processing_Prod_Entity_Row row = item.ToSpRow<Processing_Prod_Entity_Row>();
                    // Production entity links count as duplicates by PDE_ID alone; the quantity is
                    // copied as is, not added to an existing one.
                    if (mProcessingProdEntityTable.SelectDataRows(string.Format("PCS_ID={0} AND PDE_ID={1}", pcsRow.PCS_ID, row.PDE_ID)).Length == 0)
                    {
                        Processing_Prod_Entity_Row newrow = new Processing_Prod_Entity_Row(mProcessingProdEntityTable.GetTable())
                        {
                            PCS_ID = pcsRow.PCS_ID,
                            PDE_ID = row.PDE_ID,
                            PPE_QTY = row.PPE_QTY
                        };

                        mProcessingProdEntityTable.NewRow(newrow);
                    }
                    if (isRemove)
                    {
                        mProcessingProdEntityTable.Remove(row);
                    }
                }

            }

            // Source links are matched on either side, since pcsId may be the source or the
            // processing end of a link.
            filfab = mProcessingSrcTable.SelectDataRows(string.Format("PCS_ID_SRC={0} OR PCS_ID={0}", pcsId));

            if (filfab.Length > 0)
            {
                foreach (DataRow item in filfab)
                {
                    Processing_Src_Row row = item.ToSpRow<Processing_Src_Row>();
                    string name1;
                    string name2;
                    // name1 is the column holding pcsId and name2 the other end. For example, a
                    // link 10→20 read for pcsId 10 with target 30 becomes 30→20, and read for
                    // pcsId 20 it becomes 10→30.
                    if (row.PCS_ID_SRC.ToInt32() == pcsId)
                    {
                        name1 = nameof(Processing_Src_Row.PCS_ID_SRC);
                        name2 = nameof(Processing_Src_Row.PCS_ID);
                    }
                    else
                    {
                        name1 = nameof(Processing_Src_Row.PCS_ID);
                        name2 = nameof(Processing_Src_Row.PCS_ID_SRC);
                    }

                    // Skips the copy when the target already has a link to the same other end on
                    // the same side, then writes the target id into the pcsId column and keeps the
                    // other end and PSS_QTY.
                    if (mProcessingSrcTable.SelectDataRows(name1 + "=" + pcsRow.PCS_ID + " AND " + name2 + "=" + row[name2]).Length == 0)
                    {
                        Processing_Src_Row newrow = new Processing_Src_Row(mProcessingSrcTable.GetTable());
                        newrow[name1] = pcsRow.PCS_ID;
                        newrow[name2] = row[name2];
                        newrow.PSS_QTY = row.PSS_QTY;
                        mProcessingSrcTable.NewRow(newrow);
                    }
                    // As with the other tables, the original link is removed only when the caller
                    // asks for removal.
                    if (isRemove)
                    {
                        mProcessingSrcTable.Remove(row);
                    }
                }
            }
        }

    }
}
