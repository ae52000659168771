/*
 * Ties one nested bar row (NestBar_Row) into the production planning model. It fills the bar's
 * production entity fields, builds its valid-way table with trim-cut steps, links processing steps
 * to the bar or to what the bar carries, and moves or splits bar quantities between cutting
 * workshops. Methods reach the bar through GetRowAttached or rowAttached, then read its nest items
 * (rows of NestItemTable with this BAR_ID). Each item resolves either to a part (NED_ID, or CPA_ID
 * in GetBarComp) or to a nested bar (BAR_IDS). All data lives in the shared processProductionData
 * tables and in inherited fields, so changes made here are visible to the other entities of the
 * same run. Workshop changes are copied onto the bar's OptimizeCutting line, and a PropertyChanged
 * handler on the bar row keeps the trim-cut way rows in step when NST_NCOL changes.
 */
using DevComponents.DotNetBar.Schedule;
using Jalvavel;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.LinearNesting.Result;

using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;

using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsTool;
using Jalvavel.Fnc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Production entity of type Bar. A bar's items point to parts or to other bars, so many
    /// methods walk this tree, and they go to different depths. GetBarComp recurses with no limit.
    /// GetListNestItemRow, DisableTooling, GetActuallyWsPart and GetPartWeight stop one nested
    /// level down.
    /// </summary>
    public class ProductionEntity_Bar : ProductionEntityBarBundle
    {

        #region Attribut


        /// <summary>
        /// Door id stock
        /// </summary>
        private int _doorWsIdStock = -1;

        /// <summary>
        /// Set by doorWsIdStock on its first read, before the lookup runs. The storage workshop is
        /// therefore computed at most once, and -1 stays cached when storage handling is off or no
        /// bar row is found.
        /// </summary>
        private bool _doorWsInitialize = false;


        #endregion


        #region Property

        /// <summary>
        /// Barre id
        /// </summary>
        public int BarId { get { return PDE_KEY_1.ToInt32(-1); } }

        /// <summary>
        /// Nesting Id
        /// </summary>
        public int NestId
        {
            // Returns -1 when rowAttached is still null and 0 when the bar has no NES_ID. It reads
            // the field directly and does not call GetRowAttached, so it gives -1 until the row
            // has been loaded once.
            get
            {
                var nestBarRow = rowAttached as NestBar_Row;
                if (rowAttached != null) return nestBarRow.NES_ID.ToInt32(0);
                else return -1;
            }
        }

        /// <summary>
        /// WorkShop Id of work done 
        /// </summary>
        public override int WsIdCut
        {
            // Rereads WS_ID from the bar on every call and caches it in the inherited wsIdCut
            // field. A bar with no WS_ID gives 0, which GetWayListMax treats as a bar without
            // cutting. ForceRebuildWays resets the field to -1.
            get
            {
                wsIdCut = ((NestBar_Row)GetRowAttached()).WS_ID.ToInt32(0);
                return wsIdCut;
            }
        }

        /// <summary>
        /// Doord WsId Storage
        /// </summary>
        private int doorWsIdStock
        {
            // Lazily looks up the storage workshop of the bar's stock entry. The lookup runs only
            // when GestStorage is on and the attached row is a NestBar_Row. Otherwise the cached
            // -1 is returned.
            get
            {
                if (!_doorWsInitialize)
                {
                    _doorWsInitialize = true;
                    if (processProductionData.GestStorage)
                    {
                        var nestBarRow = GetRowAttached() as NestBar_Row;
                        if (nestBarRow != null)
                        {
                            // GetWsStorage is called on the lookup result without a null check.
                            // The bar's NST_ID must therefore exist in NestDorrevikTable when storage
                            // handling is on.
                            var nestBarDorrevikRow = processProductionData.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID);
                            _doorWsIdStock = nestBarDorrevikRow.GetWsStorage(processProductionData.WsStorageTable);
                        }
                    }
                }
                return _doorWsIdStock;
            }
        }

        /// <summary>
        /// Nomber export
        /// </summary>
        public override int PDE_EXP
        {
            // The export number is kept on the bar row as BAR_EXP, not on the production entity
            // row. An unloaded bar or an empty BAR_EXP reads as 0.
            get
            {
                var nestBarRow = GetRowAttached() as NestBar_Row;
                if (nestBarRow != null) return nestBarRow.BAR_EXP.ToInt32(0);
                else return 0;
            }
            set
            {
                var nestBarRow = GetRowAttached() as NestBar_Row;
                if (nestBarRow != null)
                {
                    // The guard keeps the setter from writing to a bar row that has been deleted
                    // or detached from its table.
                    if (nestBarRow.State != DataRowState.Deleted && nestBarRow.State != DataRowState.Detached)
                    {
                        nestBarRow.BAR_EXP = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Setting the flag to 1 also sets it on each child of this bar that has a production
        /// entity: each part (NED_ID) and each nested bar (BAR_IDS). When a child bar is itself a
        /// ProductionEntity_Bar, its own setter repeats this, so the flag reaches every nesting
        /// level. Any other value is stored on this entity only.
        /// </summary>
        public override object PDE_BOO_NEED_CHECK
        {
            get
            {
                return base.PDE_BOO_NEED_CHECK;
            }

            set
            {
                if (PDE_BOO_NEED_CHECK != value)
                {
                    // The cast needs a boxed int. Any other boxed type throws InvalidCastException
                    // before anything is stored.
                    if ((int)value == 1)
                    {
                        var dataRowsNestItem = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", BarId));
                        if (dataRowsNestItem != null)
                        {
                            foreach (var dataRowNestItem in dataRowsNestItem)
                            {
                                NestItem_Row nestItemRow = dataRowNestItem.ToSpRow<NestItem_Row>();
                                if (nestItemRow != null)
                                {
                                    // An item that carries a part is treated as a part even if
                                    // BAR_IDS is also set. An item with neither key is skipped.
                                    if (nestItemRow.NED_ID != DBNull.Value)
                                    {
                                        var prodEntityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestItemRow.NED_ID.ToInt32(0));
                                        if (prodEntityRow != null)
                                        {
                                            prodEntityRow.ProductionEntity.PDE_BOO_NEED_CHECK = (object)1;
                                        }
                                    }
                                    else if (nestItemRow.BAR_IDS != DBNull.Value)
                                    {
                                        var prodEntityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestItemRow.BAR_IDS.ToInt32(0));
                                        if (prodEntityRow != null)
                                        {
                                            prodEntityRow.ProductionEntity.PDE_BOO_NEED_CHECK = (object)1;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                // The base value is stored after the children have been handled, whatever the
                // value.
                base.PDE_BOO_NEED_CHECK = value;
            }
        }


        #endregion Property


        #region Constructor
        /// <summary>
        /// Build an instance of type Production entity bar
        /// </summary>
        /// <param name="productionEntityRow"></param>
        /// <param name="processProductionData"></param>
        public ProductionEntity_Bar(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
            : base(productionEntityRow, processProductionData)
        {
            // The display type label is looked up in LocalDataCache.tradAffChargement, and each
            // constructor uses its own entry.
            displayType = LocalDataCache.tradAffChargement[437];
        }

        /// <summary>
        /// Build an instance of type Production entity bar
        /// </summary>
        /// <param name="productionEntityRow"></param>
        /// <param name="row"></param>
        /// <param name="processProductionData"></param>
        public ProductionEntity_Bar(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
            : base(productionEntityRow, row, processProductionData)
        {
            displayType = LocalDataCache.tradAffChargement[438];
            // GetRowAttached subscribes only when it loads the row itself. An entity built around
            // an existing row therefore gets its NST_NCOL handler here, and row must not be null.
            row.PropertyChanged += _NestBar_PropertyChanged;
        }

        #endregion Constructor





        /// <summary>
        /// Set the production entity production entity row fields with the values contained in the row attached
        /// </summary>
        protected override void SetDefaultValue()
        {

            // PDE_KEY_1 is set before UpdateNbPart because GetBarComp reads the bar id from it.
            // UpdateWeight then finds the stock through the attached bar's NST_ID. Quantity, key
            // and nesting id are copied as they are, DBNull included. A missing bar row throws
            // instead.
            if (this.rowAttached != null)
            {
                productionEntityRow.PDE_TYP = (int)ProductionEntityType.Bar;
                productionEntityRow.PDE_QTY = ((NestBar_Row)rowAttached).BAR_QTY;
                productionEntityRow.PDE_KEY_1 = ((NestBar_Row)rowAttached).BAR_ID;
                UpdateNbPart();
                UpdateWeight();
                productionEntityRow.NES_ID = ((NestBar_Row)rowAttached).NES_ID;

            }
            else throw new InvalidOperationException(LocalDataCache.tradAffChargement[411]);
        }




        /// <summary>
        /// Build table way valid
        /// </summary>
        protected override void BuildWayValidTable()
        {
            // Starts from the base table, then adjusts it for trim cutting. This happens only when
            // a trim-cut tooling is configured (TrimCutTooling above 0) and a bar row is attached.
            // A TrimCut bar gets an extra trim-cut step. A raw bar (state 0) cut from a TrimCut
            // source has the source's chaining cleared. Any other bar state leaves the base table
            // unchanged.
            base.BuildWayValidTable();
            NestBar_Row nestBarRow = null;
            DataRow trimCutToolingRow;

            Grp_Ws_Way.WayValid_Row wayValidStockRow;
            if (this.processProductionData.TrimCutTooling > 0)
            {
                nestBarRow = this.rowAttached as NestBar_Row;
                if (nestBarRow != null)
                {
                    int barState = nestBarRow.BAR_STATE.ToInt32(0);
                    if (barState != 0)
                    {
                        if (barState == (int)BarState.TrimCut)
                        {
                            // In DataTable expression syntax, the filter compares column WSTOOL_ID
                            // with the column named TOL_ID_ followed by the tooling id. One
                            // way-valid pass runs for each WsTool row found.
                            var dataRowsTrimCutTooling = this.processProductionData.WstoolTable.SelectDataRows("WSTOOL_ID = TOL_ID_" + this.processProductionData.TrimCutTooling.ToString());
                            foreach (DataRow dataTrimCutTooling in dataRowsTrimCutTooling)
                            {
                                trimCutToolingRow = dataTrimCutTooling;

                                // Only way rows whose WAY equals that tool row's WSTOOL_ID_WAY and
                                // whose WS_TYP is not 1 are taken.
                                var dataRowsWayValid = this.wayValidTable.SelectDataRows(WayValid_Table.WAY + "='" + trimCutToolingRow[WsTool_Table.WSTOOL_ID_WAY] + "' and " + WayValid_Table.WS_TYP + " <> 1");
                                foreach (DataRow dataWayValid in dataRowsWayValid)
                                {
                                    // Each matching step gets a new row for this bar (ID =
                                    // PDE_KEY_1) at the same way, level and workshop. The new row
                                    // has the trim-cut tooling, quantity, cut and usage set to 1,
                                    // and no bundle explosion.
                                    wayValidStockRow = new WayValid_Row(this.WayValidTable.GetTable());
                                    wayValidStockRow.ID = this.PDE_KEY_1;
                                    wayValidStockRow.GWW_WAY = dataWayValid[WayValid_Table.WAY];
                                    wayValidStockRow.GWW_LEVEL = dataWayValid[WayValid_Table.ORDRE];
                                    wayValidStockRow.WS_ID = dataWayValid[WayValid_Table.WS_ID];
                                    wayValidStockRow.TOL_ID = this.processProductionData.TrimCutTooling;
                                    wayValidStockRow.USI_QTY = 1;
                                    wayValidStockRow.USI_CUT = 1;
                                    wayValidStockRow.GWW_USI = 1;
                                    wayValidStockRow.BUNDLE_EXPLOSION = 0;
                                    wayValidStockRow.WS_TYP = dataWayValid[WayValid_Table.WS_TYP];
                                    this.wayValidTable.NewRow(wayValidStockRow);
                                    // The next-step target moves from WAY_ID_NEXT into WAY_NEXT
                                    // and WAY_ID_NEXT is cleared. The step no longer chains by id,
                                    // but its target stays recorded on the row.
                                    dataWayValid[WayValid_Table.WAY_NEXT] = dataWayValid[WayValid_Table.WAY_ID_NEXT];
                                    dataWayValid[WayValid_Table.WAY_ID_NEXT] = DBNull.Value;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a raw bar, the first nest item's BAR_IDS names the bar it was cut
                        // from, and only that first item is read. When that source bar is in
                        // TrimCut state, each of its way rows (WAY equal to the source's WS_ID,
                        // WS_TYP not 1) loses its WAY_ID_NEXT and gets USI_CUT 0.
                        var dataRowsNestItem = this.processProductionData.NestItemTable.SelectDataRows(NestItem_Table.BAR_ID + "=" + nestBarRow.BAR_ID);
                        if (dataRowsNestItem.Length > 0)
                        {
                            NestBar_Row nestBarRowSource = this.processProductionData.NestbarTable.FindPrimaryKey(dataRowsNestItem[0][NestItem_Table.BAR_IDS]);
                            if (nestBarRowSource.BAR_STATE.ToInt32(0) == (int)BarState.TrimCut)
                            {
                                var dataRowsWayValidSource = this.wayValidTable.SelectDataRows(WayValid_Table.WAY + "='" + nestBarRowSource.WS_ID + "' and " + WayValid_Table.WS_TYP + " <> 1");
                                foreach (DataRow dataWayValidSource in dataRowsWayValidSource)
                                {
                                    dataWayValidSource[WayValid_Table.WAY_ID_NEXT] = DBNull.Value;
                                    dataWayValidSource[WayValid_Table.USI_CUT] = 0;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Get the list of guids of the nested elements
        /// </summary>
        protected override void GetListKeyAssGuid()
        {
            // Rebuilds bradavanKeyAssGuid from scratch, in ITM_ORD order. A part item adds one
            // NestdetGuid only when it has a PAC_ID, built from NED_ID, BAR_IDS, PAC_ID and
            // PAC_COD, with DBNull read as 0. A nested-bar item adds every GUID already held by
            // that bar's production entity, and adds nothing when that bar has no entity.
            bradavanKeyAssGuid = new List<NestdetGuid>();
            var nestBarRow = GetRowAttached() as NestBar_Row;
            var dataRowsNestItem = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", nestBarRow.BAR_ID), NestItem_Table.ITM_ORD);
            if (dataRowsNestItem != null)
            {
                foreach (var dataNestItem in dataRowsNestItem)
                {
                    if (dataNestItem[NestItem_Table.NED_ID] != DBNull.Value)
                    {
                        if (dataNestItem[NestItem_Table.PAC_ID] != DBNull.Value)
                        {
                            bradavanKeyAssGuid.Add(new NestdetGuid(dataNestItem[NestItem_Table.NED_ID].ToInt32(0), dataNestItem[NestItem_Table.BAR_IDS].ToInt32(0), dataNestItem[NestItem_Table.PAC_ID].ToInt32(0), dataNestItem[NestItem_Table.PAC_COD].ToInt32(0)));
                        }
                    }
                    else if (dataNestItem[NestItem_Table.BAR_IDS] != DBNull.Value)
                    {
                        var prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, dataNestItem[NestItem_Table.BAR_IDS].ToInt32(0), null, false);
                        if (prodEntity != null)
                        {
                            foreach (var guid in prodEntity.ProductionEntity.BradavanKeyAssGUID)
                            {
                                bradavanKeyAssGuid.Add(guid);
                            }
                        }
                    }


                }
            }

        }

        /// <summary>
        /// Keeps only the current ways whose workshop list contains the bar's cutting workshop
        /// (WS_ID, read as 0 when empty). The loop runs from the end, so a removal does not shift
        /// entries not yet visited.
        /// </summary>
        public override void DeleteWayNotValid()
        {
            var barNestingRow = this.GetRowAttached() as NestBar_Row;
            for (int i = this.bradavanActuallyWay.Count - 1; i >= 0; i--)
            {
                if (this.bradavanActuallyWay[i].BradavanInt.IndexOf(barNestingRow.WS_ID.ToInt32(0)) < 0)
                {
                    this.bradavanActuallyWay.Remove(this.bradavanActuallyWay[i]);
                }
            }
        }

        /// <summary>
        /// Links a processing step to the entities it works on. It returns true when the links go
        /// to the bar's bundle or content, and false when they go to the bar itself. The bar alone
        /// is linked with quantity 1 in two cases: the bar is not all-cut-length and the step is
        /// not at its cutting workshop, or the bar is all-cut-length and
        /// TestWsIsInListWayOfProdEntity rejects the step's workshop.
        /// </summary>
        protected override bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo)
        {
            bool ok = false;
            Processing_Prod_Entity_Row processingProdEntityRow = null;
            bool newRow = true;
            DataRow dataProcessingProdEntityExist;

            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;

            if (!(this.AllCutLength() || processingRow.WS_ID.ToInt32(0) == nestBarRow.WS_ID.ToInt32(0)) || (this.AllCutLength() && !TestWsIsInListWayOfProdEntity(processingRow.WS_ID.ToInt32(0), way, bradavanToolingAlreadyDo)))
            {

                if (check)
                {
                    dataProcessingProdEntityExist = this.processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), PDE_ID.ToInt32(0));
                    // An existing link for this step and entity is reused. Otherwise a new row is
                    // added.
                    if (dataProcessingProdEntityExist != null)
                    {
                        processingProdEntityRow = dataProcessingProdEntityExist.ToSpRow<Processing_Prod_Entity_Row>();
                        newRow = false;
                    }
                }
                // With check false, no existing link is searched for, so a new row is always
                // added.
                if (newRow)
                {
                    processingProdEntityRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                    processingProdEntityRow.PCS_ID = processingRow.PCS_ID;
                    processingProdEntityRow.PDE_ID = PDE_ID;
                    processingProdEntityRow.WS_ID = processingRow.WS_ID;
                }

                // An existing link found for the step has its quantity set back to 1, not
                // increased.
                processingProdEntityRow.PPE_QTY = 1;

                if (newRow)
                {
                    this.processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
                }
            }
            else
            {
                // Reached when the step is at the bar's cutting workshop or is an accepted
                // all-cut-length step, so it works on what the bar carries.
                Bundle_Row bundleRow = null;
                if (nestBarRow.BDL_ID != DBNull.Value)
                {
                    bundleRow = this.processProductionData.BundleTable.FindPrimaryKey(nestBarRow.BDL_ID);
                }

                // A bar in a bundle with BDL_TYP above 0 is handled as a bundle. The step is
                // marked Bundle with unit quantities, and one new link to the bundle's entity is
                // added without looking for an existing one. The bundle entity must exist, because
                // its PDE_ID is read without a check.
                if (bundleRow != null && bundleRow.BDL_TYP.ToInt32(0) > 0)
                {
                    processingRow.PCS_WS_TYP = (int)ProcessingWsTyp.Bundle;
                    processingRow.QtyUnit = true;

                    Production_Entity_Row bundleEntityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, bundleRow.BDL_ID.ToInt32(0), null, false);
                    processingProdEntityRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                    processingProdEntityRow.PCS_ID = processingRow.PCS_ID;
                    processingProdEntityRow.PDE_ID = bundleEntityRow.PDE_ID;
                    processingProdEntityRow.WS_ID = processingRow.WS_ID;
                    processingProdEntityRow.PPE_QTY = 1;
                    processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
                    ok = true;
                }

                // Otherwise each nest item, in ITM_ORD order, gives the entities to link. A part
                // item gives its part. A nested bar item gives that bar, created when it has no
                // entity yet, except at a WsMacro workshop for a non-TrimCut bar, where it gives
                // the nested bar's parts.
                if (!ok)
                {
                    var dataRowsCompose = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", nestBarRow.BAR_ID), NestItem_Table.ITM_ORD);
                    if (dataRowsCompose != null)
                    {
                        foreach (DataRow dataRowCompose in dataRowsCompose)
                        {
                            newRow = true;
                            List<Production_Entity_Row> ListPdeElt = new List<Production_Entity_Row>();

                            if ((dataRowCompose[NestItem_Table.NED_ID] != DBNull.Value))
                            {
                                Production_Entity_Row pdeElt = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, dataRowCompose[NestItem_Table.NED_ID].ToInt32(0), null, false);
                                ListPdeElt.Add(pdeElt);
                            }
                            else if (dataRowCompose[NestItem_Table.BAR_IDS] != DBNull.Value)
                            {
                                if (nestBarRow.BAR_STATE.ToInt32(0) == (int)BarState.TrimCut)
                                {                                    
                                    Production_Entity_Row pdeElt = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, dataRowCompose[NestItem_Table.BAR_IDS].ToInt32(0), null, false);
                                    if(pdeElt==null)
                                    {
                                        NestBar_Row nestBarRowNested = processProductionData.NestbarTable.FindPrimaryKey(dataRowCompose[NestItem_Table.BAR_IDS].ToInt32(0));
                                        pdeElt = processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bar, nestBarRowNested, processProductionData).ProductionEntityRow;
                                    }
                                    ListPdeElt.Add(pdeElt);
                                }
                                else
                                {
                                    // DataRowCollection.Find returns null when the step's workshop
                                    // is not a key of WsMacro. A non-macro workshop therefore
                                    // links the nested bar itself.
                                    if (processProductionData.WsMacro.Rows.Find(processingRow.WS_ID).IsNullOrDbNull())
                                    {
                                        Production_Entity_Row pdeElt = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, dataRowCompose[NestItem_Table.BAR_IDS].ToInt32(0), null, false);
                                        if (pdeElt == null)
                                        {
                                            NestBar_Row nestBarRowNested = processProductionData.NestbarTable.FindPrimaryKey(dataRowCompose[NestItem_Table.BAR_IDS].ToInt32(0));
                                            pdeElt = processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bar, nestBarRowNested, processProductionData).ProductionEntityRow;
                                        }

                                        ListPdeElt.Add(pdeElt);
                                    }
                                    else
                                    {
                                        // At a macro workshop the nested bar is passed over, and
                                        // each of its items is linked as a part by NED_ID.
                                        var dataRowsCompose2 = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", dataRowCompose[NestItem_Table.BAR_IDS].ToInt32(0)), NestItem_Table.ITM_ORD);
                                        if (dataRowsCompose2 != null)
                                        {
                                            foreach (var dataRowCompose2 in dataRowsCompose2)
                                            {
                                                Production_Entity_Row pdeElt = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, dataRowCompose2[NestItem_Table.NED_ID].ToInt32(0), null, false);
                                                ListPdeElt.Add(pdeElt);
                                            }
                                        }
                                    }

                                }

                            }
                            else
                            {
                                // An item with neither a part nor a nested bar aborts the whole
                                // linking with an exception, possibly after links for earlier
                                // items were already added.
                                throw new InvalidOperationException();
                            }
                            foreach (var pdeElt in ListPdeElt)
                            {
                                newRow = true;
                                //le bareEntity est dans son emplacement de composition?
                                if ((dataProcessingProdEntityExist = this.processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), pdeElt.PDE_ID.ToInt32(0))) != null)
                                {
                                    //oui
                                    processingProdEntityRow = dataProcessingProdEntityExist.ToSpRow<Processing_Prod_Entity_Row>();
                                    newRow = false;
                                }

                                if (newRow)
                                {
                                    //non

                                    processingProdEntityRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                                    processingProdEntityRow.PCS_ID = processingRow.PCS_ID;
                                    processingProdEntityRow.PDE_ID = pdeElt.PDE_ID;
                                    processingProdEntityRow.WS_ID = processingRow.WS_ID;
                                }
                                // Quantities add up per step and entity. Two items of the same
                                // part with ITM_QTY 3 and 2 give one link with PPE_QTY 5, because
                                // the second item finds the row the first one added. A link left
                                // from an earlier call keeps its quantity and is increased. The
                                // outer item's ITM_QTY is used even for parts reached through a
                                // macro workshop.
                                processingProdEntityRow.PPE_QTY = processingProdEntityRow.PPE_QTY.ToInt32(0) + dataRowCompose[NestItem_Table.ITM_QTY].ToInt32(0);
                                if (newRow)
                                {
                                    processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
                                }
                            }

                        }
                    }
                    // The result is true on this path even when the bar has no items.
                    ok = true;
                }
            }
            return ok;
        }
        /// <summary>
        /// Get list of production entity with an activity in a list of way so that the bar actually can do 
        /// </summary>
        /// <returns></returns>
        public override List<int> GetActuallyWsPart()
        {
            // Collects, in way order, the workshops where the bar's parts can be finished given
            // the bar's cutting workshop. Direct part items each add their part once. Items of
            // nested bars are added without de-duplication. For each part, only the first way from
            // GetActuallyWay feeds the result.
            var bradavanActuallyWsParts = new List<int>();

            var barRow = this.GetRowAttached() as NestBar_Row;
            List<Production_Entity_Row> bradavanPartActually = new List<Production_Entity_Row>();
            var dataRowsNestItems = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", barRow.BAR_ID), NestItem_Table.ITM_ORD);
            if (dataRowsNestItems != null)
            {
                foreach (DataRow item in dataRowsNestItems)
                {
                    if (item[NestItem_Table.NED_ID] != DBNull.Value)
                    {
                        Production_Entity_Row partRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, item[NestItem_Table.NED_ID].ToInt32(0), null, false);
                        if (!bradavanPartActually.Contains(partRow))
                        {
                            bradavanPartActually.Add(partRow);
                        }
                    }
                    else if (item[NestItem_Table.BAR_IDS] != DBNull.Value)
                    {
                        var dataRowsPieceBrutNest = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", item[NestItem_Table.BAR_IDS].ToInt32(0)), NestItem_Table.ITM_ORD);
                        if (dataRowsPieceBrutNest != null)
                        {
                            foreach (var itemPieceBrut in dataRowsPieceBrutNest)
                            {
                                bradavanPartActually.Add(processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, itemPieceBrut[NestItem_Table.NED_ID].ToInt32(0), null, false));
                            }
                        }
                    }
                }
            }


            // Parts are handled in order until one of them has a later way that reaches the bar's
            // workshop with a workshop not yet collected. The loop stops once that part is done. A
            // part with no ways adds nothing and does not stop the loop.
            bool first = true;
            foreach (Production_Entity_Row eltProdPart in bradavanPartActually)
            {
                if (first)
                {
                    List<WayQuantity> bradavanWay = eltProdPart.ProductionEntity.GetActuallyWay();
                    if (bradavanWay.Count > 0)
                    {
                        bool findWay = false;
                        //wsEnd of the part is it possible to do it in the workshop sent
                        for (int j = bradavanWay[0].BradavanInt.Count - 1; j >= 0; j--)
                        {
                            // The scan runs from the end, and findWay stays true once it matches,
                            // so the bar's workshop and every workshop before it in the way are
                            // kept. A bar with BAR_CTL 1 also accepts any workshop with WS_END_CTL
                            // 1. Example: way [5, 8, 3] with bar workshop 8 skips 3, then inserts
                            // 8 and then 5 at the front, giving [5, 8].
                            findWay = (findWay || (bradavanWay[0].BradavanInt[j] == barRow.WS_ID.ToInt32(0)) || barRow.BAR_CTL.ToInt32(0) == 1 && processProductionData.WsTable.FindPrimaryKey(bradavanWay[0].BradavanInt[j]).WS_END_CTL.ToInt32(0) == 1);
                            if (findWay && !bradavanActuallyWsParts.Contains(bradavanWay[0].BradavanInt[j]))
                            {
                                bradavanActuallyWsParts.Insert(0, bradavanWay[0].BradavanInt[j]);
                            }
                        }

                        //wsEnd of the part is it possible to do it in a workshop from a different opening?
                        for (int i = 1; i < bradavanWay.Count; i++)
                        {
                            findWay = false;
                            for (int j = bradavanWay[i].BradavanInt.Count - 1; j >= 0; j--)
                            {
                                // Later ways test only the bar's own workshop, not WS_END_CTL, and
                                // they never add to the result. They only decide whether the loop
                                // stops.
                                findWay = (findWay || bradavanWay[i].BradavanInt[j] == barRow.WS_ID.ToInt32(0));
                                if (findWay && !bradavanActuallyWsParts.Contains(bradavanWay[i].BradavanInt[j]))
                                {
                                    first = false;
                                    break;
                                }
                            }
                        }



                    }

                }
                else break;
            }
            return bradavanActuallyWsParts;
        }

        /// <summary>
        /// Retourn an instance of ProductionEntity_Bar type with considering cutting ws with quantity and modified the RowAttached quantity with the qty send
        /// </summary>
        /// <param name="wsIdCut"></param>
        /// <param name="qty"></param>
        /// <param name="suspendOptimizeCuttingComputing">true pour geler le recalcul de la ligne optimizeCutting</param>
        /// <returns></returns>
        public override ProductionEntity GetProductionEntityRowCut(int wsIdCut, int qty, bool suspendOptimizeCuttingComputing = false, int way = -1)
        {
            // Moves qty units of this bar to cutting workshop wsIdCut and returns the entity that
            // now holds them. There are three cases. An equal bar already at that workshop absorbs
            // the units. Moving the whole quantity only retargets this bar's OptimizeCutting line.
            // A partial move copies the bar into a new bar and entity. Example: a bar of 5 with
            // qty 2 and no equal bar at the target leaves this bar at 5 − 2 = 3 and creates a new
            // bar of 2.
            OptimizeCutting optimizeCutting;
            ProductionEntity returnedProductionEntityBar = this;


            NestBar_Row nestBarRow = (NestBar_Row)GetRowAttached();
            NestBar_Row nestBarRowCut = GetNestBarForCutWsWithQuantity(nestBarRow, wsIdCut);

            if (nestBarRowCut != null)
            {
                // In the merge case, the quantity is added to the equal bar and to its Computed
                // production entity, then taken off this entity and its bar row.
                nestBarRowCut.BAR_QTY = nestBarRowCut.BAR_QTY.ToInt32(0) + qty;
                var dataRows = this.processProductionData.ProductionEntityTable.SelectDataRows(string.Format(ProductionEntity_Table.BAR_ID + "={0} and " + ProductionEntity_Table.PDE_STATE + "={1}", nestBarRowCut.BAR_ID, (int)ProductionState.Computed));
                if (dataRows != null && dataRows.Length > 0)
                {
                    Production_Entity_Row productionEntityRowCut = dataRows[0].ToSpRow<Production_Entity_Row>();
                    productionEntityRowCut.PDE_QTY = productionEntityRowCut.PDE_QTY.ToInt32(0) + qty;
                    returnedProductionEntityBar = productionEntityRowCut.ProductionEntity;
                }
                PDE_QTY = PDE_QTY.ToInt32(0) - qty;
                nestBarRow.BAR_QTY = nestBarRow.BAR_QTY.ToInt32(0) - qty;
            }
            else
            {
                optimizeCutting = null;
                // When the whole quantity moves, no row is created, and the bar's OptimizeCutting
                // line, if it has one, is moved to wsIdCut.
                if (nestBarRow.BAR_QTY.ToInt32(0) == qty)
                {
                    optimizeCutting = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(nestBarRow);
                    if (optimizeCutting != null)
                    {
                        // A TrimCut line sent to a workshop other than its current one has its
                        // trim-cut mode disabled.
                        if (optimizeCutting.BAR_STATE == BarState.TrimCut)
                        {
                            if (optimizeCutting.WS_ID.ToInt32(0) != wsIdCut)
                            {
                                optimizeCutting.TrimCutMode = TrimCutMode.Disable;
                            }
                        }

                        if (this.processProductionData.TrimCutTooling > 0)
                        {
                            // A target workshop that carries the trim-cut tooling becomes
                            // WS_ID_MAIN. When a way is given, WS_ID_SEC becomes the WAY_NEXT of
                            // that way's WS_TYP 1 row that shares the target row's WAY_ID.
                            if (this.processProductionData.WstoolTable.SelectDataRows("WSTOOL_WS=" + wsIdCut.ToString() + " AND WSTOOL_ID = TOL_ID_" + this.processProductionData.TrimCutTooling.ToString()).Length > 0)
                            {
                                optimizeCutting.NestBarRow.WS_ID_MAIN = wsIdCut;
                                if (way > 0)
                                {
                                    int way_id = -1;
                                    var waysValidRows = WayValidTable.SelectDataRows("GWW_WAY = " + way.ToString() + " and WS_ID=" + wsIdCut.ToString());
                                    if (waysValidRows.Length > 0)
                                    {
                                        way_id = waysValidRows[0]["WAY_ID"].ToInt32(0);

                                        var waysValidRows2 = WayValidTable.SelectDataRows("GWW_WAY = " + way.ToString() + " and WAY_ID=" + way_id.ToString() + " and WS_TYP = 1");
                                        if (waysValidRows2.Length > 0)
                                        {
                                            optimizeCutting.NestBarRow.WS_ID_SEC = waysValidRows2[0]["WAY_NEXT"].ToInt32(0);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A target without the trim-cut tooling becomes WS_ID_SEC.
                                // WS_ID_MAIN follows only when it still equals the line's current
                                // workshop.
                                optimizeCutting.NestBarRow.WS_ID_SEC = wsIdCut;
                                if (optimizeCutting.WS_ID.ToInt32(0) == optimizeCutting.NestBarRow.WS_ID_MAIN.ToInt32(0))
                                {
                                    optimizeCutting.NestBarRow.WS_ID_MAIN = wsIdCut;
                                }
                            }
                        }

                        // WS_ID is changed last because the test above compares WS_ID_MAIN with
                        // the line's old workshop. CheckTrimCutState then runs on the updated
                        // line.
                        optimizeCutting.WS_ID = wsIdCut;
                        if(processProductionData.TrimCutTooling>0)optimizeCutting.CheckTrimCutState();
                    }
                }
                else
                {
                    // In the partial case, the copy gets the source's items, is flagged with
                    // BAR_NEED_RECALC, and gets its OptimizeCutting line. Its display columns are
                    // filled afterwards from its stock entry, profile and material.
                    nestBarRowCut = CopyRowOnCutting(nestBarRow, wsIdCut);
                    nestBarRowCut.BAR_QTY = qty;
                    nestBarRowCut.BAR_NEED_RECALC = 1;
                    optimizeCutting = processProductionData.OptimizeCuttingViewTable.AddNewOptimizeCutting(nestBarRowCut, suspendOptimizeCuttingComputing); // on utilise l'ajout automatique
                    Neststk_Row neststkRow = processProductionData.OptimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(nestBarRowCut.NST_ID);
                    // Display columns are filled from the stock and profile. This assumes the
                    // copied NST_ID resolves in NestDorrevikTable.
                    nestBarRowCut["NST_LEN"] = neststkRow.NST_LEN;
                    nestBarRowCut["PRF_NAM"] = processProductionData.OptimizeCuttingViewTable.ProfileTable.FindPrimaryKey(neststkRow.PRF_ID).PRF_NAM;
                    if (neststkRow.MAT_ID != DBNull.Value) nestBarRowCut["MAT_NAM"] = processProductionData.OptimizeCuttingViewTable.MaterialTable.FindPrimaryKey(neststkRow.MAT_ID).MAT_NAM;
                    // The new entity is built around the copied row and added to the production
                    // entity table. This entity and its bar then give up the moved units.
                    ProductionEntity_Bar productionEntityBarCut = new ProductionEntity_Bar(new Production_Entity_Row(this.processProductionData.ProductionEntityTable.GetTable()), nestBarRowCut, this.processProductionData);
                    processProductionData.ProductionEntityTable.NewRow((Row)productionEntityBarCut.ProductionEntityRow);
                    returnedProductionEntityBar = productionEntityBarCut;


                    PDE_QTY = PDE_QTY.ToInt32(0) - qty;
                    nestBarRow.BAR_QTY = nestBarRow.BAR_QTY.ToInt32(0) - qty;
                    
                }

                // Only the two non-merge cases call GestionT.CreatePart, and only when its state
                // is not No.
                if (processProductionData.GestionT.GetGestionT() != NormeLin.Plm.LinearNesting.PartBarState.No)
                {
                    processProductionData.GestionT.CreatePart(null, processProductionData.GetCamAutoMark);
                }
            }

            // From here on the returned entity is checked. If its bar belongs to a bundle with
            // BDL_TYP 1 or more, a bundle entity is created. Its part count and weight grow by
            // each bar of the bundle times BAR_QTY, on top of the values the new entity starts
            // with. Example: two bars of 4 parts with quantities 2 and 3 add 4 × 2 + 4 × 3 = 20.
            nestBarRow = returnedProductionEntityBar.RowAttached as NestBar_Row;
            if (nestBarRow != null && nestBarRow.BDL_ID != DBNull.Value)
            {
                var bundleRow = this.processProductionData.BundleTable.FindPrimaryKey(nestBarRow.BDL_ID);
                if (bundleRow.BDL_TYP.ToInt32(0) >= 1)
                {
                    ProductionEntity productionEntityBundle = processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bundle, bundleRow, processProductionData);
                    var dataRowsBar = this.processProductionData.NestbarTable.SelectDataRows(string.Format(NestBar_Table.BDL_ID + "={0}", bundleRow.BDL_ID));
                    if (dataRowsBar != null)
                    {
                        foreach (var dataBar in dataRowsBar)
                        {
                            NestBar_Row barRow = dataBar.ToSpRow<NestBar_Row>();
                            // Each iteration adds the looped bar's values times its quantity.
                            var PEBar = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barRow.BAR_ID.ToInt32(0)).ProductionEntity;
                            productionEntityBundle.PDE_NB_PART_UNI = productionEntityBundle.PDE_NB_PART_UNI.ToDouble(0) + PEBar.PDE_NB_PART_UNI.ToDouble(0) * barRow.BAR_QTY.ToInt32(0);
                            productionEntityBundle.PDE_PDS = productionEntityBundle.PDE_PDS.ToDouble(0) + PEBar.PDE_PDS.ToDouble(0) * barRow.BAR_QTY.ToInt32(0);
                        }
                    }
                }
            }

            return returnedProductionEntityBar;
        }

        /// <summary>
        /// Moves the bar's OptimizeCutting line to newWsIdCut using the same main and secondary
        /// rule as GetProductionEntityRowCut, but without first checking that TrimCutTooling is
        /// above 0. The bar must have an OptimizeCutting line, because opCut is used without a
        /// check.
        /// </summary>
        public override void ChangeWsCutOnRowAttached(int newWsIdCut)
        {
            if (this.GetRowAttached() != null)
            {
                var barNestingRow = (NestBar_Row)(this.GetRowAttached());
                if (barNestingRow != null)
                {
                    var opCut = this.processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(barNestingRow);
                    if (this.processProductionData.WstoolTable.SelectDataRows("WSTOOL_WS=" + newWsIdCut.ToString() + " AND WSTOOL_ID = TOL_ID_" + this.processProductionData.TrimCutTooling.ToString()).Length == 0)
                    {
                        opCut.NestBarRow.WS_ID_SEC = newWsIdCut;
                        if (opCut.WS_ID.ToInt32(0) == opCut.NestBarRow.WS_ID_MAIN.ToInt32(0))
                        {
                            opCut.NestBarRow.WS_ID_MAIN = newWsIdCut;
                        }
                    }
                    else
                    {
                        opCut.NestBarRow.WS_ID_MAIN = newWsIdCut;
                    }
                    // WS_ID is assigned last so the comparison above reads the line's old
                    // workshop.
                    opCut.WS_ID = newWsIdCut;
                }
            }

        }

        /// <summary>
        /// Returns true when the tooling may be added for this bar on wsId. A cut tooling at the
        /// bar's own cutting workshop is accepted. Otherwise, a bar that is not all-cut-length is
        /// refused when addProcess is false or the workshop passes TestWsIsInListWayOfProdEntity,
        /// and the tooling is recorded in bradavanToolingAlreadyDo. An all-cut-length bar, or a
        /// failed way test while adding, keeps the result true.
        /// </summary>
        public override bool CanAddToolingForProductionEntityOnWs(int tolId, int wsId, List<int> bradavanToolingBefore, List<int> bradavanToolingAlreadyDo, bool addProcess, int way, Processing_Row processingSrc = null)
        {
            bool ok = true;
            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;


            bool isCutTol = processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0;
            bool isCutAllowed = nestBarRow.WS_ID.ToInt32(0) == wsId;
            bool isTolCut = false;
            bool allCutLength = nestBarRow.BAR_CTL.ToInt32(0) == 1;


            if (isCutTol)
            {
                if (isCutAllowed)
                {
                    isTolCut = true;
                }
            }

            if (!isTolCut)
            {

                var wayOk = TestWsIsInListWayOfProdEntity(wsId, way, bradavanToolingAlreadyDo);



                if (!allCutLength && (!addProcess || wayOk))
                {
                    if (!bradavanToolingAlreadyDo.Contains(tolId))
                    {
                        bradavanToolingAlreadyDo.Add(tolId);
                    }
                    ok = false;
                }
            }

            if (!ok)
            {
                if (addProcess)
                {
                    // Applies while adding a process, to a bar in a bundle with BDL_TYP 0 or less
                    // at a workshop other than its cutting one. When any tooling in
                    // bradavanToolingBefore has TOL_COR above 0 and is neither packaging type,
                    // BAR_CTL becomes 0 and the bundle loses its type, width and height. The
                    // result stays false either way.
                    Bundle_Row bundle = null;
                    bool isBundle = false;
                    if (nestBarRow.BDL_ID != DBNull.Value)
                    {
                        bundle = processProductionData.BundleTable.FindPrimaryKey(nestBarRow.BDL_ID);
                        isBundle = bundle != null ? (bundle.BDL_TYP.ToInt32(0) > 0) : false;
                    }

                    if (bundle != null && isBundle == false)
                    {
                        if (!isCutAllowed)
                        {
                            if (bradavanToolingBefore.Count > 0)
                            {
                                foreach (int eltTolPst in bradavanToolingBefore)
                                {
                                    Tooling_Row tooling = processProductionData.ToolingTable.FindPrimaryKey(eltTolPst);
                                    if (tooling != null && tooling.TOL_COR.ToInt32(0) > 0 && tooling.TOL_COR.ToInt32(0) != (int)ToolType.CompositionPackaging && tooling.TOL_COR.ToInt32(0) != (int)ToolType.ProfilePackaging)
                                    {
                                        nestBarRow.BAR_CTL = 0; //Tous à garder
                                        bundle.BDL_TYP = 0;
                                        bundle.BDL_WDT = DBNull.Value;
                                        bundle.BDL_HEI = DBNull.Value;
                                    }
                                }
                            }
                            else ok = false;
                        }
                    }
                }
            }







            if (!ok)
            {
                // Applies when the result is still false, Param.SubContracting is false, suppliers
                // exist and the workshop has WS_CON 1. The result then becomes whether the tooling
                // counts as subcontracted. That holds when bradavanSubContractTool lists it, or
                // when some part of the bar is found other than one whose BradavanSubContractTool
                // holds the tooling while BradavanToolSubContract does not.
                if (!Param.SubContracting)
                {
                    if (processProductionData.SupplierTable.Count > 0)
                    {
                        // wsId must be a key of WsTable here, because WS_CON is read without a
                        // check.
                        Ws_Row ws = processProductionData.WsTable.FindPrimaryKey(wsId);
                        bool isScTool = false;
                        if (ws.WS_CON.ToInt32(0) == 1)
                        {
                            if (bradavanSubContractTool.IndexOf(tolId) >= 0)
                            {
                                isScTool = true;
                            }
                            if (!isScTool)
                            {
                                foreach (var eltTolPstNed in this.BradavanPENestdetRow)
                                {
                                    var prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, eltTolPstNed.NED_ID.ToInt32(0)).ProductionEntity as ProductionEntity_Part;

                                    if (prodEntity != null)
                                    {
                                        if (prodEntity.BradavanSubContractTool.Contains(tolId))
                                        {
                                            if (!prodEntity.BradavanToolSubContract.Contains(tolId))
                                            {
                                                continue;
                                            }
                                        }


                                        isScTool = true;
                                        break;
                                    }
                                }
                            }
                            ok = isScTool;
                        }


                    }
                }
            }

            return ok;

        }

        /// <summary>
        /// Returns true when ToolingDisabled holds a row of part type for any part of this bar at
        /// this workshop and tooling, matched on PDE_ID against the part's NED_ID. Direct parts and
        /// the parts of nested bars one level down are searched, and the search stops at the first
        /// hit. A null or empty ToolingDisabled gives false without reading the bar.
        /// </summary>
        public override bool DisableTooling(int tolId, int wsId)
        {
            bool ok = false;

            if (processProductionData.ToolingDisabled != null && processProductionData.ToolingDisabled.Rows.Count > 0)
            {

                NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;
                var dataRowsNestItems = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", nestBarRow.BAR_ID), NestItem_Table.ITM_ORD);
                if (dataRowsNestItems != null)
                {
                    foreach (DataRow dataRowsNestItem in dataRowsNestItems)
                    {
                        if (dataRowsNestItem[NestItem_Table.NED_ID] != DBNull.Value)
                        {
                            if (processProductionData.ToolingDisabled.Select("PRODUCTION_ITEM ='" + Production_Entity_Table.PDE_TYP_PART + "' AND PDE_ID=" + dataRowsNestItem[NestItem_Table.NED_ID].ToString() + " AND WS_ID=" + wsId.ToString() + " AND TOL_ID=" + tolId.ToString()).Length > 0)
                            {
                                ok = true;
                            }
                            if (ok) break;
                        }
                        else if (dataRowsNestItem[NestItem_Table.BAR_IDS] != DBNull.Value)
                        {
                            var dataRowsNestItems2 = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", dataRowsNestItem[NestItem_Table.BAR_IDS]), NestItem_Table.ITM_ORD);
                            if (dataRowsNestItems2 != null)
                            {
                                foreach (DataRow dataRowsNestItem2 in dataRowsNestItems2)
                                {
                                    if (dataRowsNestItem2[NestItem_Table.NED_ID] != DBNull.Value)
                                    {
                                        if (processProductionData.ToolingDisabled.Select("PRODUCTION_ITEM ='" + Production_Entity_Table.PDE_TYP_PART + "' AND PDE_ID=" + dataRowsNestItem2[NestItem_Table.NED_ID].ToString() + " AND WS_ID=" + wsId.ToString() + " AND TOL_ID=" + tolId.ToString()).Length > 0)
                                        {
                                            ok = true;
                                        }
                                        if (ok) break;
                                    }

                                }
                            }
                        }
                        if (ok) break;
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Mark old TolPst any are not needed if a new tool is ass
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="tolId"></param>
        /// <returns></returns>
        public override int ToolingNotNecessary(int wsId, int tolId)
        {

            // Returns 2 only when Param.MebTreatmentBeforeCut is set, tolId is a treatment
            // tooling, and the bar's stock entry exists and has a TRT_ID. Every other case returns
            // 0.
            int ret = 0;
            if (Param.MebTreatmentBeforeCut)
            {


                if (processProductionData.BradavanToolingTreatment.IndexOf(tolId) >= 0)
                {
                    var dataRow = this.GetRowAttached();
                    Neststk_Row nestDorrevikBarRow = processProductionData.NestDorrevikTable.FindPrimaryKey(dataRow["NST_ID"].ToInt32(0));
                    if (nestDorrevikBarRow != null)
                    {
                        if (nestDorrevikBarRow.TRT_ID != DBNull.Value)
                        {
                            ret = 2;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// A bar always reports that a workshop change needs a way change, whatever the two
        /// workshops are.
        /// </summary>
        public override bool NeedChangeWay(int wsIdSrc, int wsIdDest)
        {
            return true;
        }

        /// <summary>
        /// Get the list of Nestdet row contained by the bar
        /// </summary>
        public override void GetListNestdetRow()
        {
            // Builds the list once, and later calls keep it until UpdateNbPart replaces it.
            // GetBarComp's returned sum is dropped here, because only the filled list is needed.
            if (bradavanPeNestdetRow == null)
            {
                bradavanPeNestdetRow = new List<PENestdetRow>();
                GetBarComp(this, bradavanPeNestdetRow);
            }
        }

        public override void DisableProcessingTooling(int wsId, int tolId)
        {
            // After the base handling, disabling a cut tooling attaches the workshop's processing
            // to the bar itself. All links of the first processing row of this entity at wsId are
            // removed, and one link to this bar with quantity 1 is added. Nothing changes when no
            // such processing row exists.
            base.DisableProcessingTooling(wsId, tolId);
            if (processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0)
            {
                var dataRows = processProductionData.ProcessingTable.SelectDataRows(string.Format("PDE_ID={0} AND WS_ID={1}", PDE_ID, wsId));
                if (dataRows != null)
                {
                    if (dataRows.Length > 0)
                    {
                        var dataRowProcessingProdEntity = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format("PCS_ID={0}", dataRows[0][Processing_Table.PCS_ID]));
                        if (dataRowProcessingProdEntity != null)
                        {
                            foreach (var dataProcessingProdEntity in dataRowProcessingProdEntity)
                            {
                                var processingProdEntityRow = dataProcessingProdEntity.ToSpRow<Processing_Prod_Entity_Row>();
                                processProductionData.ProcessingProdEntityTable.Remove(processingProdEntityRow);
                            }
                        }
                        var processingProdEntityRowDestRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                        processingProdEntityRowDestRow.PCS_ID = dataRows[0][Processing_Table.PCS_ID];
                        processingProdEntityRowDestRow.PDE_ID = PDE_ID;
                        processingProdEntityRowDestRow.WS_ID = wsId;
                        processingProdEntityRowDestRow.PPE_QTY = 1;
                        processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRowDestRow);
                    }
                }
            }
        }


        /// <summary>
        /// Get the display name
        /// </summary>
        /// <returns></returns>
        protected override string GetDisplayName()
        {
            // Prefixes the loading name and a translated separator when the bar table has a
            // NamChargement column, then appends BAR_IDT.
            string displayName = string.Empty;
            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;
            if (nestBarRow.Table.GetTable().Columns.Contains(NestBar_Table.NamChargement))
            {
                displayName = nestBarRow[NestBar_Table.NamChargement] + LocalDataCache.tradAffChargement[405];
            }
            displayName += nestBarRow.BAR_IDT;
            return displayName;
        }

        /// <summary>
        ///  Get the length of the barre
        /// </summary>
        /// <returns></returns>
        public override double GetLength()
        {
            // A bar with a stock entry (NST_ID) reads NST_LEN from its own row, using the stock
            // table's column name. A bar without one deserializes BAR_LOC as a BeamResult and
            // returns its Length.
            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;
            if (nestBarRow.NST_ID != DBNull.Value)
            {
                if (nestBarRow != null)
                {
                    return nestBarRow[NestDorrevik_Table.NST_LEN].ToDouble(0);
                }
                else return -1;
            }
            else
            {
                var beamResult = BeamResult.Deserialize(nestBarRow.BAR_LOC.ToString(string.Empty));
                return beamResult.Length;
            }
        }

        /// <summary>
        /// Get the weight of a bar
        /// </summary>
        /// <returns></returns>
        public override double GetWeight()
        {
            // Returns BAR_LEN × BAR_QTY, with empty values read as 0, for example 6000 × 3 =
            // 18000. It returns -1 when no bar row is loaded. GetNestBarForCutWsWithQuantity
            // passes this value to the profile's packet calculation.
            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;
            if (nestBarRow != null)
            {
                return nestBarRow[NestBar_Table.BAR_LEN].ToDouble(0) * nestBarRow[NestBar_Table.BAR_QTY].ToDouble(0);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Get the attached processing for the storage parameters
        /// </summary>
        /// <returns></returns>
        protected override Processing_Row AttachProcessStorage(int wsId)
        {
            // Finds the Stock-type production entity keyed by the bar's NST_ID and returns its
            // first processing row. It returns null when the entity or the processing is missing.
            Processing_Row processingRow = null;
            NestBar_Row nestBarRow = null;
            Production_Entity_Row storageBarRow;

            nestBarRow = GetRowAttached() as NestBar_Row;
            storageBarRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Stock, nestBarRow.NST_ID.ToInt32(0));
            if (storageBarRow != null)
            {
                var dataRowsProcessing = processProductionData.ProcessingTable.SelectDataRows(string.Format(Processing_Table.PDE_ID + "={0}", storageBarRow.PDE_ID));
                if (dataRowsProcessing != null)
                {
                    if (dataRowsProcessing.Length > 0)
                    {
                        processingRow = dataRowsProcessing[0].ToSpRow<Processing_Row>();
                    }
                }
            }
            return processingRow;
        }

        /// <summary>
        /// Flattens the bar's items into the ones the way methods can resolve. Part items stay. A
        /// nested bar that has its own production entity stays as one item. A nested bar without
        /// one is replaced by its part items. Items with neither key are dropped, and a second
        /// nesting level under a bar without an entity throws. The rows are not sorted by ITM_ORD.
        /// </summary>
        private List<NestItem_Row> GetListNestItemRow()
        {
            List<NestItem_Row> listNestItem = new List<NestItem_Row>();
            var dataRowsNestItems = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", this.PDE_KEY_1.ToInt32(0)));
            if (dataRowsNestItems != null)
            {
                foreach (var dataRowsNestItem in dataRowsNestItems)
                {
                    NestItem_Row nestItemRow = dataRowsNestItem.ToSpRow<NestItem_Row>();
                    if (nestItemRow.NED_ID != DBNull.Value)
                    {
                        listNestItem.Add(nestItemRow);
                    }
                    else if (nestItemRow.BAR_IDS != DBNull.Value)
                    {
                        var prodEntityBarOnCompo = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestItemRow.BAR_IDS.ToInt32(0));
                        if (prodEntityBarOnCompo != null)
                        {
                            listNestItem.Add(nestItemRow);
                        }
                        else
                        {
                            var dataRowsNestItembetween = processProductionData.NestItemTable.SelectDataRows(string.Format(NestItem_Table.BAR_ID + "={0}", nestItemRow.BAR_IDS.ToInt32(0)));
                            if (dataRowsNestItembetween != null)
                            {
                                foreach (var dataRowNestItembetween in dataRowsNestItembetween)
                                {
                                    NestItem_Row nestItemRowbetween = dataRowNestItembetween.ToSpRow<NestItem_Row>();
                                    if (nestItemRowbetween.NED_ID != DBNull.Value)
                                    {
                                        listNestItem.Add(nestItemRowbetween);
                                    }
                                    else
                                    {
                                        throw new InvalidOperationException();
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return listNestItem;
        }

        /// <summary>
        /// Returns true when each distinct child entity from GetListNestItemRow can be fully listed
        /// on bradavanWs, and stops at the first child that cannot. A child repeated across items
        /// is tested once, and a bar with no children gives true.
        /// </summary>
        public override bool TestFullChildren(List<int> bradavanWs)
        {
            bool canFullListAllChildren = true;

            List<ProductionEntity> listProdEntity = new List<ProductionEntity>();
            //Sous élément de la CUT
            ProductionEntity prodEntity = null;
            foreach (NestItem_Row nestItemRow in GetListNestItemRow())
            {
                if (nestItemRow.NED_ID != DBNull.Value)
                {
                    prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestItemRow.NED_ID.ToInt32(0)).ProductionEntity;
                }
                else if (nestItemRow.BAR_IDS != DBNull.Value)
                {
                    prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestItemRow.BAR_IDS.ToInt32(0)).ProductionEntity;
                }
                else
                {
                    throw new InvalidOperationException();
                }
                if (prodEntity != null)
                {
                    if (!listProdEntity.Contains(prodEntity))
                    {
                        listProdEntity.Add(prodEntity);
                        canFullListAllChildren = prodEntity.CanFullList(bradavanWs);
                        if (canFullListAllChildren == false) break;
                    }
                }
            }
            return canFullListAllChildren;
        }

        /// <summary>
        /// Get full list of ways possible access ork with way where you have to cut
        /// </summary>
        /// <param name="wayListFilter">Liste autiorisée (null si toute les gammes sont autorisées)</param>
        /// <param name="firstToolingIsCutAndMustBeInWay"></param>
        /// <returns></returns>
        public override HashSet<int> GetWayListMax(HashSet<int> wayListFilter, bool firstToolingIsCutAndMustBeInWay)
        {
            // Intersects, over the distinct children, the ways each child allows inside this bar's
            // filter. For each child, its own workshop and way list is built unfiltered. It is
            // narrowed to its subset of this bar's filter for the recursive call, and the child's
            // result is mapped back onto this bar's filter. Example: children allowing {1, 2, 3}
            // and {2, 3, 4} give {2, 3}. With no children the result is null, not an empty set.
            HashSet<int> bradavanWayWs = null;

            List<ProductionEntity> listProdEntity = new List<ProductionEntity>();
            //Sous élément de la CUT
            ProductionEntity prodEntity = null;
            HashSet<int> bradavanListWaySub;
            WayWsList bradavanProdWayWs;
            List<NestItem_Row> bradavanNestItem = GetListNestItemRow();

            var bradavanWayWsFilter = GetWsForWays(wayListFilter);

            //si il n'y a pas decoûpe on s'en fout donc on force a false
            if(this.WsIdCut <= 0)
            {
                firstToolingIsCutAndMustBeInWay = false;
            }

            foreach (NestItem_Row nestItemRow in bradavanNestItem)
            {
                if (nestItemRow.NED_ID != DBNull.Value)
                {
                    prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestItemRow.NED_ID.ToInt32(0)).ProductionEntity;
                }
                else if (nestItemRow.BAR_IDS != DBNull.Value)
                {
                    prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestItemRow.BAR_IDS.ToInt32(0)).ProductionEntity;
                }
                else
                {
                    throw new InvalidOperationException();
                }
                if (prodEntity != null)
                {
                    if (!listProdEntity.Contains(prodEntity))
                    {
                        listProdEntity.Add(prodEntity);
                        HashSet<int> waysFilterNew = null;
                        if (prodEntity is ProductionEntity_Part || prodEntity is ProductionEntity_Bar)
                        {
                            bradavanProdWayWs = prodEntity.GetWsForWays(null);
                            bradavanListWaySub = prodEntity.GetWayListMax(bradavanProdWayWs.GetWaySubsetOf(bradavanWayWsFilter, false).ToHashSet(), firstToolingIsCutAndMustBeInWay);
                            waysFilterNew = bradavanProdWayWs.GetSubList(bradavanListWaySub).GetWaySubsetOf(bradavanWayWsFilter, true).ToHashSet();
                        }
                        else
                        {
                            // Every child here is a part or a bar, and any other entity type
                            // throws.
                            throw new InvalidOperationException();
                        }

                        if (bradavanWayWs == null)
                        {
                            bradavanWayWs = waysFilterNew;
                        }
                        else
                        {
                            bradavanWayWs.IntersectWith(waysFilterNew);
                        }
                    }
                }
            }


            return bradavanWayWs;
        }

        /// <summary>
        /// Get full list of ways possible access ork with way for preview simultation
        /// </summary>
        /// <param name="wayListFilter">Liste autiorisée (null si toute les gammes sont autorisées)</param>
        /// <returns></returns>
        public override HashSet<int> GetWayListMax4Sim(HashSet<int> wayListFilter)
        {
            // Computes the same intersection as GetWayListMax, through GetWsForWays4Sim and
            // GetWayListMax4Sim and without the cut-tooling flag. With no children it also returns
            // null.
            HashSet<int> bradavanWayWs = null;

            List<ProductionEntity> listProdEntity = new List<ProductionEntity>();
            //Sous élément de la CUT
            ProductionEntity prodEntity = null;
            HashSet<int> bradavanListWaySub;
            WayWsList bradavanProdWayWs;
            List<NestItem_Row> bradavanNestItem = GetListNestItemRow();

            var bradavanWayWsFilter = GetWsForWays4Sim(wayListFilter);

            foreach (NestItem_Row nestItemRow in bradavanNestItem)
            {
                if (nestItemRow.NED_ID != DBNull.Value)
                {
                    prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestItemRow.NED_ID.ToInt32(0)).ProductionEntity;
                }
                else if (nestItemRow.BAR_IDS != DBNull.Value)
                {
                    prodEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestItemRow.BAR_IDS.ToInt32(0)).ProductionEntity;
                }
                else
                {
                    throw new InvalidOperationException();
                }
                if (prodEntity != null)
                {
                    if (!listProdEntity.Contains(prodEntity))
                    {
                        listProdEntity.Add(prodEntity);
                        HashSet<int> waysFilterNew = null;
                        if (prodEntity is ProductionEntity_Part || prodEntity is ProductionEntity_Bar)
                        {
                            bradavanProdWayWs = prodEntity.GetWsForWays4Sim(null);
                            bradavanListWaySub = prodEntity.GetWayListMax4Sim(bradavanProdWayWs.GetWaySubsetOf(bradavanWayWsFilter, false).ToHashSet());

                            waysFilterNew = bradavanProdWayWs.GetSubList(bradavanListWaySub).GetWaySubsetOf(bradavanWayWsFilter, true).ToHashSet();
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }

                        if (bradavanWayWs == null)
                        {
                            bradavanWayWs = waysFilterNew;
                        }
                        else
                        {
                            bradavanWayWs.IntersectWith(waysFilterNew);
                        }
                    }
                }
            }


            return bradavanWayWs;
        }

        protected override bool GetConditionDistinctPart(NestBar_Row nestBarRow)
        {
            // True only for the bar row this entity stands for, comparing its BAR_ID with
            // PDE_KEY_1.
            return nestBarRow.BAR_ID.ToInt32(0) == PDE_KEY_1.ToInt32(0);
        }

        public override string GetErrorMessageWsCut(int wsId)
        {
            // Returns the cutting error for sending this bar to wsId. It returns an empty string
            // when no check applies: no stock entry, BAR_CTL other than 0, a nesting of NES_TYP 2,
            // or no OptimizeCutting line for the bar.
            string errorMessage = string.Empty;
            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;
            Nesting_Row nestingRow;
            Ws_Row ws;
            OptimizeCutting optimizeCutting;
            OptimizeCutting optimizeCuttingNew;

            if (nestBarRow.NST_ID != DBNull.Value)
            {
                if (nestBarRow.BAR_CTL.ToInt32(0) == 0)
                {
                    if ((nestingRow = processProductionData.NestingTable.FindPrimaryKey(nestBarRow.NES_ID)) == null || nestingRow.NES_TYP.ToInt32(0) != 2)//ce n'est pas un test avec plusieurs résultats?
                    {
                        // An unknown workshop, or one with WS_TYP 0, gets the optimizer check. Any
                        // other workshop type gets the OperationNotAuthorizedComputing message
                        // instead.
                        if ((ws = processProductionData.WsTable.FindPrimaryKey(wsId)) == null || ws.WS_TYP.ToInt32(0) == 0)
                        {
                            if ((optimizeCutting = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(nestBarRow)) != null)//barre trouvée?
                            {
                                //la ligne de découpe n'est pas celle choisie
                                if (optimizeCutting.WS_ID.ToInt32(0) != wsId)
                                {
                                    // To test another workshop, the line is copied and updates on
                                    // the copy are suspended. The copy's WS_ID is set so its Error
                                    // reflects wsId, then the copy is removed, and the real line
                                    // keeps its workshop.
                                    optimizeCuttingNew = optimizeCutting.Copy(optimizeCutting.NestDorrevikRow, true, false);
                                    optimizeCuttingNew.SuspendManagerUpdating = true;
                                    optimizeCuttingNew.WS_ID = wsId;
                                    errorMessage = optimizeCuttingNew.Error;
                                    processProductionData.OptimizeCuttingViewTable.Remove(optimizeCuttingNew);
                                }
                                else
                                //la ligne de découpe est celle choisie
                                {
                                    errorMessage = optimizeCutting.Error;
                                }
                            }
                        }
                        else
                        {
                            errorMessage = Traduction.TradWord("OperationNotAuthorizedComputing");
                        }
                    }
                }
            }




            return errorMessage;
        }


        public override bool AllCutLength()
        {
            // True only for a loaded bar with BAR_CTL 1. CanAddToolingForProductionEntityOnWs
            // reads BAR_CTL directly for the same test.
            NestBar_Row nestBarRow = this.GetRowAttached() as NestBar_Row;
            return (nestBarRow != null) && nestBarRow.BAR_CTL.ToInt32(0) == 1;
        }

        public override void ForceRebuildWays()
        {
            // -1 marks the cutting workshop as not yet read, and the WsIdCut getter fills it again
            // from the bar.
            base.ForceRebuildWays();
            wsIdCut = -1;
        }

        protected override ProcessingWsTyp GetProcessingType(int wsId)
        {
            // Returns PCS_WS_TYP of the first processing row of this entity at wsId, or 0 cast to
            // the enum when there is none.
            var dataProcessingRow = this.processProductionData.ProcessingTable.SelectFirst("PDE_ID=" + PDE_ID + " AND WS_ID=" + wsId);
            if (dataProcessingRow != null)
            {
                return (ProcessingWsTyp)dataProcessingRow.PCS_WS_TYP.ToInt32(0);
            }
            return 0;
        }

        /// <summary>
        /// Get the associate row in the family associate with the production entity
        /// </summary>
        /// <returns></returns>
        public override Row GetRowAttached()
        {
            // Loads the bar by PDE_KEY_1 on first use and subscribes the NST_NCOL handler once, at
            // load time. When no bar is found, null is returned and the lookup runs again on the
            // next call.
            if (rowAttached == null)
            {
                this.rowAttached = processProductionData.NestbarTable.FindPrimaryKey(productionEntityRow.PDE_KEY_1);
                if (this.rowAttached != null)
                {
                    this.rowAttached.PropertyChanged += _NestBar_PropertyChanged;
                }
            }

            return rowAttached;
        }

        private void _NestBar_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Runs only when attached-change handling is not suspended and the changed property is
            // NST_NCOL. The two branches undo each other. A raw bar (state 0) loses the trim-cut
            // rows at every workshop carrying the trim-cut tooling and gets WAY_ID back from
            // WAY_ID_NEXT. A TrimCut bar gets those rows, or GWW_USI 1 on rows already there, and
            // moves WAY_ID into WAY_ID_NEXT. Other states do nothing.
            if (this.suspendAttachedChange == false)
            {
                if (e.PropertyName == NestDorrevik_Table.NST_NCOL)
                {

                    NestBar_Row nestingBarRow = this.GetRowAttached() as NestBar_Row;
                    int barState = nestingBarRow.BAR_STATE.ToInt32(0);
                    if (barState == 0)
                    {
                        if (this.processProductionData.TrimCutTooling > 0)
                        {
                            var dataRows = this.processProductionData.WstoolTable.SelectDataRows("WSTOOL_ID=" + this.processProductionData.TrimCutTooling.ToString());
                            foreach (var dataRow in dataRows)
                            {
                                WayValid_Row wayValidStockRow;
                                // The way rows used are those at the tool's workshop (WSTOOL_WS)
                                // whose GWG_ID equals the trim-cut tooling id. For each one, the
                                // trim-cut row is the row at the same way, level and workshop with
                                // that tooling.
                                var dataRowsWayValid = this.WayValidTable.SelectDataRows(WayValid_Table.WS_ID + '=' + dataRow[WsTool_Table.WSTOOL_WS] + " And " + WayValid_Table.GWG_ID + '=' + this.processProductionData.TrimCutTooling.ToString());

                                foreach (DataRow dataWayValid in dataRowsWayValid)
                                {
                                    wayValidStockRow = this.wayValidTable.SelectFirst(WayValid_Table.WAY + "=" + dataWayValid[WayValid_Table.WAY] + " and " + WayValid_Table.ORDRE + "=" + dataWayValid[WayValid_Table.ORDRE] + " and " + WayValid_Table.WS_ID + "=" + dataWayValid[WayValid_Table.WS_ID] + " and " + WayValid_Table.TOL_ID + "=" + this.processProductionData.TrimCutTooling.ToString());
                                    if (wayValidStockRow != null)
                                    {
                                        this.wayValidTable.Remove(wayValidStockRow);
                                        // WAY_ID is restored only when a next id was saved, so a
                                        // step that was never chained keeps its WAY_ID.
                                        if (dataWayValid[WayValid_Table.WAY_ID_NEXT] != DBNull.Value)
                                        {
                                            dataWayValid[WayValid_Table.WAY_ID] = dataWayValid[WayValid_Table.WAY_ID_NEXT];
                                            dataWayValid[WayValid_Table.WAY_ID_NEXT] = DBNull.Value;
                                        }
                                    }

                                }
                            }
                            // UpdateNestbar runs once, after the cleanup, and only in the raw-bar
                            // branch.
                            processProductionData.UpdateNestbar(nestingBarRow);
                        }
                    }
                    else if (barState == (int)BarState.TrimCut)
                    {

                        if (this.processProductionData.TrimCutTooling > 0)
                        {
                            var dataRows = this.processProductionData.WstoolTable.SelectDataRows("WSTOOL_ID=" + this.processProductionData.TrimCutTooling.ToString());
                            foreach (var dataRow in dataRows)
                            {
                                WayValid_Row wayValidStockRow;
                                var dataRowsWayValid = this.WayValidTable.SelectDataRows(WayValid_Table.WS_ID + '=' + dataRow[WsTool_Table.WSTOOL_WS] + " And " + WayValid_Table.GWG_ID + '=' + this.processProductionData.TrimCutTooling.ToString());
                                foreach (DataRow dataWayValid in dataRowsWayValid)
                                {
                                    wayValidStockRow = this.wayValidTable.SelectFirst(WayValid_Table.WAY + "=" + dataWayValid[WayValid_Table.WAY] + " and " + WayValid_Table.ORDRE + "=" + dataWayValid[WayValid_Table.ORDRE] + " and " + WayValid_Table.WS_ID + "=" + dataWayValid[WayValid_Table.WS_ID] + " and " + WayValid_Table.TOL_ID + "=" + this.processProductionData.TrimCutTooling.ToString());

                                    if (wayValidStockRow == null)
                                    {
                                        wayValidStockRow = new WayValid_Row(this.WayValidTable.GetTable());
                                        wayValidStockRow.ID = this.PDE_KEY_1;
                                        wayValidStockRow.GWW_WAY = dataWayValid[WayValid_Table.WAY];
                                        wayValidStockRow.GWW_LEVEL = dataWayValid[WayValid_Table.ORDRE];
                                        wayValidStockRow.WS_ID = dataWayValid[WayValid_Table.WS_ID];
                                        wayValidStockRow.TOL_ID = this.processProductionData.TrimCutTooling;
                                        wayValidStockRow.USI_QTY = 1;
                                        wayValidStockRow.USI_CUT = 1;
                                        wayValidStockRow.GWW_USI = 1;
                                        wayValidStockRow.BUNDLE_EXPLOSION = 0;
                                        wayValidStockRow.WS_TYP = dataWayValid[WayValid_Table.WS_TYP];
                                        wayValidTable.NewRow(wayValidStockRow);
                                        // Saving WAY_ID into WAY_ID_NEXT before clearing it is
                                        // what lets the raw-bar branch restore it later. The same
                                        // shift is applied whether the trim-cut row is new or
                                        // already there.
                                        dataWayValid[WayValid_Table.WAY_ID_NEXT] = dataWayValid[WayValid_Table.WAY_ID];
                                        dataWayValid[WayValid_Table.WAY_ID] = DBNull.Value;
                                    }
                                    else
                                    {
                                        wayValidStockRow.GWW_USI = 1;
                                        dataWayValid[WayValid_Table.WAY_ID_NEXT] = dataWayValid[WayValid_Table.WAY_ID];
                                        dataWayValid[WayValid_Table.WAY_ID] = DBNull.Value;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Search a rpw Nestbar to get weight and a rowOptimizeCuttingtthatpossssed the workshop cutting qty fot the basic row compare to is row passed in arguement
        /// </summary>
        /// <param name="nestBarRow"></param>
        /// <param name="wsIdCut"></param>
        /// <returns></returns>
        private NestBar_Row GetNestBarForCutWsWithQuantity(NestBar_Row nestBarRow, int wsIdCut)
        {
            // Looks for a bar already at wsIdCut that can absorb this bar's units, and returns
            // null when a new bar is needed. The search is skipped entirely when the first
            // workshop parameter read here equals 1.
            if (this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[26003242], WsParamType.Numeric).ToInt32(0) == 1)
            {
                return null;
            }

            NestBar_Row returnedNestBarRow = null;
            string[] profileIgnoredCell = new string[] { NestBar_Table.BAR_ID, NestBar_Table.BAR_PDE, NestBar_Table.BAR_PDS, NestBar_Table.BAR_PER, NestBar_Table.BAR_EXP, NestItem_Table.ITM_ID };
            DataRow[] dataRowsNestbar = processProductionData.NestbarTable.SelectDataRows(string.Format("WS_ID={0}", wsIdCut));

            if (dataRowsNestbar != null)
            {
                foreach (DataRow dataRowNestbar in dataRowsNestbar)
                {
                    // A candidate must share NES_ID and trimmed CUT_ID with this bar and be a
                    // different row, and neither bar may belong to a bundle.
                    if (dataRowNestbar["NES_ID"].ToInt32(0) == nestBarRow["NES_ID"].ToInt32(0)
                        && dataRowNestbar != nestBarRow.DataRow
                        && dataRowNestbar["CUT_ID"].ToString().Trim() == nestBarRow["CUT_ID"].ToString().Trim()
                        && dataRowNestbar["BDL_ID"] == DBNull.Value && nestBarRow["BDL_ID"] == DBNull.Value)
                    {
                        var dataRowsNestIdem = processProductionData.NestItemTable.SelectDataRows(string.Format("BAR_ID={0}", dataRowNestbar[NestBar_Table.BAR_ID]), NestItem_Table.ITM_ORD);
                        var dataRowsNestIdemNestBar = processProductionData.NestItemTable.SelectDataRows(string.Format("BAR_ID={0}", nestBarRow.BAR_ID), NestItem_Table.ITM_ORD);

                        // The items must match in count and, taken pairwise in ITM_ORD order, in
                        // every column except those named in profileIgnoredCell. object.Equals
                        // treats two DBNull values as equal, and two bars with no items match.
                        if ((dataRowsNestIdem != null ? dataRowsNestIdem.Length : 0) == (dataRowsNestIdemNestBar != null ? dataRowsNestIdemNestBar.Length : 0))
                        {
                            bool newRow = true;
                            if (dataRowsNestIdem != null)
                            {
                                for (int i = 0; i < dataRowsNestIdem.Length; i++)
                                {
                                    for (int j = 0; j < dataRowsNestIdem[i].Table.Columns.Count; j++)
                                    {
                                        string columnName = dataRowsNestIdem[i].Table.Columns[j].ColumnName;
                                        if (!profileIgnoredCell.Contains(columnName))
                                        {
                                            if (!object.Equals(dataRowsNestIdem[i][columnName], dataRowsNestIdemNestBar[i][columnName]))
                                            {
                                                newRow = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (!newRow)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (newRow)
                            {
                                // When the packet parameter read here is 1, the profile's packet
                                // size also limits the merge. The last entry of GetNbBarOnPacket
                                // is the maximum, or 1 when the list is empty, and the combined
                                // quantity must stay strictly below it. Example: 3 + 4 = 7 is
                                // accepted with a maximum of 8, and 4 + 4 = 8 is refused.
                                if (this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[2695], WsParamType.Numeric).ToInt32(0) == 1)
                                {
                                    Neststk_Row neststkRow = processProductionData.OptimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID.ToInt32(0));
                                    if (neststkRow != null)
                                    {
                                        Profile_Row profileRow = processProductionData.OptimizeCuttingViewTable.ProfileTable.FindPrimaryKey(neststkRow.PRF_ID.ToInt32(0));
                                        if (profileRow != null)
                                        {
                                            List<int> bradavanNbBarsMax = profileRow.GetNbBarOnPacket(this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[2691], WsParamType.Numeric).ToDouble(0), this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[251], WsParamType.Numeric).ToDouble(0), false, this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[243], WsParamType.Numeric).ToBoolean(false), this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[260], WsParamType.Numeric).ToBoolean(false), this.GetWeight(), this.processProductionData.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(wsIdCut, LocalDataCache.Parameter[212], WsParamType.Numeric).ToDouble(0));
                                            int maxBarPacket = 1;
                                            if (bradavanNbBarsMax.Count > 0)
                                            {
                                                maxBarPacket = bradavanNbBarsMax[bradavanNbBarsMax.Count - 1];
                                            }
                                            if (nestBarRow.BAR_QTY.ToInt32(0) + dataRowNestbar[NestBar_Table.BAR_QTY].ToInt32(0) < maxBarPacket)
                                            {
                                                returnedNestBarRow = dataRowNestbar.ToSpRow<NestBar_Row>();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without the packet limit, any matching candidate is
                                    // accepted.
                                    returnedNestBarRow = dataRowNestbar.ToSpRow<NestBar_Row>();
                                }
                            }
                        }
                    }
                }
            }

            // The loop does not stop at a match, so when several bars qualify, the last one found
            // is returned.
            return returnedNestBarRow;
        }
        /// <summary>
        /// Create a rowNest lié a une ligne de découpe
        /// </summary>
        /// <param name="nestBarRow"></param>
        /// <param name="wsIdCut"></param>
        /// <returns></returns>
        private NestBar_Row CopyRowOnCutting(NestBar_Row nestBarRow, int wsIdCut)
        {
            // Creates a bar in the same nesting and stock entry at wsIdCut, numbered one past the
            // nesting's bar count: a nesting holding 4 bars gives BAR_IDT 5. BAR_NCOL and
            // BAR_STATE are carried over when those columns exist. The quantity is left to the
            // caller.
            NestBar_Row nestBarRowCut = new NestBar_Row(nestBarRow.Table.GetTable());
            nestBarRowCut.NES_ID = nestBarRow.NES_ID;
            nestBarRowCut.NST_ID = nestBarRow.NST_ID;
            nestBarRowCut.WS_ID = wsIdCut;
            var dataAffected = nestBarRow.Table.SelectDataRows(string.Format(NestBar_Table.NES_ID + "={0}", nestBarRow.NES_ID));
            nestBarRowCut.BAR_IDT = (dataAffected != null ? dataAffected.Length : 0) + 1;
            if (nestBarRow.Table.GetTable().Columns.Contains("BAR_NCOL")) nestBarRowCut["BAR_NCOL"] = nestBarRow["BAR_NCOL"];
            if (nestBarRow.Table.GetTable().Columns.Contains("BAR_STATE")) nestBarRowCut["BAR_STATE"] = nestBarRow["BAR_STATE"];

            // The bar is added before its items are copied, and each copied item takes
            // nestBarRowCut.BAR_ID as read after that add.
            nestBarRow.Table.NewRow(nestBarRowCut);
            var dataRowsNestItem = this.processProductionData.NestItemTable.SelectDataRows(string.Format("BAR_ID={0}", nestBarRow.BAR_ID));
            if (dataRowsNestItem != null)
            {
                foreach (DataRow dataRowNestItem in dataRowsNestItem)
                {
                    NestItem_Row nestItemRow = new NestItem_Row(this.processProductionData.NestItemTable.GetTable());
                    nestItemRow.BAR_ID = nestBarRowCut.BAR_ID;
                    foreach (DataColumn column in dataRowNestItem.Table.Columns)
                    {
                        string columnName = column.ColumnName;
                        // Every item column except BAR_ID and ITM_ID is copied, so the copy
                        // carries the same parts, nested-bar links and quantities as the source
                        // bar.
                        if (columnName != NestItem_Table.BAR_ID && columnName != NestItem_Table.ITM_ID)
                        {
                            nestItemRow.DataRow[columnName] = dataRowNestItem[columnName];
                        }
                    }
                    this.processProductionData.NestItemTable.NewRow(nestItemRow);
                }
            }
            return nestBarRowCut;
        }


        /// <summary>
        /// Add rec to elt prod weight value
        /// </summary>
        /// <param name="productionEntity"></param>
        /// <param name="bradavanNested"></param>
        /// <returns></returns>
        private double GetBarComp(ProductionEntity productionEntity, List<PENestdetRow> bradavanNested)
        {
            // Starts the recursive count from the bar id held in the entity's PDE_KEY_1.
            return GetBarComp(productionEntity.PDE_KEY_1.ToInt32(0), bradavanNested);
        }

        /// <summary>
        /// Add rec to elt prod weight value
        /// </summary>
        /// <param name="barId"></param>
        /// <param name="bradavanNested"></param>
        /// <returns></returns>
        private double GetBarComp(int barId, List<PENestdetRow> bradavanNested)
        {
            // Adds up ITM_QTY × PDE_NB_PART_UNI of the parts, recursing through nested bars. It
            // also fills bradavanNested, one entry per part with quantities added together. Despite its
            // name, weightMaterial holds this sum.
            double weightMaterial = 0;
            DataRow[] dataRows = processProductionData.NestItemTable.SelectDataRows(string.Format("BAR_ID={0}", barId));
            if (dataRows != null)
            {
                foreach (DataRow dataRow in dataRows)
                {
                    PENestdetRow tolNested;

                    //Ligne d'une pièce
                    if (dataRow["CPA_ID"] != DBNull.Value)
                    {
                        // Part items are read here by CPA_ID. IndexOf returns an entry already in
                        // the list, so the quantities and GUIDs of a repeated part collect on that
                        // one entry.
                        tolNested = new PENestdetRow(processProductionData.NestdetTable.FindPrimaryKey(dataRow["CPA_ID"]));
                        if (bradavanNested.IndexOf(tolNested) < 0)
                        {
                            bradavanNested.Add(tolNested);
                        }
                        else
                        {
                            tolNested = bradavanNested[bradavanNested.IndexOf(tolNested)];
                        }
                        // A GUID is added only when both PDE_ID_CHD and BDL_ID_CHD are set.
                        if (!dataRow["PDE_ID_CHD"].IsNullOrDbNull() && !dataRow["BDL_ID_CHD"].IsNullOrDbNull())
                        {
                            if (tolNested.Guid == null)
                            {
                                tolNested.Guid = new List<NestdetGuid>();
                            }
                            tolNested.Guid.Add(new NestdetGuid(dataRow[NestItem_Table.CPA_ID].ToInt32(0), dataRow[NestItem_Table.PDE_ID_CHD].ToInt32(0), dataRow[NestItem_Table.BDL_ID_CHD].ToInt32(0), dataRow[NestItem_Table.BDL_TYP_CHD].ToInt32(0)));
                        }
                        tolNested.Qty += dataRow["ITM_QTY"].ToInt32(0);

                        // The part's production entity must exist, because PDE_NB_PART_UNI is read
                        // without a check. Example: ITM_QTY 3 with PDE_NB_PART_UNI 2 adds 3 × 2 =
                        // 6.
                        Production_Entity_Row prodEntityPart = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, dataRow[NestItem_Table.CPA_ID].ToInt32(0));
                        weightMaterial += dataRow["ITM_QTY"].ToInt32(0) * prodEntityPart.PDE_NB_PART_UNI.ToDouble(0);

                        //Recherche dans les composition inférieur
                    }
                    else if (dataRow["BAR_IDS"] != DBNull.Value)
                    {
                        // A nested bar adds its own sum with no depth limit, and its parts join
                        // the same list.
                        weightMaterial += GetBarComp(dataRow["BAR_IDS"].ToInt32(0), bradavanNested);
                    }
                }
            }
            return weightMaterial;
        }

        /// <summary>
        /// Can the ws given available with the way thank to un toolingAlreadydone
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="way"></param>
        /// <param name="bradavanTolPstAlreadyDone"></param>
        /// <returns></returns>
        private bool TestWsIsInListWayOfProdEntity(int wsId, int way, List<int> bradavanTolPstAlreadyDone)
        {
            Ws_Row ws = null;
            var dataWayValid = wayValidTable.SelectDataRows("GWW_WAY=" + way.ToString() + " and " + WayValid_Table.WS_ID + '=' + wsId);
            if (dataWayValid.Length > 0)
            {
                var dataRowsWayValid = wayValidTable.SelectDataRows(WayValid_Table.GWW_WAY + "=" + way.ToString() + " and " + WayValid_Table.WS_ID + '=' + dataWayValid[0][WayValid_Table.WAY_ID]);
                int wsIdLast = -1;
                foreach (DataRow dataRowWayValid in dataRowsWayValid)
                {
                    if (dataRowWayValid[WayValid_Table.WAY_ID_NEXT].ToInt32(0) != wsIdLast && bradavanTolPstAlreadyDone.IndexOf(dataRowWayValid[WayValid_Table.TOL_ID].ToInt32(0)) < 0)
                    {
                        wsIdLast = dataRowWayValid[WayValid_Table.WAY_ID_NEXT].ToInt32(0);
                        ws = this.processProductionData.WsTable.FindPrimaryKey(wsIdLast);

                        if (ws != null && ws.WS_END_CTL.ToInt32(0) == 1) return false;
                    }
                }
            }
            ws = this.processProductionData.WsTable.FindPrimaryKey(wsId);
            return ws != null && ws.WS_END_CTL.ToInt32(0) == 1;

        }

        /// <summary>
        /// Get the weight of a part using it guid
        /// </summary>
        /// <param name="nestItemTable"></param>
        /// <param name="nestdetTable"></param>
        /// <param name="barId"></param>
        /// <returns></returns>
        public static double GetPartWeight(NestItem_Table nestItemTable, Nestdet_Table nestdetTable, int barId)
        {
            // Groups every item of nestItemTable by BAR_ID in one pass, so the overload below can
            // find the items of a bar and of its nested bars by key.
            var dico = new Dictionary<int, List<NestItem_Row>>();
            foreach (NestItem_Row nestItemRow in nestItemTable)
            {
                if (!dico.ContainsKey(nestItemRow.BAR_ID.ToInt32(0)))
                {
                    dico.Add(nestItemRow.BAR_ID.ToInt32(0), new List<NestItem_Row>());
                }
                dico[nestItemRow.BAR_ID.ToInt32(0)].Add(nestItemRow);

            }
            return GetPartWeight(dico, nestdetTable, barId);
        }

        /// <summary>
        /// Get the weight of a part using it guid
        /// </summary>
        /// <param name="nestItemDic"></param>
        /// <param name="nestdetTable"></param>
        /// <param name="barId"></param>
        /// <returns></returns>
        public static double GetPartWeight(Dictionary<int, List<NestItem_Row>> nestItemDic, Nestdet_Table nestdetTable, int barId)
        {
            double value = 0;


            // Sums PCE_PDS × ITM_QTY over the bar's part items. A bar with no items, or a part
            // missing from nestdetTable, adds 0.
            if (nestItemDic.ContainsKey(barId))
            {
                foreach (NestItem_Row nestItemRow in nestItemDic[barId])
                {
                    if (nestItemRow.NED_ID.IsNullOrDbNull())
                    {
                        if (!nestItemRow.BAR_IDS.IsNullOrDbNull())
                        {
                            if (nestItemDic.ContainsKey(nestItemRow.BAR_IDS.ToInt32(0)))
                            {
                                foreach (NestItem_Row nestItemRowNested in nestItemDic[nestItemRow.BAR_IDS.ToInt32(0)])
                                {
                                    Nestdet_Row nestdetRowNested = nestdetTable.FindPrimaryKey(nestItemRowNested.NED_ID);
                                    if (nestdetRowNested != null)
                                    {
                                        // A nested bar's parts are weighted by the outer item's
                                        // ITM_QTY times their own. Only one level is
                                        // resolved.
                                        value += nestdetRowNested.PCE_PDS.ToDouble(0) * nestItemRow.ITM_QTY.ToDouble(0) * nestItemRowNested.ITM_QTY.ToDouble(0);
                                    }
                                }
                                // Example: a nested bar held twice (ITM_QTY 2) with a part of
                                // weight 2.5 used three times adds 2.5 × 2 × 3 = 15. continue
                                // skips the NED_ID lookup for the outer item.
                                continue;
                            }
                        }
                    }
                    // Part items reach this lookup, and so does a nested bar item whose bar has no
                    // entry in the dictionary.
                    Nestdet_Row nestdetRow = nestdetTable.FindPrimaryKey(nestItemRow.NED_ID);
                    if (nestdetRow != null)
                    {
                        value += nestdetRow.PCE_PDS.ToDouble(0) * nestItemRow.ITM_QTY.ToDouble(0);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Update nb part
        /// </summary>
        /// <returns></returns>
        public void UpdateNbPart()
        {
            // Replaces the cached nestdet list while computing PDE_NB_PART_UNI, so the list and
            // the count come from the same pass.
            bradavanPeNestdetRow = new List<PENestdetRow>();
            productionEntityRow.PDE_NB_PART_UNI = GetBarComp(this, bradavanPeNestdetRow);
        }

        /// <summary>
        /// Update Weight
        /// </summary>
        /// <returns></returns>
        public void UpdateWeight()
        {
            double density = 0;
            // Finds the bar's stock entry. A cut bar with none uses the stock of the bar named by
            // its first item's BAR_IDS. The weight then comes from the parts when
            // Param.FeedbackBarWeight is FeedbackChild, from the plate offcut when the stock has a
            // PLO_ID above 0, and otherwise from the profile for the stock's length and width.
            // When no stock is found, PDE_PDS keeps its value.
            Neststk_Row neststk_Row = processProductionData.NestDorrevikTable.FindPrimaryKey(((NestBar_Row)GetRowAttached()).NST_ID);
            if (neststk_Row == null)
            {
                //barre de découpe
                DataRow[] barItems = processProductionData.NestItemTable.SelectDataRows(NestItem_Table.BAR_ID + '=' + ((NestBar_Row)GetRowAttached()).BAR_ID);
                // The bar needs at least one item here, because the first item is read without
                // checking the array's length.
                NestBar_Row nestBarRow = processProductionData.NestbarTable.FindPrimaryKey(barItems[0][NestItem_Table.BAR_IDS]);
                if (nestBarRow != null)
                {
                    if (nestBarRow.NST_ID != DBNull.Value)
                    {
                        neststk_Row = processProductionData.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID);
                    }
                }
            }



            if (neststk_Row != null)
            {
                if (Param.FeedbackBarWeight == BarWeight.FeedbackChild)
                {
                    productionEntityRow.PDE_PDS = GetPartWeight(processProductionData.NestItemTable, processProductionData.NestdetTable, ((NestBar_Row)GetRowAttached()).BAR_ID.ToInt32(0));
                }
                else if (!neststk_Row.PLO_ID.IsNullOrDbNull() && neststk_Row.PLO_ID.ToInt32(0) > 0)
                {
                    PlateOffcut_Row offcutRow = PlateOffcut_Factory.GetById(neststk_Row.PLO_ID.ToInt32(0)).FirstOrDefault();
                    if (offcutRow != null)
                    {
                        productionEntityRow.PDE_PDS = offcutRow.PLO_PDS;
                    }
                }
                else
                {
                    Profile_Row profile_Row = processProductionData.ProfileTable.FindPrimaryKey(neststk_Row.PRF_ID);

                    // 7.85 is used when the stock has no MAT_ID. Otherwise the material's MAT_DENS
                    // replaces it, and an empty MAT_DENS gives 0.
                    density = 7.85;
                    if (neststk_Row.MAT_ID != DBNull.Value)
                    {
                        density = ((Material_Row)processProductionData.MaterialTable.FindPrimaryKey(neststk_Row.MAT_ID)).MAT_DENS.ToDouble(0);
                    }

                    // The profile weight is narrowed to float before it is stored.
                    productionEntityRow.PDE_PDS = Convert.ToSingle(profile_Row.GetWeight(neststk_Row.NST_LEN.ToDouble(0), neststk_Row.NST_WDT.ToDouble(0), density));
                }
            }
        }
        #region Methode simulation

        /// <summary>
        /// Get the workshop with the barre trims
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        internal List<int> GetListWsCutPossible(int wsId)
        {
            // Returns every workshop that shares a way with wsId. First come the distinct WAY_IDs
            // of rows at wsId, in WAY_ID order, then the distinct workshops of all rows on those
            // ways, wsId included. Example: wsId 4 on ways 10 and 11, where way 10 holds 4 and 6
            // and way 11 holds 4 and 9, gives the set {4, 6, 9}.
            List<int> listReturn = new List<int>();
            List<int> listViasPossible = new List<int>();
            DataRow[] dataRows;
            dataRows = this.WayValidTable.SelectDataRows(string.Format(WayValid_Table.WS_ID + "={0}", wsId), WayValid_Table.WAY_ID);
            if (dataRows != null)
            {
                foreach (DataRow dataRow in dataRows)
                {
                    if (listViasPossible.IndexOf(dataRow[WayValid_Table.WAY_ID].ToInt32(0)) < 0)
                    {
                        listViasPossible.Add(dataRow[WayValid_Table.WAY_ID].ToInt32(0));
                    }
                }
            }


            for (int i = 0; i < listViasPossible.Count; i++)
            {
                dataRows = this.WayValidTable.SelectDataRows(string.Format(WayValid_Table.WAY_ID + "={0}", listViasPossible[i]));
                if (dataRows != null)
                {
                    foreach (DataRow dataRow in dataRows)
                    {
                        if (listReturn.IndexOf(dataRow[WayValid_Table.WS_ID].ToInt32(0)) < 0)
                        {
                            listReturn.Add(dataRow[WayValid_Table.WS_ID].ToInt32(0));
                        }
                    }
                }
            }


            return listReturn;
        }

        internal override bool IgnoreCutting(int tolId)
        {
            // Only the trim-cut tooling can be ignored, and only on a bar whose BAR_STATE is not
            // TrimCut. Every other tooling returns false.
            if (tolId == processProductionData.TrimCutTooling)
            {

                if (GetRowAttached()["BAR_STATE"].ToInt32(0) != (int)BarState.TrimCut)
                {
                    return true;
                }


            }
            return false;
        }


        #endregion Methode simulation
    }
}
