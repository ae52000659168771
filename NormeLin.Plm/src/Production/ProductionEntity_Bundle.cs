/*
 * Represents a production entity for a bundle of nest bars that share a nesting and a BDL_ID, tied
 * to a Bundle_Row that is looked up from PDE_KEY_1. Its bar list is loaded lazily from the nest
 * bar table, and most queries (length, weight, way lists, cut checks) combine the answers of those
 * bars. GetNewBundleToNewWay splits a bundle of several bars: it keeps the first bar, creates one
 * bundle and one production entity for each other bar, rebuilds their processing chains over the
 * stations found by walking the processing-source links, and then drops those bars from the list.
 * Routing helpers decide whether a station works as storage for the bundle, and Get_ErrorMessage
 * checks whether all bars can be bundled at a common cut station. All reads and writes go through
 * the tables of the shared ProcessProductionData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Ws_Storage;
using NormeLin.Plm.WSPARAM;

namespace NormeLin.Plm.Production
{

    /// <summary>
    /// Faisceau
    /// </summary>
    public class ProductionEntity_Bundle : ProductionEntityBarBundle
    {

        #region Membre
        /// <summary>
        /// Null until the BradavanProductionEntityBar getter first fills it, and set back to null
        /// by Reset so that the next read reloads the bars. GetNewBundleToNewWay, Get_ErrorMessage
        /// and CreateProcessingProdEntityForProcess read this field directly in places, so the
        /// property must have been read before them.
        /// </summary>
        private List<ProductionEntity_Bar> bradavanProductionEntityBar;

        /// <summary>
        /// Cache of the attached bundle row, filled only by the BundleRow and BundleId getters
        /// through GetRowAttached. LotNum and CreateProcessingProdEntityForProcess read the field
        /// without loading it.
        /// </summary>
        private Bundle_Row bundleRow;
        #endregion

        #region Accesseur

        /// <summary>
        /// Numéro du lot (identifiant du faisceau chargé)
        /// </summary>
        public int LotNum
        {
            get
            {
                // The field is not loaded here, so LotNum gives -1 until BundleRow or BundleId has
                // run once, even when a bundle row exists.
                if (bundleRow != null)
                    return bundleRow.BDL_ID.ToInt32(-1);
                return -1;
            }
        }

        /// <summary>
        /// Identifiant de l'imbrication de l'entité de production
        /// </summary>
        public int NestId
        {
            get
            {
                // Taken from the production entity row, not from the bundle row, so it is
                // available before the bundle row has been resolved.
                if (productionEntityRow != null)
                    return productionEntityRow.NES_ID.ToInt32(-1);
                return -1;
            }
        }

        /// <summary>
        /// Liste des barres d'un faisceau
        /// </summary>
        public List<ProductionEntity_Bar> BradavanProductionEntityBar
        {
            get
            {
                // The first read builds the list from the nest bar table. Later reads return the
                // same list until Reset clears it.
                if (bradavanProductionEntityBar == null)
                    FillProductionEntityBarList();
                return bradavanProductionEntityBar;
            }
        }

        /// <summary>
        /// indique si production nécessite un pointage
        /// </summary>
        public override object PDE_BOO_NEED_CHECK
        {
            get { return base.PDE_BOO_NEED_CHECK; }
            set
            {
                // Bars are marked only when the new value differs from the current one and
                // converts to 1. Any other value is stored on the bundle alone, and the bars keep
                // their own flags.
                if (PDE_BOO_NEED_CHECK != value)
                    if (value.ToInt32() == 1)
                        foreach (var productionEntityBar in BradavanProductionEntityBar)
                            productionEntityBar.PDE_BOO_NEED_CHECK = 1;
                // The bundle's own flag is always written, whether or not the bars were updated.
                base.PDE_BOO_NEED_CHECK = value;
            }
        }

        /// <summary>
        /// Identifiant de poste de coupe du faisceau
        /// </summary>
        public override int WsIdCut
        {
            get
            {
                // Takes the WS_ID of the first nest bar row that has no PCS_ID_CUT and whose
                // C_NES_ID equals PDE_KEY_1. When nothing matches, the value stored earlier in
                // wsIdCut is returned unchanged, and a missing WS_ID becomes 0.
                var nestBarRowCollection = processProductionData.NestbarTable.SelectDataRows(string.Format("PCS_ID_CUT#IS NULL#AND C_NES_ID#=#{0}", PDE_KEY_1));
                if (nestBarRowCollection != null)
                    if (nestBarRowCollection.Length > 0)
                        wsIdCut = nestBarRowCollection[0]["WS_ID"].ToInt32(0);
                return wsIdCut;
            }
        }


        /// <summary>
        /// renvoi la row courante de bundle
        /// </summary>
        public Bundle_Row BundleRow
        {
            get
            {
                // The lookup runs only while the cache is empty. If the attached row is not a
                // Bundle_Row, the cast gives null and the lookup runs again on the next read.
                if (bundleRow == null)
                    bundleRow = GetRowAttached() as Bundle_Row;
                return bundleRow;
            }
        }

        /// <summary>
        /// Identifiant du faisceau
        /// </summary>
        public int BundleId
        {
            get
            {
                if (bundleRow == null)
                    bundleRow = GetRowAttached() as Bundle_Row;
                if (bundleRow != null)
                    return bundleRow.BDL_ID.ToInt32(0);
                // This point is reached only when no bundle row could be resolved. LotNum then
                // reads the same null field, so the result is -1.
                return LotNum;
            }
        }

        #endregion

        #region Constructeur
        public ProductionEntity_Bundle(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
            : base(productionEntityRow, processProductionData)
        {
            // No attached row is supplied here. GetRowAttached later finds it in the bundle table
            // from PDE_KEY_1.
            displayType = "P";
        }

        public ProductionEntity_Bundle(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
            : base(productionEntityRow, row, processProductionData)
        {
            // The row is handed to the base constructor, and only the display type differs from
            // the other constructor.
            displayType = "Pc";
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Splits the bundle so that only its first bar stays in it. Each other bar gets a new
        /// Bundle_Row placed right after this one, a new bundle production entity, a processing
        /// copied from this bundle's processing, and a fresh chain of processes over the stations
        /// this bundle has passed. The returned list holds the new entities, and it is empty
        /// whenever any guard below fails.
        /// </summary>
        public List<ProductionEntity> GetNewBundleToNewWay(int wsIdDest)
        {
            List<ProductionEntity> bradavanProductionEntity = new List<ProductionEntity>();

            // A bundle with one bar or less is never split, and the list is then returned empty.
            // The field is read directly, so BradavanProductionEntityBar must have been loaded before
            // the call.
            if (bradavanProductionEntityBar.Count > 1)
            {
                // Way rows that start at the destination station, sorted so that the first row has
                // the smallest GWW_WAY_MAX.
                var dataRowsDest = WayValidTable.SelectDataRows(string.Format("GWW_WS_START = {0}", wsIdDest), "GWW_WAY_MAX ASC");
                if (dataRowsDest != null)
                    if (dataRowsDest.Length > 0)
                    {
                        // The smallest GWW_WAY_MAX is kept in startWs. Later, for each new bundle,
                        // it is replaced by GetFirstWayForBradavanWs.
                        int startWs = dataRowsDest[0]["GWW_WAY_MAX"].ToInt32(0);
                        // The split goes on only if this second query, on the same way table,
                        // returns no rows.
                        var dataRowsStart = WayValidTable.SelectDataRows(string.Format("GWW_WAY_MAX = {0}", startWs), "GWW_WAY_MAX ASC");
                        if (dataRowsStart == null || dataRowsStart.Length == 0)
                        {
                            // This local hides the bundleRow field. It is read fresh from
                            // PDE_KEY_1 so the split works on the current bundle row.
                            var bundleRow = GetRowAttached() as Bundle_Row;
                            if (bundleRow != null)
                            {
                                #region Création du nouveau bundle

                                #region Réindexation des autres faisceaux prédécesseurs
                                // Shifts later bundles of the same nesting to open a gap for the
                                // new ones. Example: with 3 bars at BDL_ORD 2, later bundles at 3
                                // and 4 move to 5 and 6, and the new bundles take 3 and 4 as
                                // BDL_ORD + i for i = 1 and 2.
                                int decale = bradavanProductionEntityBar.Count - 1;
                                var dataRowBundle = processProductionData.BundleTable.SelectDataRows(string.Format("NES_ID#=#{0}#AND#BDL_ORD#>#{1}", bundleRow.NES_ID, bundleRow.BDL_ORD));
                                if (dataRowBundle != null)
                                    foreach (DataRow data in dataRowBundle)
                                        data["BDL_ORD"] = data["BDL_ORD"].ToInt32(0) + decale;
                                #endregion

                                // Stays -1 unless the existing processing has a child row. It
                                // becomes the PCS_ID_SRC of every new processing created below.
                                int processingIdBelow = -1;

                                //Récupération d'un processing pour le faisceau
                                Processing_Row processingRow = null;

                                // Becomes true once a processing of this entity is found in the
                                // processing table. Only then are processings copied for the new
                                // bundles.
                                bool isInsertOreder = false;

                                // Reused with a new RowFilter for each candidate PCS_ID, and
                                // disposed in the finally block.
                                DataView processingCollectionView = new DataView(processProductionData.ProcessingTable.GetTable());

                                try
                                {
                                    //Récupération d'un processing si le faisceau existe déjà 
                                    var barBundleProcessingCollection =
                                        processProductionData.ProcessingProdEntityTable.SelectDataRows(
                                            string.Format("PDE_ID#=#{0}", PDE_ID), "PCS_ID");

                                    // The loop runs over barBundleProcessingCollection, and it
                                    // skips consecutive duplicate PCS_ID values. This relies on
                                    // that collection being sorted by PCS_ID.
                                    for (int i = 0; i < (barBundleProcessingCollection?.Length ?? 0); i++)
                                        if (i == 0 || barBundleProcessingCollection[i]["PCS_ID"].ToInt32(0) !=
                                            barBundleProcessingCollection[i - 1]["PCS_ID"].ToInt32(0))
                                        {
                                            // Keeps only the processing rows that have this PCS_ID
                                            // and belong to this entity. The loop stops at the
                                            // first PCS_ID that has one.
                                            processingCollectionView.RowFilter = string.Format("PCS_ID = {0} AND PDE_ID = {1}", barBundleProcessingCollection[i]["PCS_ID"].ToString(), PDE_ID?.ToString());
                                            isInsertOreder = processingCollectionView.Count > 0;
                                            if (isInsertOreder)
                                                break;
                                        }

                                    if (isInsertOreder)
                                    {
                                        // processingRow is the template for the processings of the
                                        // new bundles. The first child reached through the
                                        // "PCS_ID" relation supplies processingIdBelow.
                                        processingRow = processProductionData.ProcessingTable.FindPrimaryKey(processingCollectionView[0]["PCS_ID"]);
                                        var dataRowProcessingBelow = processingRow.DataRow.GetChildRows("PCS_ID");
                                        if (dataRowProcessingBelow != null)
                                            if (dataRowProcessingBelow.Length > 0)
                                                processingIdBelow = dataRowProcessingBelow[0]["PCS_ID"].ToInt32(0);
                                    }

                                    // The entity's last processing is the point from which the
                                    // station chain is walked back. It must resolve to an existing
                                    // row, because WS_ID and its child rows are read from it
                                    // without a null check.
                                    int id = GetLastProcessingId(false)[0];
                                    var currentProcessingBefore = processProductionData.ProcessingTable.FindPrimaryKey(id);

                                    //Postes parcourus par le faisceau jusqu'au processing courant
                                    List<int> bradavanWs = new List<int>();
                                    // The current station goes in first, and predecessors are
                                    // inserted before it, so the list ends with this station.
                                    bradavanWs.Add(currentProcessingBefore.WS_ID.ToInt32(0));

                                    using (DataView processingSrcView = new DataView(processProductionData.ProcessingSrcTable.GetTable()))
                                    {
                                        processingSrcView.RowFilter = "PCS_ID = " + id.ToString();
                                        // This walks the processing-source chain backwards from
                                        // the last processing. It adds the station of each
                                        // predecessor owned by an entity with a higher PDE_ID than
                                        // this one, so bradavanWs lists stations from the earliest to
                                        // the current one. Setting the filter to -1 ends the loop.
                                        while (processingSrcView.Count > 0)
                                        {
                                            // The source processing row is found by its id. When
                                            // it is missing, the else branch ends the walk.
                                            var processingRowSrc = processProductionData.ProcessingTable.FindById(processingSrcView[0]["PCS_ID_SRC"].ToInt32(0));
                                            if (processingRowSrc != null && processingRowSrc.PDE_ID.ToInt32(0) > PDE_ID.ToInt32(0))
                                            {
                                                bradavanWs.Insert(0, processingRowSrc.WS_ID.ToInt32(0));
                                                processingSrcView.RowFilter = "PCS_ID = " + processingRowSrc["PCS_ID"]?.ToString();
                                            }
                                            else
                                                processingSrcView.RowFilter = "PCS_ID = -1";
                                        }
                                    }

                                    // Only bar 0 stays in this bundle, so the bundle's part count
                                    // becomes that bar's count.
                                    PDE_NB_PART_UNI = bradavanProductionEntityBar[0].PDE_NB_PART_UNI;

                                    List<int> bradavanToolingAlreadyDo = new List<int>();

                                    // Starts at 1 because bar 0 stays in this bundle. Each later
                                    // bar gets its own bundle, entity and processing chain.
                                    for (int i = 1; i < bradavanProductionEntityBar.Count; i++)
                                    {
                                        // A bar whose attached row is not a NestBar_Row gets no
                                        // new bundle, but it is still removed from the list after
                                        // the loop.
                                        var nestBarRow = bradavanProductionEntityBar[i].RowAttached as NestBar_Row;
                                        if (nestBarRow != null)
                                        {
                                            var bundleRowNew = new Bundle_Row(processProductionData.BundleTable.GetTable());
                                            bundleRowNew.NES_ID = bundleRow.NES_ID;
                                            // BDL_ORD + i lands in the gap opened by the shift
                                            // above, so the new bundles follow this one in bar
                                            // order.
                                            bundleRowNew.BDL_ORD = bundleRow.BDL_ORD.ToInt32(0) + i;

                                            //Ajout du faisceau
                                            processProductionData.BundleTable.NewRow(bundleRowNew);

                                            // The bar is moved to the new bundle by copying its
                                            // BDL_ID once the new row has been added to the bundle
                                            // table.
                                            nestBarRow.BDL_ID = bundleRowNew.BDL_ID;

                                            //création de l'entité de production
                                            var productionEntityNew = processProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bundle, bundleRowNew, processProductionData);

                                            // The new entity starts with the part count of the bar
                                            // it holds.
                                            productionEntityNew.PDE_NB_PART_UNI = bradavanProductionEntityBar[i].PDE_NB_PART_UNI.ToDouble(0);

                                            bradavanProductionEntity.Add(productionEntityNew);

                                            //ajout d'une gamme de fabrication
                                            Processing_Row currentProcessing = null;

                                            // Only when a processing of this bundle was found.
                                            // Otherwise the new bundle gets no copied processing,
                                            // and its chain below starts with no predecessor.
                                            if (processingRow != null)
                                            {
                                                //suppression des processing et gamme de fabrication au faisceau 
                                                var dataRowsProcessingsProdEntity = processProductionData.ProcessingProdEntityTable.SelectDataRows(string.Format("PCS_ID = {0}", processingRow.PCS_ID));

                                                // Removes every link to the template processing.
                                                // After the first bar has been handled there are
                                                // none left, so later passes remove nothing.
                                                foreach (var x in dataRowsProcessingsProdEntity)
                                                {
                                                    var processingProdEntityRow = x.ToSpRow<Processing_Prod_Entity_Row>();

                                                    if (processingProdEntityRow != null)
                                                        processProductionData.ProcessingProdEntityTable.Remove(processingProdEntityRow);
                                                }


                                                //création des processing pour les barres du faisceaux
                                                var processingRowNew = new Processing_Row(processProductionData.ProcessingTable.GetTable(), processingRow);
                                                // The copy built from the template is given the
                                                // bar's PDE_ID and a quantity of 1.
                                                processingRowNew.PDE_ID = bradavanProductionEntityBar[i].PDE_ID;
                                                processingRowNew.PCS_QTY = 1;

                                                processProductionData.ProcessingTable.NewRow(processingRowNew);

                                                var processingProdEntityRowNew = new Processing_Prod_Entity_Row(
                                                    processProductionData.ProcessingProdEntityTable.GetTable());
                                                processingProdEntityRowNew.PCS_ID = processingRowNew.PCS_ID;
                                                // The link row points at the new bundle entity, not
                                                // at the bar that the processing row was given.
                                                processingProdEntityRowNew.PDE_ID = productionEntityNew.PDE_ID;
                                                processingProdEntityRowNew.WS_ID = processingRowNew.WS_ID;
                                                processingProdEntityRowNew.PPE_QTY = 1;

                                                processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRowNew);

                                                currentProcessing = processingRowNew;

                                                var processingSourceRow = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                                                //Lien entre les processing
                                                processingSourceRow.PCS_ID = processingRowNew.PCS_ID;
                                                // Connects the new processing to the processing
                                                // found under the template. The value is -1 when the
                                                // template had no child.
                                                processingSourceRow.PCS_ID_SRC = processingIdBelow;
                                                processingSourceRow.PSS_QTY = 1;
                                                processProductionData.ProcessingSrcTable.NewRow(processingSourceRow);
                                            }

                                            // Chooses the way for the new bundle from the stations
                                            // collected above.
                                            startWs = productionEntityNew.GetFirstWayForBradavanWs(bradavanWs);

                                            //construction de la nouvelle gamme de fabrication
                                            bradavanToolingAlreadyDo.Clear();
                                            int incTolOrder = -1;
                                            // Starts one below the tooling order of the first
                                            // matching way row, so the first increment in the loop
                                            // gives that order. Example: GWW_TOL_ORD 4 gives 3,
                                            // and the stations then get 4, 5, 6 and so on. With no
                                            // row it starts at -1, and the first station gets 0.
                                            var dataRowTol = WayValidTable.SelectDataRows(string.Format("GWW_WAY_MAX#=#{0}#AND GWW_WS_START#=#{1}", startWs, bradavanWs[0]), "GWW_TOL_ORD");
                                            if (dataRowTol != null)
                                                if (dataRowTol.Length > 0)
                                                    incTolOrder = dataRowTol[0]["GWW_TOL_ORD"].ToInt32(0) - 1;
                                            bool isNewProdProcessAddWs = false;

                                            foreach (var way in bradavanWs)
                                            {
                                                incTolOrder++;
                                                // Each call gets the processing returned by the one
                                                // before, so the stations are chained in the order
                                                // of bradavanWs.
                                                currentProcessing = productionEntityNew.CreateProcess(currentProcessing, way, 1, startWs, bradavanToolingAlreadyDo, incTolOrder, processProductionData.MefId, out isNewProdProcessAddWs);
                                            }

                                            //suppression de l'entité de production du processing du faisceau 
                                            var dataRowProcessingEntity = processProductionData.ProcessingProdEntityTable.FindDataRow(id, bradavanProductionEntityBar[i].PDE_ID.ToInt32(0));
                                            if (dataRowProcessingEntity != null)
                                            {
                                                var processingProdEntityRow = dataRowProcessingEntity.ToSpRow<Processing_Prod_Entity_Row>();
                                                processProductionData.ProcessingProdEntityTable.Remove(processingProdEntityRow);
                                            }

                                            //Permutation des processings suivants
                                            var childrenP = currentProcessingBefore.DataRow.GetChildRows("PCS_ID");
                                            if (childrenP != null)
                                                foreach (var dataRow in childrenP)
                                                {
                                                    var processingRowBelow = processProductionData.ProcessingTable.FindById(dataRow["PCS_ID"].ToInt32(0));
                                                    if (processingRowBelow != null)
                                                        if (processingRowBelow.PDE_ID.ToInt32(0) ==
                                                            bradavanProductionEntityBar[i].PDE_ID.ToInt32(0))
                                                            dataRow["PCS_ID"] = currentProcessing.PCS_ID;
                                                }
                                        }
                                    }

                                    //supprimme les barres rajoutés au faisceau 
                                    for (int i = bradavanProductionEntityBar.Count - 1; i > 0; i--)
                                        bradavanProductionEntityBar.RemoveAt(i);
                                }
                                finally
                                {
                                    // Releases the view whether the split finished or threw.
                                    processingCollectionView?.Dispose();
                                }


                                #endregion
                            }
                        }
                    }
            }

            // Empty when the bundle had one bar or fewer, or when any way, bundle or processing
            // guard above failed.
            return bradavanProductionEntity;
        }


        /// <summary>
        /// Permet de mettre à jour le nb de pièces au faisceau
        /// </summary>
        public void UpdateNbPart()
        {
            // Both totals start at 0 and add up the bars' values, so an empty bundle ends with 0
            // parts and 0 weight.
            PDE_NB_PART_UNI = 0;
            PDE_PDS = 0;
            foreach (ProductionEntity_Bar productionEntityBar in BradavanProductionEntityBar)
            {
                PDE_NB_PART_UNI = PDE_NB_PART_UNI.ToDouble(0) + productionEntityBar.PDE_NB_PART_UNI.ToDouble(0);
                PDE_PDS = PDE_PDS.ToDouble(0) + productionEntityBar.PDE_PDS.ToDouble(0);
            }

        }


        /// <summary>
        /// Initialisation des valeurs par défaut de la table prod entity
        /// </summary>
        protected override void SetDefaultValue()
        {
            // The entity must be created with its bundle row attached. Otherwise it throws,
            // because PDE_KEY_1 and NES_ID cannot be filled in.
            if (rowAttached != null)
            {
                productionEntityRow.PDE_TYP = 3;
                // PDE_KEY_1 holds the bundle's BDL_ID. GetRowAttached, WsIdCut,
                // GetConditionDistinctPart and CanAddToolingForProductionEntityOnWs later use it
                // as the bundle's key.
                productionEntityRow.PDE_KEY_1 = ((Bundle_Row)rowAttached).BDL_ID;
                productionEntityRow.NES_ID = ((Bundle_Row)rowAttached).NES_ID;
                productionEntityRow.PDE_QTY = 1;
                productionEntityRow.PDE_NB_PART_UNI = 0;
            }
            else
                throw new InvalidOperationException(
                    "l'ensemble de la ligne de production doit être créé via la methode foumisseur de Production Entity Table.");
        }

        /// <summary>
        /// A bundle always reports that it needs a change of way, whatever the source and
        /// destination stations are.
        /// </summary>
        public override bool NeedChangeWay(int wsIdSrc, int wsIdDest)
        {
            return true;
        }

        public override void Reset()
        {
            base.Reset();
            // Clearing the list makes the next read of BradavanProductionEntityBar reload the bars
            // from the nest bar table.
            bradavanProductionEntityBar = null;
        }

        protected override void BuildWayValidTable()
        {
            base.BuildWayValidTable();
        }

        protected override void GetListKeyAssGuid()
        {
            // Gathers the GUIDs of every nest bar entity in this bundle, in table order and with
            // duplicates kept. Nest bars with no production entity row are skipped.
            bradavanKeyAssGuid = new List<NestdetGuid>();
            var nestBarRowCollection = processProductionData.NestbarTable.SelectDataRows(
                string.Format("nes_id#=#{0}#AND BDL_ID#=#{1}",
                    BundleRow.NES_ID, BundleRow.BDL_ID));

            if (nestBarRowCollection != null)
                foreach (var nestBarRow in nestBarRowCollection)
                {
                    ProductionEntity productionEntityNestBar = null;
                    var productionRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar,
                        nestBarRow["PDE_ID"].ToInt32(0));
                    if (productionRow != null)
                    {
                        productionEntityNestBar = productionRow.ProductionEntity;
                        foreach (var nestDetGuid in productionEntityNestBar.BradavanKeyAssGUID)
                            bradavanKeyAssGuid.Add(nestDetGuid);
                    }
                }
        }


        protected override void BuildWayErrorFull()
        {
            // way holds the last way for which an error message was computed, starting at -1 so
            // that the first row always computes one.
            int way = -1;
            base.BuildWayErrorFull();
            var bradavanWayErrorNotStocked = new List<int>();
            // Gathers the distinct ways that already have an error after the base build, so that
            // no error is added twice.
            Array.ForEach(wayError.ToArray(), wayn =>
            {
                if (bradavanWayErrorNotStocked.IndexOf(wayn.Way) < 0)
                    bradavanWayErrorNotStocked.Add(wayn.Way);
            });

            // Rows whose GWW_WAY_MAX is 7 come sorted by GWW_WAY, so rows of the same way come
            // next to each other.
            var wayValidMaxAll = WayValidTable.SelectDataRows(string.Format("GWW_WAY_MAX#=#{0}", 7), "GWW_WAY");
            if (wayValidMaxAll != null)
            {
                string errorMSg = string.Empty;
                foreach (DataRow wayValidMax in wayValidMaxAll)
                {
                    // Get_ErrorMessage runs once for each distinct way and not for every row,
                    // which works because of the GWW_WAY sort.
                    if (way != wayValidMax["GWW_WAY"].ToInt32(0))
                    {
                        way = wayValidMax["GWW_WAY"].ToInt32(0);
                        errorMSg = Get_ErrorMessage(way);
                    }

                    // The same list holds the Way of the earlier errors and the storage stations
                    // added here, so a station is skipped if it equals either kind of value.
                    if (errorMSg != string.Empty && bradavanWayErrorNotStocked.IndexOf(wayValidMax["GWW_WS_STOK"].ToInt32(0)) < 0)
                    {
                        bradavanWayErrorNotStocked.Add(wayValidMax["GWW_WS_STOK"].ToInt32(0));
                        wayError.Add(new WayErrorMessage(wayValidMax["GWW_WS_STOK"].ToInt32(0), errorMSg));
                    }
                }
            }
        }
        /// <summary>
        /// Creates a storage processing at wsId for the whole bundle, but only when at least one of
        /// its nest bars has stock linked to a station storage. It then links each bar and the
        /// source processing of each bar's stock. It returns null when nothing matches.
        /// </summary>
        protected override Processing_Row AttachProcessStorage(int wsId)
        {
            Processing_Row processStorageRow = null;

            var processStoragefilter = from nestbar in processProductionData.NestbarTable
                                       join neststk in processProductionData.NestDorrevikTable on nestbar.NST_ID equals neststk.NST_ID
                                       join wsStorage in processProductionData.WsStorageTable on neststk.STR_ID equals wsStorage.STR_ID
                                       where ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestbar.BDL_ID, 0) == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(productionEntityRow.PDE_KEY_1, 0)
                                       select new { nestbar, neststk, wsStorage };

            // Count is above 0 when the join yields any row. The projected wsId does not change
            // that count.
            if (processStoragefilter.Select(x => new { wsId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(x.wsStorage.WS_ID, 0) }).Count() > 0)
            {
                processStorageRow = new Processing_Row(processProductionData.ProcessingTable.GetTable());
                processStorageRow.PCS_WS_TYP = (int)ProcessingWsTyp.Storage;
                processStorageRow.PDE_ID = this.PDE_ID;
                processStorageRow.NB_PART = 0;
                // The storage processing carries the bundle's quantity, and each bar's own
                // quantity goes on its link row below.
                processStorageRow.PCS_QTY = PDE_QTY.ToInt32(0);
                processStorageRow.MEF_ID = processProductionData.MefId;
                processStorageRow.PCS_TYP = (int)ProcessingTyp.Process;
                processStorageRow.WS_ID = wsId;
                processProductionData.ProcessingTable.NewRow(processStorageRow);

                // One link row per bar ties every bar of the bundle to the single storage
                // processing.
                foreach (ProductionEntity_Bar bar in BradavanProductionEntityBar)
                {
                    var processingProdEntityRowStorage = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                    processingProdEntityRowStorage.PCS_ID = processStorageRow.PCS_ID;
                    processingProdEntityRowStorage.PDE_ID = bar.PDE_ID;
                    processingProdEntityRowStorage.PPE_QTY = bar.PDE_QTY.ToInt32(0);
                    processingProdEntityRowStorage.WS_ID = processStorageRow.WS_ID;

                    processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRowStorage);

                    var nestBarRow = bar.RowAttached as NestBar_Row;
                    // Each bar's attached row is expected to be a NestBar_Row, because NST_ID is
                    // read from it without a null check.
                    var productionEntityNestStock = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Stock, nestBarRow.NST_ID.ToInt32(0));

                    if (productionEntityNestStock != null)
                    {
                        //ajout de la source d'origine.
                        var dataRowsSrc = processProductionData.ProcessingTable.SelectDataRows(string.Format("PDE_ID#=#{0}", productionEntityNestStock.PDE_ID));
                        if (dataRowsSrc != null)
                            if (dataRowsSrc.Length > 0)
                            {
                                var processingSourceRow = processProductionData.ProcessingSrcTable.FindPrimaryKey(processStorageRow.PCS_ID, dataRowsSrc[0]["PCS_ID"]);

                                // The source link is created only when no row with this pair of
                                // ids exists, so a stock shared by several bars is linked once.
                                if (processingSourceRow == null)
                                {
                                    processingSourceRow = new Processing_Src_Row(processProductionData.ProcessingSrcTable.GetTable());
                                    processingSourceRow.PCS_ID = processStorageRow.PCS_ID;
                                    processingSourceRow.PCS_ID_SRC = dataRowsSrc[0]["PCS_ID"];
                                    processProductionData.ProcessingSrcTable.NewRow(processingSourceRow);
                                }
                            }
                    }
                }

            }

            return processStorageRow;
        }

        /// <summary>
        /// Retourne la row attachée courante
        /// </summary>
        /// <returns></returns>
        public override Row GetRowAttached()
        {
            // Looked up in the bundle table by PDE_KEY_1 and cached until
            // GetProductionEntityRowCut clears it.
            if (rowAttached == null)
                rowAttached = processProductionData.BundleTable.FindPrimaryKey(productionEntityRow.PDE_KEY_1);
            return rowAttached;
        }



        /// <summary>
        /// Renvoi le libellé pour l'entité production.
        /// </summary>
        /// <returns></returns>
        protected override string GetDisplayName()
        {
            // Builds "NES_BON-BDL_ORD". With NES_BON "A12" and order 3 the result is "A12-3".
            // Without a nesting row it is just "3".
            string displayName = string.Empty;
            var nestingRow = processProductionData.NestingTable.FindPrimaryKey(BundleRow.NES_ID);
            if (nestingRow != null)
                displayName = nestingRow.NES_BON + "-";
            displayName = displayName + BundleRow.BDL_ORD;
            return displayName;
        }

        /// <summary>
        /// Renvoi les postes réels des barres du faisceau (vide si une barre n'en a aucun)
        /// </summary>
        public override List<int> GetActuallyWsPart()
        {
            // Adds each bar's stations in turn, with duplicates kept. Example: [5, 8] and [5] give
            // [5, 8, 5]. If any bar has no station, the result is empty at once.
            List<int> bradavanWs = new List<int>();

            var nestBarRowCollection = processProductionData.NestbarTable.SelectDataRows(
                string.Format("nes_id#=#{0}#AND BDL_ID#=#{1}",
                    BundleRow.NES_ID, BundleRow.BDL_ID));

            if (nestBarRowCollection != null)
                foreach (DataRow nestBarRow in nestBarRowCollection)
                {
                    // The production entity row is used without a null check, so every nest bar of
                    // the bundle must have one.
                    var bradavanWsBar = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar,
                        nestBarRow["PDE_ID"].ToInt32(0)).ProductionEntity.GetActuallyWsPart();
                    if (bradavanWsBar.Count == 0)
                    {
                        bradavanWs.Clear();
                        break;
                    }
                    foreach (int ws in bradavanWsBar)
                        bradavanWs.Add(ws);
                }
            return bradavanWs;
        }

        /// <summary>
        /// Création des liens entre le processing et les entités de production
        /// </summary>
        /// <param name="processingRow"></param>
        /// <param name="check"></param>
        /// <param name="way"></param>
        /// <param name="bradavanToolingAlreadyDo"></param>
        /// <returns></returns>
        protected override bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way,
            List<int> bradavanToolingAlreadyDo)
        {
            // Returns true only when the station is handled as storage (the else branch). In that
            // case the processing is marked as storage and linked to the bars or to the bundle.
            bool updateProcessingProdEntityRow = false;
            bool isWire = false;
            Processing_Prod_Entity_Row processingProdEntityRow = null;

            bool isPossibleBundle = false;

            // A station counts as storage for the bundle when its WS_BUNDLE is 0 or when some way
            // row starts at it. GetProcessingType uses the same test.
            isPossibleBundle = processProductionData.WsTable.FindPrimaryKey(processingRow.WS_ID).WS_BUNDLE.ToInt32(0) == 0;

            if (!isPossibleBundle)
            {
                var rowsWay = WayValidTable.SelectDataRows(string.Format("GWW_WS_START#=#{0}", processingRow.WS_ID.ToInt32(0)));
                if (rowsWay != null)
                    isPossibleBundle = rowsWay.Length > 0;
            }

            // Process station: a single link row ties this bundle entity to the processing.
            if (!isPossibleBundle)
            {
                if (check)
                {
                    // With check set, an existing link of this entity to the processing is reused
                    // instead of a second one being added.
                    var dataRowsWsPp = processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), PDE_ID.ToInt32(0));
                    if (dataRowsWsPp != null)
                    {
                        processingProdEntityRow = dataRowsWsPp.ToSpRow<Processing_Prod_Entity_Row>();
                        updateProcessingProdEntityRow = true;
                    }
                }

                if (!updateProcessingProdEntityRow)
                {
                    processingProdEntityRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                    processingProdEntityRow.PCS_ID = processingRow.PCS_ID;
                    processingProdEntityRow.PDE_ID = this.PDE_ID;
                    processingProdEntityRow.WS_ID = processingRow.WS_ID;
                }
                // The quantity is set to 1 on both a reused row and a new one.
                processingProdEntityRow.PPE_QTY = 1;
                if (!updateProcessingProdEntityRow)
                    processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
            }
            else
            {
                // The processing is marked as storage before the links are built.
                processingRow.PCS_WS_TYP = (int)ProcessingWsTyp.Storage;
                var nestBarDataRowCollection = processProductionData.NestbarTable.SelectDataRows(
                    string.Format("nes_id#=#{0}#AND BDL_ID#=#{1}",
                        BundleRow.NES_ID, BundleRow.BDL_ID));

                if (nestBarDataRowCollection != null)
                {
                    // bundleRow is the field filled by the BundleRow calls just above. Links go to
                    // each bar when BDL_TYP is 0 or when the first bar's station differs from the
                    // processing station. Otherwise one link goes to the bundle as a unit.
                    if (bundleRow.BDL_TYP.ToInt32(0) == 0 ||
                        nestBarDataRowCollection[0]["WS_ID"].ToInt32(0) !=
                        processingRow.WS_ID.ToInt32(0))
                    {
                        foreach (var nestBarDataRow in nestBarDataRowCollection)
                        {
                            // Reset for each bar, so a reused link for one bar does not stop a new
                            // link being created for the next.
                            updateProcessingProdEntityRow = false;

                            var productionEntityNestBar = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar, nestBarDataRow["PDE_ID"].ToInt32(0));

                            if (check)
                            {
                                var dataRowWsPp = processProductionData.ProcessingProdEntityTable.FindDataRow(processingRow.PCS_ID.ToInt32(0), productionEntityNestBar.PDE_ID.ToInt32(0));
                                if (dataRowWsPp != null)
                                {
                                    processingProdEntityRow = dataRowWsPp.ToSpRow<Processing_Prod_Entity_Row>();
                                    updateProcessingProdEntityRow = true;
                                }
                            }
                            if (!updateProcessingProdEntityRow)
                            {
                                processingProdEntityRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                                processingProdEntityRow.PCS_ID = processingRow.PCS_ID;
                                processingProdEntityRow.PDE_ID = productionEntityNestBar.PDE_ID;
                                processingProdEntityRow.WS_ID = processingRow.WS_ID;
                            }

                            // Each bar's link takes the PDE_QTY of its nest bar row, on both
                            // reused and new rows.
                            processingProdEntityRow.PPE_QTY = nestBarDataRow["PDE_QTY"].ToInt32(0);

                            if (!updateProcessingProdEntityRow)
                                processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
                        }
                    }
                    else
                    {
                        // The processing counts quantities per unit here, because the single link
                        // stands for the whole bundle.
                        processingRow.QtyUnit = true;

                        // The bundle's entity is found again through its BDL_ID, and its PDE_ID
                        // goes on the link row.
                        var productionEntityBundle = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, bundleRow.BDL_ID.ToInt32(0));

                        processingProdEntityRow = new Processing_Prod_Entity_Row(processProductionData.ProcessingProdEntityTable.GetTable());
                        processingProdEntityRow.PCS_ID = processingRow.PCS_ID;
                        processingProdEntityRow.PDE_ID = productionEntityBundle.PDE_ID;
                        processingProdEntityRow.WS_ID = processingRow.WS_ID;

                        processingProdEntityRow.PPE_QTY = 1;

                        processProductionData.ProcessingProdEntityTable.NewRow(processingProdEntityRow);
                    }
                }

                // Reached only in the storage branch, so the caller gets true exactly when the
                // station was treated as storage.
                isWire = true;
            }
            return isWire;
        }

        /// <summary>
        /// Construit la liste des détails d'imbrication des barres du faisceau
        /// </summary>
        public override void GetListNestdetRow()
        {
            // Merges the nest detail rows of all bars in the bundle. A detail found again, as
            // judged by PENestdetRow equality through IndexOf, adds to the existing entry instead
            // of being added twice.
            bradavanPeNestdetRow = new List<PENestdetRow>();
            DataRow[] nestBarRowCollection = processProductionData.NestbarTable.SelectDataRows(string.Format("nes_id#=#{0}#AND BDL_ID#=#{1}",
                    BundleRow.NES_ID, BundleRow.BDL_ID));

            for (int i = 0; i < nestBarRowCollection.Length; i++)
            {
                // A nest bar without a production entity row throws here, because ProductionEntity
                // is read from the lookup result directly.
                var productionEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar,
                        nestBarRowCollection[i]["PDE_ID"].ToInt32(0)).ProductionEntity;
                if (productionEntity != null)
                    foreach (PENestdetRow peNestdetRow in productionEntity.BradavanPENestdetRow)
                    {
                        PENestdetRow currentPeNestdetRow = new PENestdetRow(peNestdetRow.NestdetRow);
                        if (bradavanPeNestdetRow.IndexOf(currentPeNestdetRow) >= 0)
                            currentPeNestdetRow = bradavanPeNestdetRow[bradavanPeNestdetRow.IndexOf(currentPeNestdetRow)];
                        else
                            bradavanPeNestdetRow.Add(currentPeNestdetRow);
                        // The quantity grows by the bar's PDE_QTY times the detail's Qty. Example:
                        // bars with PDE_QTY 2 and 1 that share a detail of Qty 3 add 6 and then 3
                        // to the same entry.
                        currentPeNestdetRow.Qty = currentPeNestdetRow.Qty + nestBarRowCollection[i]["PDE_QTY"].ToInt32(0) * peNestdetRow.Qty;
                    }
            }
        }

        public override double GetLength()
        {
            // The longest bar gives the bundle length. With no bars the result stays -1.
            double length = -1;
            foreach (var productionEntityBar in BradavanProductionEntityBar)
            {
                var lengthBar = productionEntityBar.Length;
                if (lengthBar > length)
                    length = lengthBar;
            }
            return length;
        }

        public override double GetWeight()
        {
            // The result is the total weight of the bars. A bundle with no
            // bars gives -1.
            double weight = BradavanProductionEntityBar.Count == 0 ? -1 : 0;
            foreach (var productionEntityBar in BradavanProductionEntityBar)
                weight = weight + productionEntityBar.Weight;

            return weight;
        }


        /// <summary>
        /// Ignores its arguments and returns the bundle itself. The cleared attached row is looked
        /// up again on the next GetRowAttached call.
        /// </summary>
        public override ProductionEntity GetProductionEntityRowCut(int wsIdCut, int qty,
            bool suspendOptimizeCuttingComputing = false, int way = -1)
        {
            rowAttached = null;
            return this;
        }

        protected override bool GetConditionDistinctPart(NestBar_Row nestBarRow)
        {
            // A nest bar belongs to this bundle when its BDL_ID equals the bundle key held in
            // PDE_KEY_1.
            return nestBarRow.BDL_ID.ToInt32(0) == PDE_KEY_1.ToInt32(0);
        }

        public override bool TestFullChildren(List<int> bradavanWs)
        {
            // True only if every bar passes. It stops at the first bar that fails and gives true
            // for a bundle with no bars.
            bool isChild = true;
            foreach (ProductionEntity_Bar productionEntityBar in BradavanProductionEntityBar)
            {
                isChild = productionEntityBar.TestFullChildren(bradavanWs);
                if (!isChild)
                    break;
            }
            return isChild;
        }

        public override HashSet<int> GetWayListMax(HashSet<int> wayListFilter,
            bool firstToolingIsCutAndMustBeInWay = true)
        {
            // Keeps only the ways that every bar allows. The result is null for a bundle with no
            // bars. Later sets are intersected into the set returned for the first bar.
            HashSet<int> bradavanWaymax = null;
            foreach (ProductionEntity_Bar productionEntityBar in BradavanProductionEntityBar)
            {
                var bradavanWaymaxBar = productionEntityBar.GetWayListMax(wayListFilter, firstToolingIsCutAndMustBeInWay);

                if (bradavanWaymax == null)
                    bradavanWaymax = bradavanWaymaxBar;
                else
                    bradavanWaymax.IntersectWith(bradavanWaymaxBar);
            }

            return bradavanWaymax;
        }


        public override string GetErrorMessageWsCut(int wsId)
        {
            // Returns the first non-empty message of any bar. With no bars it gives an empty
            // string, and if the last bar returns null the result is null.
            string message = string.Empty;
            foreach (ProductionEntity_Bar productionEntityBar in BradavanProductionEntityBar)
            {
                message = productionEntityBar.GetErrorMessageWsCut(wsId);

                if (message != null)
                    if (message != string.Empty)
                        break;
            }

            return message;
        }

        public override bool AllCutLength()
        {
            // False as soon as one bar is not fully cut to length, and true for an empty bundle.
            foreach (ProductionEntity_Bar productionEntityBar in BradavanProductionEntityBar)
                if (!productionEntityBar.AllCutLength())
                    return false;
            return true;
        }

        protected override ProcessingWsTyp GetProcessingType(int wsId)
        {
            bool isBundle = false;

            // Same storage test as CreateProcessingProdEntityForProcess. WS_BUNDLE 0, or a way row
            // that starts at the station, gives Storage.
            isBundle = processProductionData.WsTable.FindPrimaryKey(wsId).WS_BUNDLE.ToInt32(0) == 0;

            if (!isBundle)
            {
                var rowsWay = WayValidTable.SelectDataRows(string.Format("GWW_WS_START#=#{0}", wsId));
                if (rowsWay != null)
                    isBundle = rowsWay.Length > 0;
            }

            if (isBundle)
                return ProcessingWsTyp.Storage;
            return ProcessingWsTyp.Process;
        }

        /// <summary>
        /// Indique si l'outillage peut être ajouté pour le faisceau sur le poste
        /// </summary>
        /// <param name="tolId"></param>
        /// <param name="wsId"></param>
        /// <param name="bradavanToolingBefore"></param>
        /// <param name="bradavanToolingAlreadyDo"></param>
        /// <returns></returns>
        public override bool CanAddToolingForProductionEntityOnWs(int tolId, int wsId, List<int> bradavanToolingBefore,
            List<int> bradavanToolingAlreadyDo, bool addProcess, int way, Processing_Row processingSrc = null)
        {
            // Only cut toolings are limited. Any other tooling may always be added.
            if (processProductionData.BradavanToolingCut.IndexOf(tolId) >= 0)
            {
                var nestBarRowCollection = processProductionData.NestbarTable.SelectDataRows("BDL_ID#=#" + PDE_KEY_1);

                foreach (DataRow nestBarRow in nestBarRowCollection)
                {
                    // A cut tooling may be added if any bar of the bundle has no way row for this
                    // way and the bar's station, or if the bar's station is wsId itself.
                    if (wayValidTable.SelectDataRows("GWW_WAS#=#" + way.ToString() + "#AND GWW_WAY#=#" + nestBarRow["WS_ID"]).Length == 0
                        || nestBarRow["WS_ID"].ToInt32(0) == wsId)
                        return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// No filtering is done for simulation. The given set is returned as it is.
        /// </summary>
        public override HashSet<int> GetWayListMax4Sim(HashSet<int> wayListFilter)
        {
            return wayListFilter;
        }

        #endregion

        #region Methodes privé

        private void FillProductionEntityBarList()
        {
            // Starts from an empty list, so a missing bundle row or a missing row collection
            // leaves an empty list and not null.
            bradavanProductionEntityBar = new List<ProductionEntity_Bar>();
            if (BundleRow != null)
            {
                var nestBarRowCollection =
                    processProductionData.NestbarTable.SelectDataRows(string.Format("nes_id#=#{0}#AND BDL_ID#=#{1}",
                        BundleRow.NES_ID, BundleRow.BDL_ID));

                if (nestBarRowCollection != null)
                    foreach (var nestBarRow in nestBarRowCollection)
                    {
                        var productionEntityNestBar = processProductionData.ProductionEntityTable.GetProductionEntityRow(
                            ProductionEntityType.NestBar, nestBarRow["PDE_ID"].ToInt32(0));
                        // The cast gives null for an entity that is not a ProductionEntity_Bar,
                        // and that null is still added to the list.
                        if (productionEntityNestBar != null)
                            bradavanProductionEntityBar.Add(productionEntityNestBar.ProductionEntity as ProductionEntity_Bar);
                    }
            }
        }

        /// <summary>
        /// Renvoi le message d'erreur du chemin pour le faisceau (vide si le faisceau peut être constitué)
        /// </summary>
        private string Get_ErrorMessage(int way)
        {
            // Returns an empty string when the bars can be bundled on this way. First it keeps
            // only the cut stations that every bar allows and picks the first one every bar can
            // move to. Then it finds a shot station and tries to place every bar in a simulated
            // BarBundle.
            string errorMessage = string.Empty;
            // Stays -1 until a common cut station is accepted. The shot search and the temporary
            // WS_ID changes below use this value.
            int wsIdCut = -1;

            //postes de coupe communs à toutes les barres
            List<int> bradavanWsCut = new List<int>(BradavanProductionEntityBar[0].GetListWsCutPossible(way));
            // Intersects the cut stations of every bar. Example: [3, 4, 6] and [4, 6, 9] give [4,
            // 6]. The loop stops early once nothing is left.
            for (int i = 1; i < BradavanProductionEntityBar.Count; i++)
            {
                var bradavanWsCutBar = bradavanProductionEntityBar[i].GetListWsCutPossible(way);
                for (int j = bradavanWsCut.Count - 1; j >= 0; j--)
                    if (bradavanWsCutBar.IndexOf(bradavanWsCut[j]) < 0)
                        bradavanWsCut.RemoveAt(j);

                if (bradavanWsCut.Count == 0)
                    break;
            }

            // When no common cut station remains this loop does not run, so errorMessage stays
            // empty and wsIdCut stays -1 for the steps below.
            for (int h = 0; h < bradavanWsCut.Count; h++)
            {
                for (int i = 0; i < BradavanProductionEntityBar.Count; i++)
                {
                    errorMessage = BradavanProductionEntityBar[i].CanMoveToWs(bradavanWsCut[h], ValvoNia.Base.Param.NewProdMod);
                    // When NewProdMod is on and the first check fails, the move is checked again
                    // with the flag off, and only that second message counts.
                    if (errorMessage != string.Empty && ValvoNia.Base.Param.NewProdMod)
                        errorMessage = BradavanProductionEntityBar[i].CanMoveToWs(bradavanWsCut[h], false);

                    if (errorMessage != string.Empty && errorMessage != null)
                        break;
                }

                // The first station that every bar accepted, with an empty or null message,
                // becomes the cut station for the bundle.
                if (errorMessage == string.Empty || errorMessage == null)
                {
                    wsIdCut = bradavanWsCut[h];
                    break;
                }
            }

            if (errorMessage == string.Empty || errorMessage == null)
            {
                // The way's own station serves as the shot station when it has no row in the
                // station table or when its WS_TYP is 7. Otherwise one is searched for.
                int wsIdShot = way;
                var wsRow = processProductionData.WsTable.FindPrimaryKey(way);
                if (wsRow != null && wsRow.WS_TYP.ToInt32(0) != 7)
                {
                    wsIdShot = -1;
                    // Looks for a station of WS_TYP 7 on any way that also passes through the
                    // chosen cut station, and takes the first distinct one found.
                    var bradavanWsShot = (from wayValidTableWsCut in WayValidTable
                                     join wayValidTableShot in WayValidTable on wayValidTableWsCut.GWW_WAY equals wayValidTableShot.GWW_WAY
                                     join ws in processProductionData.WsTable on wayValidTableShot.WS_ID equals ws.WS_ID
                                     where wayValidTableWsCut.WS_ID.ToInt32(0) == wsIdCut && ws.WS_TYP.ToInt32(0) == 7
                                     select new { wsId = ws.WS_ID.ToInt32(0) }).Distinct();

                    foreach (var wsShot in bradavanWsShot)
                    {
                        wsIdShot = wsShot.wsId;
                        break;
                    }
                }

                if (wsIdShot > 0)
                {
                    // The sort order comes from the cut station's BUNDLE_SORT parameter, and
                    // LengthAsc is used when the parameter gives no value.
                    var bundleSort = processProductionData.WsParamTable.GetParameterValue(wsIdCut, "BUNDLE_SORT", WsParamType.Numeric).ToEnumVal<BundleSort>(BundleSort.LengthAsc);

                    var wsBundle = new WsBundle(wsIdCut, wsIdShot, null);
                    wsBundle.CanBundleExplosion = true;
                    wsBundle.BradavanPaintingLotUnit = processProductionData.BradavanPaintingUnit;
                    var barBundle = new BarBundle(wsBundle, null, bundleSort);

                    for (int i = 0; i < bradavanProductionEntityBar.Count; i++)
                    {
                        int paintingId = -1;
                        int treatmentId = -1;
                        bool isStorageBundle = false;
                        var nestBarRow = bradavanProductionEntityBar[i].RowAttached as NestBar_Row;
                        // Each bar's profile row is found by its PRF_ID and passed on to the
                        // simulated bundle.
                        var profileRow = processProductionData.OptimizeCuttingViewTable.ProfileTable.FindPrimaryKey(nestBarRow["PRF_ID"]);

                        // Painting is grouped only when the bundle station paints and
                        // MebRegroupPainting is set. The PNT_ID then comes from the first nest
                        // detail of the bar's optimized cutting.
                        if (wsBundle.Painting && ValvoNia.Base.Param.MebRegroupPainting)
                        {
                            var optimizeCutting = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(nestBarRow);
                            if (optimizeCutting != null && optimizeCutting.ChildRows.Count > 0 && optimizeCutting.ChildRows[0].NestDetRow != null)
                                paintingId = optimizeCutting.ChildRows[0].NestDetRow.PNT_ID.ToInt32(0);
                        }

                        if (wsBundle.Treatment)
                        {
                            // With MebDistinctTreatment the bar's own TRT_ID is used, defaulting
                            // to -1. With MebRegroupTreatment the first nest detail's TRT_ID is
                            // used instead.
                            if (ValvoNia.Base.Param.MebDistinctTreatment)
                                treatmentId = nestBarRow["TRT_ID"].ToInt32(-1);
                            else if (ValvoNia.Base.Param.MebRegroupTreatment)
                            {
                                var optimizeCutting = processProductionData.OptimizeCuttingViewTable.FindByNestBarRow(nestBarRow);
                                if (optimizeCutting != null && optimizeCutting.ChildRows.Count > 0 && optimizeCutting.ChildRows[0].NestDetRow != null)
                                    treatmentId = optimizeCutting.ChildRows[0].NestDetRow.TRT_ID.ToInt32(0);
                            }
                        }

                        int storageId = -1;
                        // A storage id is used only when storage is managed and the bar has an
                        // STR_ID. Otherwise the filter below looks for STR_ID -1.
                        if (processProductionData.GestStorage)
                            if (!CompareFunctions.NullOrDbNull(nestBarRow["STR_ID"]))
                                storageId = nestBarRow["STR_ID"].ToInt32(0);

                        string filter = string.Empty;
                        // Builds a DataTable.Select filter, doubling single quotes in STR_LOC.
                        // Example: WS_ID 12, STR_LOC "A'1" and storage 4 give "WS_ID = 12 AND", a
                        // new line, then "STR_LOC = 'A''1' AND STR_ID = 4".
                        if (nestBarRow.WS_ID != DBNull.Value)
                            filter = "WS_ID = " + nestBarRow.WS_ID?.ToString() + " AND" + Environment.NewLine;

                        if (processProductionData.GestStorage && nestBarRow["STR_LOC"].ToString().Trim() != string.Empty)
                            filter = filter + "STR_LOC = '" + nestBarRow["STR_LOC"].ToString().Replace("'", "''") + "' AND STR_ID = " + storageId.ToString();
                        else
                            filter = filter + "STR_ID = " + storageId.ToString();

                        var dataRowsStorage = processProductionData.DtStorageForWsCut.Select(filter);
                        // The first matching storage row decides whether the bar's storage holds
                        // bundles.
                        if (dataRowsStorage.Length > 0)
                            isStorageBundle = dataRowsStorage[0]["STR_BUNDLE"].ToInt32(0) == 1;

                        // The bar's WS_ID is set to the cut station only while ForceAddNestBarRow
                        // runs, and the original value is put back right after.
                        int wsIdBar = 0;
                        if (wsIdCut > 0)
                        {
                            wsIdBar = nestBarRow.WS_ID.ToInt32(0);
                            nestBarRow.WS_ID = wsIdCut;
                        }

                        barBundle.ForceAddNestBarRow(nestBarRow, profileRow, paintingId, treatmentId, isStorageBundle, processProductionData.OptimizeCuttingViewTable.NestItemTable, 999, false);

                        if (wsIdCut > 0)
                            nestBarRow.WS_ID = wsIdBar;

                        // Stops at the first bar the simulated bundle rejects and returns that
                        // bundle's error.
                        if (barBundle.Error != string.Empty)
                        {
                            errorMessage = barBundle.Error;
                            break;
                        }
                    }
                }
                else
                    errorMessage = "Aucun poste disponible pour le faisceau";
            }

            // The result is empty when the bundle can be formed, and otherwise holds the first
            // error from a bar move check, the simulated bundle, or the missing shot station.
            return errorMessage;
        }
        #endregion

    }
}
