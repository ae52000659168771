/*
 * Drives the routing of production entities for one manufacturing job. It wraps a
 * ProcessProductionData object that holds the bundle, bar, nesting, processing and
 * production-entity tables, and it loads those tables. It then gives a default processing path to
 * each bundle, to each eligible bar and to each row from
 * Nestdet_Factory.GetReaderNestdetForPartNotInBar, calling AddProcess on the matching entity each
 * time. GUI helpers query the same tables to list top-level bundles and bars and the offspring of
 * a processing, and to build handling labels. The data object's NestbarUpdate event is wired to
 * Run at construction and unwired in Dispose.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using System.Linq;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Data;
using NormeLin.Plm.Grp_Ws_Way;

namespace NormeLin.Plm.Production
{
    public partial class ProcessProductionManager
    {
        #region Event
        public event ProductionEntityBarQtyChangedEventHandler ProductionEntityBarQtyChanged;
        public event ProductionEntityDeleteEventHandler ProductionEntityDelete;
        public event NestbarUpdateHandler NestbarUpdate;
        #endregion

        #region Constructor
        /// <summary>
        /// Every constructor chains here, so the data object always exists and its NestbarUpdate
        /// event is always routed to Run until Dispose removes that handler.
        /// </summary>
        public ProcessProductionManager(OptimizeCuttingView.IHanchAutoMarkManager hanchAutoMarkManager)
        {
            this.processProductionData = new ProcessProductionData(hanchAutoMarkManager);
            this.processProductionData.NestbarUpdate += Run;
        }

        /// <summary>
        /// mefId stays 0 when only the first constructor is used; Load and
        /// InitDefaultPathProcessingForMef pass it on unchanged.
        /// </summary>
        public ProcessProductionManager(int mefId, OptimizeCuttingView.IHanchAutoMarkManager hanchAutoMarkManager)
            :this(hanchAutoMarkManager)
        {
            this.mefId = mefId;
        }

        /// <summary>
        /// DataBase is assigned only after the chained constructors have built the data object.
        /// </summary>
        public ProcessProductionManager(int mefId, SP_Database database, OptimizeCuttingView.IHanchAutoMarkManager hanchAutoMarkManager)
            : this(mefId, hanchAutoMarkManager)
        {
            this.processProductionData.DataBase = database;
        }
        #endregion
        #region Variable


        ProcessProductionData processProductionData = null;

        public ProcessProductionData ProcessProductionData
        {
            get { return processProductionData; }
        }
        private int mefId = 0;
        // The name the pieces of another version pass the manufacturing job id by.
        private int processorProduction => mefId;


        /// <summary>
        /// BradavanPcsIdExport hands out this same list instance, so callers see and can change it
        /// directly.
        /// </summary>
        private List<int> GetCmdBradavanPcsId = new List<int>();
        public List<int> BradavanPcsIdExport
        {
            get { return this.GetCmdBradavanPcsId; }
        }
        #endregion

        #region Function

        public void Clear()
        {
            this.processProductionData.Clear();
        }
        public void Load()
        {
            // Both trailing flags are passed as false.
            this.processProductionData.Load(this.mefId, false, false);
        }
        public void LoadForSupervisor()
        {
            this.processProductionData.LoadForSupervisor();
        }
        public void LoadByByObjIds(int[] objIds, int objTyp)
        {
            this.processProductionData.LoadByByObjIds(objIds, objTyp);
        }
        #endregion

        #region Assistant Function
        /// <summary>
        /// Calls PrepareProcessing, then assigns default paths in three passes: bundles, then bars
        /// with status 2 or 4, then rows from the part reader.
        /// </summary>
        public void InitDefaultPathProcessingForMef()
        {
            PrepareProcessing();
            ProductionEntity pe = null;
            // This one list is cleared before each AddProcess call, so every entity starts from an
            // empty path order.
            List<int> pathProcessingByOrderDefault = new List<int>();

            // Without a nestbar table, bundles and bars are skipped, but the part rows below are
            // still processed.
            if (this.processProductionData.NestbarTable != null)
            {
                if (this.ProcessProductionData.GestStorage)
                {
                    this.ProcessProductionData.CreateProcessStorage();
                }
                foreach (Bundle.Bundle_Row bundleRow in this.processProductionData.BundleTable)
                {
                    // Bundles with BDL_TYP of 2 or more are skipped; a missing BDL_TYP converts to
                    // 0, so those bundles are kept.
                    if (bundleRow.BDL_TYP.ToInt32(0) >= 2) continue;

                    pathProcessingByOrderDefault.Clear();
                    DataRow[] dataRows = this.processProductionData.NestbarTable.SelectDataRows(String.Format("BDL_ID={0}", bundleRow.BDL_ID));
                    // A bundle with no bars gets no process; otherwise its process uses quantity 1
                    // and the first bar's WS_ID, or 0 if that is empty.
                    if (dataRows.Length == 0) continue;

                    pe = this.processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, bundleRow.BDL_ID.ToInt32(0)).ProductionEntity;
                    pe.AddProcess(null, 1, pathProcessingByOrderDefault, dataRows[0]["WS_ID"].ToInt32(0), -1, this.mefId);
                }

                DataRow[] dataRowsNestbar = this.processProductionData.NestbarTable.SelectDataRows("BAR_STAT=4 or BAR_STAT=2");
                for (int i = 0; i < dataRowsNestbar.Length; i++)
                {
                    NestBar_Row nestBarRow = dataRowsNestbar[i].ToSpRow<NestBar_Row>();
                    pathProcessingByOrderDefault.Clear();
                    int wsId = nestBarRow.WS_ID.ToInt32(0);
                    DataRow[] dataRowWayValids;

                    pe = this.processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestBarRow.BAR_ID.ToInt32(0)).ProductionEntity;

                    // For bars with BAR_CTL 1, the workstation is dropped when no valid way
                    // matches it. For example, WS_ID 12 with no WS_ID=12 row in WayValidTable
                    // passes -1 to AddProcess.
                    if (nestBarRow.BAR_CTL.ToInt32(0) == 1)
                    {
                        dataRowWayValids = pe.WayValidTable.SelectDataRows(String.Format("WS_ID={0}", wsId), "V_Default desc");

                        if (dataRowWayValids != null && dataRowWayValids.Length == 0)
                            wsId = -1;
                    }

                    // A bar with no valid ways throws and aborts the rest of the method, while
                    // entities handled earlier keep their processes.
                    if (pe.WayValidTable.Count > 0)
                    {
                        pe.AddProcess(null, nestBarRow.BAR_QTY.ToInt32(0), pathProcessingByOrderDefault, wsId, -1, this.mefId);
                    }
                    else
                        throw (new Exception("Chemin définie pour " + pe.DisplayType + " : " + pe.DisplayName));
                }
            }

            // The finally block closes and disposes the reader even when AddProcess or a later
            // call throws.
            DbDataReader reader = Nestdet_Factory.GetReaderNestdetForPartNotInBar(this.mefId);
            try
            {
                while (reader.Read())
                {
                    pathProcessingByOrderDefault.Clear();
                    pe = this.processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Product, reader["PCE_ID"].ToInt32(0)).ProductionEntity;
                    // NDZ_QN0 gives the quantity, and WS_ID defaults to -1 when missing; a null
                    // result skips the secondary-workstation check.
                    int? wsIdMakeProduct = pe.AddProcess(null, reader["NDZ_QN0"].ToInt32(0), pathProcessingByOrderDefault, reader["WS_ID"].ToInt32(-1), -1, this.mefId);

                    if (wsIdMakeProduct != null)
                    {
                        List<int> ListActiveWayId = pe.GetWsToProductionEntityOnWay(wsIdMakeProduct.Value, true);
                        Nestdet_Row nestdetRow = pe.RowAttached as Nestdet_Row;

                        if (nestdetRow != null)
                        {
                            // If the part's WS_ID_SEC is not among the active workstations, the
                            // code looks for the first way covering both WS_ID and WS_ID_SEC. When
                            // that way id is 0 or more, the active list is rebuilt from it.
                            if (nestdetRow.WS_ID_SEC != DBNull.Value && ListActiveWayId.IndexOf(nestdetRow.WS_ID_SEC.ToInt32(0)) < 0)
                            {
                                List<int> wsHands = new List<int>();
                                int wayId;
                                wsHands.Add(nestdetRow.WS_ID.ToInt32(0));
                                wsHands.Add(nestdetRow.WS_ID_SEC.ToInt32(0));
                                wayId = pe.GetFirstWayForBradavanWs(wsHands);
                                if (wayId >= 0)
                                {
                                    ListActiveWayId = pe.GetWsToProductionEntityOnWay(wayId, true);
                                }
                            }
                        }

                        // Runs on the active list from the first GetWsToProductionEntityOnWay
                        // call, or on the rebuilt one when a way covering both workstations was
                        // found.
                        pe.CheckWsIdSec(ListActiveWayId, wsIdMakeProduct.Value);
                    }


                    // Subcontract tooling is added only when the global SubContracting parameter
                    // is on and the entity is a part; it gets the same path list and quantity that
                    // AddProcess received.
                    if (Param.SubContracting)
                    {
                        ProductionEntity_Part pePart = pe as ProductionEntity_Part;
                        if (pePart != null)
                            pePart.ProcessSubContractTooling(pathProcessingByOrderDefault, reader["NDZ_QN0"].ToInt32(0), this.mefId);
                    }
                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
        }

        /// <summary>
        /// Runs only PrepareProcessing, so no default paths are assigned.
        /// </summary>
        public void InitSimulationPathProcessingForMef()
        {
            PrepareProcessing();
        }
        #endregion

        #region Function For GUI 

        public List<ProductionEntity_Bundle> GetBundlePEList()
        {
            List<ProductionEntity_Bundle> bradavanPeBunDle = new List<ProductionEntity_Bundle>();
            // PDE_IDF=0 keeps entities that are not tied to a producing processing, since
            // GetProcessingOffSpringPEList matches PDE_IDF against a processing's PCS_ID.
            Production.Production_Entity_Row[] pesRow = this.ProcessProductionData.ProductionEntityTable.Select("PDE_IDF=0");
            for (int i = 0; i < pesRow.Length; i++)
            {
                Production.Production_Entity_Row peRow = pesRow[i];
                if (peRow.ProductionEntity is ProductionEntity_Bundle)
                    bradavanPeBunDle.Add(peRow.ProductionEntity as ProductionEntity_Bundle);
            }
            return bradavanPeBunDle;
        }
        public List<ProductionEntity_Bar> GetSingleBarPEList()
        {
            List<ProductionEntity_Bar> bradavanPeBunDle = new List<ProductionEntity_Bar>();
            Production.Production_Entity_Row[] pesRow = this.ProcessProductionData.ProductionEntityTable.Select("PDE_IDF=0") ;
            for (int i = 0; i < pesRow.Length; i++)
            {
                Production.Production_Entity_Row peRow = pesRow[i];
                if (peRow.ProductionEntity is ProductionEntity_Bar)
                {
                    // Lists only bars whose BAR_CTNUM is missing or not positive and whose PCE_NUM
                    // is positive. Missing values read as -1, so a bar with no PCE_NUM is
                    // excluded.
                    if ((peRow.ProductionEntity as ProductionEntity_Bar).RowAttached["BAR_CTNUM"].ToInt32(-1) <= 0 &&
                        (peRow.ProductionEntity as ProductionEntity_Bar).RowAttached["PCE_NUM"].ToInt32(-1) > 0)
                    {

                        bradavanPeBunDle.Add(peRow.ProductionEntity as ProductionEntity_Bar);
                    }
                }
            }
            return bradavanPeBunDle;
        }

        public List<CoupleProductionEntityQty> GetProcessingOffSpringPEList(Processing_Row processingSrc)
        {
            // Joins each processing to its entity links, then keeps entities whose PDE_IDF equals
            // the source PCS_ID. Each quantity is PCS_QTY times PPE_QTY, with nulls as 0; for
            // example, 3 and 4 give 12.
            var queryProcOffSpring = from processing in this.ProcessProductionData.ProcessingTable.AsEnumerable()
                                     join proc in this.processProductionData.ProcessingProdEntityTable.AsEnumerable() on processing.PCS_ID equals proc.PCS_ID
                                     join pes in this.ProcessProductionData.ProductionEntityTable.AsEnumerable() on proc.PDE_ID.ToInt32(0) equals pes.PDE_ID.ToInt32(0)
                                     where pes.PDE_IDF == processingSrc.PCS_ID
                                     select new CoupleProductionEntityQty(pes.ProductionEntity, processing.PCS_QTY.ToInt32(0) * proc.PPE_QTY.ToInt32(0));

            List<CoupleProductionEntityQty> bradavan = new List<CoupleProductionEntityQty>();
            // The query runs here, so later table changes do not alter the returned list.
            bradavan.AddRange(queryProcOffSpring);

            return bradavan;
        }

        /// <summary>
        /// Makes a nesting bon exactly five characters long. Longer values keep their last five, so
        /// "1234567" gives "34567"; shorter ones are left-padded with zeros, so "42" gives "00042".
        /// A null input throws.
        /// </summary>
        public  static string GetHandlingNestBon(string nesBon)
        {
            string pendingBon = null;
            int padingTextLength = 5;
            if (nesBon.Length > padingTextLength)
                pendingBon = nesBon.Substring(nesBon.Length - padingTextLength, padingTextLength);
            else if (nesBon.Length < padingTextLength)
                pendingBon = nesBon.PadLeft(padingTextLength, '0');
            else
                pendingBon = nesBon;

            return pendingBon;
        }

        public static string GetHandlingBarNumber(int barNumber)
        {
            return string.Format("#{0}", barNumber);
        }

        /// <summary>
        /// Builds a label such as "00042.#7" from the nesting's bon and the bar's BAR_IDT; a NES_ID
        /// with no nesting row throws InvalidOperationException.
        /// </summary>
        public string GetHandlingNameForPE(NestBar_Row nestBarRow)
        {
            string carnetBonHandling;
            string barNumberHandling;
            Nesting_Row nestingRow = this.processProductionData.NestingTable.FindById(nestBarRow.NES_ID.ToInt32(0));
            if (nestingRow == null) throw new InvalidOperationException();
            
            carnetBonHandling = GetHandlingNestBon(nestingRow.NES_BON.ToString());
            barNumberHandling = GetHandlingBarNumber(nestBarRow.BAR_IDT.ToInt32(0));

            return string.Format("{0}.{1}", carnetBonHandling, barNumberHandling);
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only the event handler is removed; the data object itself is neither cleared nor
            // released.
            if (this.processProductionData != null)
                this.processProductionData.NestbarUpdate -= Run;
        }

        #endregion
    }
}
