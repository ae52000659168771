/*
 * Keeps stock plates from a list of StockPlate objects in step with SolrozoCam entities. Reference
 * entities in the "_STOCK" table hold a plate's identity, machine, material and dimensions, and
 * linked rows hold its quantities. SetStockPlates loads every reference for one machine name and
 * updates those whose "_SHEET" field matches a plate Id. It passes the others to SetNewStockPlates
 * and then deletes references no input plate accounts for. Creating or updating a plate first
 * resolves a material from grade and thickness, and with no material nothing is written for that
 * plate. The offcut methods find a reference by external id or create one tied to a format, which
 * may be picked in a dialog; CheckCustomFields registers the field lists of both tables.
 */
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using ManagerEntity = Wpm.Implement.Manager.Entity;
using IWrapperEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
using Entity = Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Entity;
using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using StockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Gestion des Stocks 
    /// </summary>
    public partial class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        #region PRIVATE FIELDS (EntityTable)

        /// <summary>
        /// Serves two roles: as an entity type queried with STOCK_TABLE holding a reference Id
        /// (quantity rows), and as a field name on references and piece rows whose text is compared
        /// with or set to a StockPlate Id.
        /// </summary>
        private const string OUI_TABLE = "_SHEET";

        /// <summary>
        /// Piece rows, at most one reused per reference, found by their MATERIAL_ID_TABLE field
        /// holding the reference Id (see SetStockPltPieces).
        /// </summary>
        private const string BARTUBE_TABLE = "_BARTUBE";

        /// <summary>
        /// On a new plate reference this holds the plate Id as text, and on an offcut reference the
        /// share guid. For slab and UGS plates it is also matched against a normalized file name to
        /// find a reference already created.
        /// </summary>
        private const string REF_TABLE = "_REFERENCE";

        /// <summary>
        /// Désignation
        /// </summary>
        private const string NAME_TABLE = "_NAME";

        /// <summary>
        /// Stock associé
        /// </summary>
        private const string STOCK_TABLE = "_STOCK";

        /// <summary>
        /// Référence de stock
        /// </summary>
        private const string EXT_ID_TABLE = "_EXTERNAL_ID";

        /// <summary>
        /// Référence de matière
        /// </summary>
        private const string MATERIAL_ID_TABLE = "_MATERIAL";

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Source of the entity manager for every query, transaction and entity creation in the
        /// instance methods, so it must be set through the constructor or this property before any
        /// of them runs.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SolrozoCamStockManager()
        {
        }

        /// <summary>
        /// Keeps the given context as is; no query is made until a method is called.
        /// </summary>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            _solrozoCamContext = solrozoCamContext;
        }

        private StockTypeCollection _stockTypeCollection;
        /// <summary>
        /// Loaded on the first read with GetAll and translated with DoTrad, then reused for the
        /// rest of the instance's life; SetStockPlateInformationSolrozoCam uses it to turn a
        /// plate's StockType into the text written in "_UGS".
        /// </summary>
        protected StockTypeCollection StockTypeCollection
        {
            get
            {
                if (null == _stockTypeCollection)
                {
                    _stockTypeCollection = StockTypeCollection.GetAll();
                    _stockTypeCollection.DoTrad();
                }
                return _stockTypeCollection;
            }
        }

        #endregion

        #region STOCK PLATES

        /// <summary>
        /// Chargement des tôles dans la table de stock.
        /// </summary>
        /// <param name="stockPlates">Tôles à charger dans SolrozoCAM</param>
        /// <param name="agiName">AGI de la machine courante.</param>
        /// <param name="updateOnly">Mise à jour seulement, sans création.</param>
        /// <returns></returns>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            // Every reference whose STOCK_TABLE field equals agiName; this one list is used both
            // to match input plates and to pick deletion candidates further down.
            IEntityList dorrevikPlts = GetAllStockPlates(agiName);
            // On crée les stockPlate si on a une liste vide
            if (dorrevikPlts.Count == 0 && !updateOnly)
            {
                // An empty machine with creation allowed sends the whole input to creation. With
                // updateOnly and an empty machine, execution falls through: every plate lands in
                // the create list, and the method returns true at the updateOnly check without
                // creating anything.
                return SetNewStockPlates(stockPlates, agiName);
            }
            // An empty input skips matching, creation and deletion alike, and the method returns
            // true.
            if (stockPlates.Count > 0)
            {
                List<StockPlate> dorrevikPltsToCreate = new List<StockPlate>();
                // D'abord on met a jour les stockplate trouvée car ca va aller plus vite
                foreach (StockPlate stockPlate in stockPlates)
                {
                    // Reset for each input plate; it decides whether the plate goes to the create
                    // list.
                    bool foundInSolrozoCam = false;
                    // Recherche si une stockplate dans la liste scannée correspond au stockplate courante
                    foreach (IEntity dorrevikPltInList in dorrevikPlts)
                    {
                        // Compares the reference's "_SHEET" text with the plate Id's string form,
                        // ordinal and exact, so Id 42 matches "42" but not "042". The loop does
                        // not stop at the first hit, so every matching reference triggers its own
                        // update call.
                        if (dorrevikPltInList.GetFieldValueAsString(OUI_TABLE).Equals(stockPlate.Id.ToString()))
                        {
                            // on indique qu'on a déjà traîté cette tôle
                            foundInSolrozoCam = true;

                            // updateOnly only refreshes the last-use command through
                            // UpdateStockPlateAfterCrossCut. Otherwise createStockPlateAnyway is
                            // true, so the reference may be found by external id alone and has its
                            // material reset to the resolved one.
                            if (updateOnly)
                                UpdateStockPlateAfterCrossCut(stockPlate);
                            else
                                UpdateStockPlateMaterial(stockPlate, true);

                        }
                    }
                    // Si on n'a pas traîté la stockplate courante, on le met dans la liste des nouveaux stockplate a traiter dans la prochaine étape
                    if (!foundInSolrozoCam)
                    {
                        // Plates matched by no reference in this machine; SetNewStockPlates still
                        // checks the database per plate before creating.
                        dorrevikPltsToCreate.Add(stockPlate);
                    }
                }
                // In update-only mode unmatched plates are never created and no reference is
                // deleted.
                if (updateOnly)
                {
                    return true;
                }
                // On crée les StockPlate manquantes
                if (dorrevikPltsToCreate.Count > 0)
                {
                    // Called only with the unmatched plates, so already matched plates are not
                    // updated a second time here.
                    SetNewStockPlates(dorrevikPltsToCreate, agiName);
                }
                // On recherche des références de tôles qui n'existent plus (donc on retrouve pas la tôle correspondante)
                IEnumerable<IEntity> orphanDorrevikPlts = dorrevikPlts.Where(x => x.GetFieldValueAsInt(OUI_TABLE) <= 0);
                List<IEntity> deletedDorrevikPlts = new List<IEntity>();
                // Candidates are references whose "_SHEET" reads as an integer of zero or less,
                // taken from the list loaded at the start. Each one is kept when an input plate's
                // Id text equals its "_EXTERNAL_ID", and queued for deletion otherwise.
                foreach (IEntity dorrevik in orphanDorrevikPlts)
                {
                    bool exists = stockPlates.Exists(match => match.Id.ToString() == dorrevik.GetFieldValueAsString(EXT_ID_TABLE)
                                                                && (match.StockType != StockType.TYPE_UGS || match.StockType != StockType.TYPE_SLAB));
                    if (!exists)
                    {
                        deletedDorrevikPlts.Add(dorrevik);
                    }
                }
                if (deletedDorrevikPlts.Count > 0)
                {
                    // Removes each queued reference after its linked "_SHEET" rows.
                    SetStockPlatesDeleteOrphelinStock(deletedDorrevikPlts);
                }
            }
            // Every path of this method returns true, so callers get no success information from
            // the result.
            return true;
        }

        /// <summary>
        /// Modification de stock après déclassement des tôles.
        /// La stockplate est créée une première fois puis modifiée à chaque nouveau déclassement. 
        /// </summary>
        /// <param name="stockPlate">Tôle à charger/modifier dans SolrozoCAM.</param>
        /// <param name="agiName">AGI de la machine courante.</param>
        /// <returns></returns>
        public bool ChangeStockPlates(StockPlate stockPlate, string agiName)
        {
            // False only when the machine has no reference at all; a plate that matches none of
            // them still gives true with nothing written.
            IEntityList stockPltRef = GetAllStockPlates(agiName);
            if (stockPltRef.Count == 0)
            {
                return false;
            }
            foreach (IEntity sTPltRef in stockPltRef)
            {
                if (sTPltRef.GetFieldValueAsString(OUI_TABLE).Equals(stockPlate.Id.ToString()))
                {
                    // Default flags: the reference must match both Id and material, and the stored
                    // quantity is replaced by the plate's quantity, not added to. It runs once per
                    // matching reference.
                    UpdateStockPlateMaterial(stockPlate);
                }
            }
            return true;
        }

        /// <summary>
        /// Retourne les Ids des références de stock correspondant aux tôles passées en paramètre.
        /// </summary>
        /// <param name="stockPlates">Liste des tôles recherchées</param>
        /// <returns></returns>
        public List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates)
        {
            // Null or empty input returns an empty list. Plates with no material or no reference
            // add nothing, so the result can be shorter than the input and its positions need not
            // line up with it.
            List<long> stockPlateRefList = new List<long>();
            if (stockPlates != null && stockPlates.Count > 0)
            {
                SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

                foreach (StockPlate stockPlate in stockPlates)
                {
                    // Same material lookup, with the same arguments, as creation and update use.
                    IEntity material = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true, false));
                    if (null != material)
                    {
                        // A reference counts only when both its external id equals the plate Id
                        // text and its material equals the resolved material Id.
                        IEntityList stockRefList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, LogicOperator.And, EXT_ID_TABLE, ConditionOperator.Equals, stockPlate.Id.ToString(), MATERIAL_ID_TABLE, ConditionOperator.Equals, material.Id);
                        if (null != stockRefList)
                        {
                            stockRefList.Fill();
                            if (stockRefList.Count > 0)
                            {
                                // When several references share the Id and material, only the
                                // first one's Id is returned.
                                stockPlateRefList.Add(stockRefList.FirstOrDefault().Id);
                            }
                        }
                    }
                }
            }
            return stockPlateRefList;
        }

        #region Utilitaire

        /// <summary>
        /// Méthode commune pour créer la liste des StockPlate de toute la machine
        /// </summary>
        /// <param name="agiName"></param>
        /// <returns></returns>
        private IEntityList GetAllStockPlates(string agiName)
        {
            // Fetches references whose STOCK_TABLE field holds the machine name and fills them
            // before returning. A null list from the manager is passed back as is.
            IEntityList assoMachine = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, STOCK_TABLE, ConditionOperator.Equals, agiName);
            IEntityList dorrevikPlts = assoMachine;
            if (null != dorrevikPlts)
            {
                dorrevikPlts.Fill();
                return assoMachine;
            }
            return assoMachine;
        }


        /// <summary>
        /// Ajoute les tôles passées en paramètre dans Solrozo.
        /// </summary>
        /// <param name="stockPlates">Liste des tôle à ajouter</param>
        /// <param name="agiName">Nom de l'AGI où les tôles seront stockées.</param>
        /// <returns></returns>
        private bool SetNewStockPlates(List<StockPlate> stockPlates, string agiName)
        {
            if (stockPlates != null && stockPlates.Count > 0)
            {
                // Builds the processing order by type: Stock, then TYPE_SLAB, TYPE_UGS,
                // Chute_stock, then all other types in input order. For example [Chute A, Stock B,
                // other C] becomes B, A, C. The last step leaves out plates whose Id was already
                // placed by the first four groups.
                List<StockPlate> orderedStockPlates = new List<StockPlate>();
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Stock));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.TYPE_SLAB));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.TYPE_UGS));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Chute_stock));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)));

                SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

                foreach (var stPlate in orderedStockPlates)
                {
                    // A plate whose grade and thickness give no material is skipped with no
                    // message.
                    IEntity material = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(stPlate.MaterialCode, stPlate.Thickness, true, false));
                    // Sans matière pas de stockPlate créée
                    if (null != material)
                    {
                        // On vérifie si une stockplate existe déjà en BD (on vérifie pour l'Id et la matière)
                        bool stockRefExisitng = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityListCount(STOCK_TABLE, LogicOperator.And, EXT_ID_TABLE, ConditionOperator.Equals, stPlate.Id.ToString(), MATERIAL_ID_TABLE, ConditionOperator.Equals, material.Id) > 0;

                        // dblExtid becomes true only for a slab or UGS plate with a file name
                        // whose Id and material match no reference, when a reference with that
                        // file name and material exists.
                        bool dblExtid = false;
                        if (!stockRefExisitng)
                        {
                            if (stPlate.StockType == StockType.TYPE_UGS || stPlate.StockType == StockType.TYPE_SLAB)
                            {
                                if (!string.IsNullOrEmpty(stPlate.FileName))
                                {
                                    //On vérifie avec le nom du fichier, au cas ou l'ID recu ne serait pas dans l'ordre chronologique
                                    //Avec la même logique que pour la lecture du XML Shear
                                    string fileName = stPlate.FileName.Replace("\\", "_").Replace("/", "_");

                                    // Slashes and backslashes become underscores before matching
                                    // REF_TABLE; for example "lot\a/b.xml" is looked up as
                                    // "lot_a_b.xml".
                                    dblExtid = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityListCount(STOCK_TABLE, LogicOperator.And, REF_TABLE, ConditionOperator.Equals, fileName, MATERIAL_ID_TABLE, ConditionOperator.Equals, material.Id) > 0;
                                }
                            }
                        }

                        if (stockRefExisitng)
                        {
                            // updateIfFound is true, so the incoming quantity is added to the
                            // stored one; a stored 3 plus an incoming 2 gives 5.
                            UpdateStockPlateMaterial(stPlate, false, true);
                        }
                        else
                        {
                            string extid = stPlate.Id.ToString();

                            IEntity dorrevikPltRef = null;

                            if (!dblExtid)
                            {
                                dorrevikPltRef = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(STOCK_TABLE);
                            }
                            else
                            {
                                //Sinon on cherche dans les SolrozoCAM les tole deja créé pour ne pas les recréer. 
                                string fileName = stPlate.FileName.Replace("\\", "_").Replace("/", "_");

                                // The reference found by file name is reused. Its REF_TABLE,
                                // dimensions, material and descriptive fields stay as they are,
                                // and only external id, machine and gaps are rewritten below.
                                IEntityList stockList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, LogicOperator.And, REF_TABLE, ConditionOperator.Equals, fileName, MATERIAL_ID_TABLE, ConditionOperator.Equals, material.Id);
                                stockList.Fill();

                                dorrevikPltRef = stockList.First();

                                if (dorrevikPltRef == null)
                                {
                                    continue;
                                }
                            }

                            // Written on reused references too, so later lookups by plate Id and
                            // material find them.
                            dorrevikPltRef.SetFieldValue(EXT_ID_TABLE, stPlate.Id.ToString());
                            dorrevikPltRef.SetFieldValue(STOCK_TABLE, agiName);
                            if (!dblExtid)
                            {
                                dorrevikPltRef.SetFieldValue(REF_TABLE, extid);
                                dorrevikPltRef.SetFieldValue("_LENGTH", stPlate.Length);
                                dorrevikPltRef.SetFieldValue("_WIDTH", stPlate.Width);
                                dorrevikPltRef.SetFieldValue(MATERIAL_ID_TABLE, material.Id);
                            }
                            dorrevikPltRef.SetFieldValue(SHEET_THICK_TABLE, stPlate.GapBottom);   //!\ GapBottom / Thickness
                            dorrevikPltRef.SetFieldValue("_GAPLEFT", stPlate.GapLeft);
                            dorrevikPltRef.SetFieldValue("_GAPRIGHT", stPlate.GapRight);
                            dorrevikPltRef.SetFieldValue("_GAPUPPER", stPlate.GapTop);

                            if (!dblExtid)
                            {
                                // Descriptive fields are written only on new references. Their
                                // error text goes to RaiseSolrozoCAMError, and the code then goes
                                // on to mark the reference complete and save it.
                                string message = SetStockPlateInformationSolrozoCam(stPlate, dorrevikPltRef, encoder, StockTypeCollection);
                                if (!string.IsNullOrEmpty(message))
                                {
                                    RaiseSolrozoCAMError(message);
                                }
                            }

                            dorrevikPltRef.Complete = true;
                            dorrevikPltRef.Save();

                            // Runs after the reference is saved and finds or creates the piece row
                            // through the reference's Id.
                            SetStockPltPieces(stPlate, dorrevikPltRef);
                        }
                    }
                }
            }
            return true;
        }
        #region StockPlatePiece
        /// <summary>
        /// Set the piece details of the stockPlate.
        /// </summary>
        /// <param name="stockPlate">Stock plate details</param>
        /// <param name="entityteStockPltRef">The entity target for which the call was made</param>
        private void SetStockPltPieces(StockPlate stockPlate, IEntity entityteStockPltRef)
        {
            // Reuses the first piece row linked to the reference, or creates one. It then
            // overwrites "_NUMBER" and "_USED" with the plate's quantities, with no addition
            // unlike the updateIfFound path, and stores the plate Id text in "_SHEET".
            IEntityList stockPltPiece = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(BARTUBE_TABLE, MATERIAL_ID_TABLE, ConditionOperator.Equals, entityteStockPltRef.Id32);
            stockPltPiece.Fill();

            IEntity stockPltPieceEntity = null;
            if (stockPltPiece.Count > 0)
            {
                stockPltPieceEntity = stockPltPiece.First();
            }

            if (stockPltPieceEntity == null)
            {
                stockPltPieceEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(BARTUBE_TABLE);
                stockPltPieceEntity.SetFieldValue(MATERIAL_ID_TABLE, entityteStockPltRef.Id);
            }
            stockPltPieceEntity.SetFieldValue("_NUMBER", stockPlate.Quantity);
            stockPltPieceEntity.SetFieldValue("_USED", stockPlate.UsedQuantity);
            stockPltPieceEntity.SetFieldValue(OUI_TABLE, stockPlate.Id.ToString());
            stockPltPieceEntity.Save();
        }
        #endregion StockPlatePiece
        /// <summary>
        /// Without a format it opens a modal selector over "WP:ACTCUT_FORMAT" entities and waits
        /// for the user. Cancel or an empty selection returns null and creates nothing. Otherwise
        /// it saves a new reference tied to the format with the guid as both external id and
        /// reference, of type Sheet and offcut type scrap.
        /// </summary>
        private IEntity CreateSolrozoCamStockPlateReference(string quantitiesShareGuid, IEntity format = null)
        {
            IEntity plateReference = null;
            IEntitySelector entitySelector;
            // We need to find the format
            if (null == format)
            {
                entitySelector = new EntitySelector();
                entitySelector.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context),
                SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Kernel.GetEntityType("WP:ACTCUT_FORMAT"));
                if (entitySelector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    format = entitySelector.SelectedEntity.FirstOrDefault();
                }
            }
            if (null == format)
            {
                return plateReference;
            }

            //Create the stock reference linked to the selected format
            plateReference = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(STOCK_TABLE);
            // The format's Id goes into "_SHEET", the same field SetStockPlates compares with
            // plate Ids.
            plateReference.SetFieldValue(OUI_TABLE, format.Id);
            plateReference.SetFieldValue(EXT_ID_TABLE, quantitiesShareGuid);
            plateReference.SetFieldValue(REF_TABLE, quantitiesShareGuid);
            plateReference.SetFieldValue(SHEET_TYPE_TABLE, SheetType.Sheet);
            plateReference.SetFieldValue(OFFCUT_TYPE_TABLE, OffCutType.TYPE_SCRAP);

            plateReference.Complete = true;
            plateReference.Save();

            return plateReference;
        }

        #region CLEAN OFFCUTS

        /// <summary>
        /// Supprime les références de stock ayant pour EXT_ID_TABLE les guids en paramètre
        /// </summary>
        /// <param name="deletedOffcuts">guids à supprimer dans solrozo</param>
        /// <returns></returns>
        public bool DeleteOffcutList(List<String> deletedOffcuts)
        {
            // For each guid, every reference with that external id is queued for deletion after
            // the "_SHEET" rows whose STOCK_TABLE holds its Id. All deletions go through one
            // transaction committed by the single Save at the end. Null or empty input does
            // nothing, and every path returns true.
            if (deletedOffcuts != null && deletedOffcuts.Count() > 0)
            {
                Transaction transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction() as Transaction;

                foreach (string guid in deletedOffcuts)
                {
                    IEntityList refList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, EXT_ID_TABLE, ConditionOperator.Equals, guid);
                    refList.Fill();
                    foreach (IEntity refEnt in refList)
                    {
                        ManagerEntity entity = refEnt as ManagerEntity;

                        var ouiTable = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(OUI_TABLE, STOCK_TABLE, ConditionOperator.Equals, entity.Id);
                        ouiTable.Fill();
                        if (ouiTable.Count > 0)
                        {
                            foreach (ManagerEntity el in ouiTable)
                            {
                                transaction.DeleteEntity(el);
                            }
                        }

                        transaction.DeleteEntity(entity);
                    }
                }
                transaction.Save();
            }

            return true;
        }

        #endregion CLEAN OFFCUTS

        #region SET STOCKREFERENCE INFO
        /// <summary>
        /// Takes numeric entity Ids and fetches each one as "WP:ACTCUT_FORMAT". Ids giving null or
        /// an entity with Id -1 are skipped, so the result may be shorter than the input and keeps
        /// the input order.
        /// </summary>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            List<IEntity> formats = new List<IEntity>();
            if (formatToUseRefList != null && formatToUseRefList.Count > 0)
            {
                foreach (long refID in formatToUseRefList)
                {
                    IEntity entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(refID, "WP:ACTCUT_FORMAT");
                    if (entity != null && entity.Id != -1)
                    {
                        formats.Add(entity);
                    }
                }
            }
            return formats;
        }

        /// <summary>
        /// Writes the descriptive fields of a plate onto an entity and returns null on success or
        /// an error text on failure. Text values pass through ToASCII with the given encoder.
        /// Fields written before an exception stay set on the entity, since nothing is undone, and
        /// the caller decides whether to save.
        /// </summary>
        private static string SetStockPlateInformationSolrozoCam(StockPlate plate, IEntity sheet, Encoder encoder, StockTypeCollection stockTypeCollection)
        {
            string toReturn = null;
            try
            {
                sheet.SetFieldValue("_DESIGNATION", plate.MaterialName);
                // Matches the plate's StockType by its integer value against each entry's Index.
                // With no match "_UGS" is left untouched rather than cleared.
                ValvoNia.Base.TradCombos.StockType currentType = stockTypeCollection.Where(s => s.Index == ((int)plate.StockType)).FirstOrDefault();
                if (currentType != null)
                {
                    sheet.SetFieldValue("_UGS", StringExtensions.ToASCII(currentType.TradText, encoder));
                }
                sheet.SetFieldValue("_SUPPLIER", StringExtensions.ToASCII(plate.Warehouse, encoder));

                sheet.SetFieldValue("_FIELD1", StringExtensions.ToASCII(plate.Commande, encoder));
                sheet.SetFieldValue("_FIELD2", StringExtensions.ToASCII(plate.CertificateNumberProd, encoder));
                sheet.SetFieldValue("_FIELD4", StringExtensions.ToASCII(plate.CertificateNumber, encoder));
                sheet.SetFieldValue("_FIELD5", StringExtensions.ToASCII(plate.Casting, encoder));
                sheet.SetFieldValue("_FIELD10", StringExtensions.ToASCII(plate.ControlNumberProd, encoder));

                // Stored as 1 when IsBizLength is true and 0 otherwise.
                sheet.SetFieldValue("_YIELD", plate.IsBizLength ? 1 : 0);
                sheet.SetFieldValue("_TAG", plate.Priority);
                sheet.SetFieldValue("_REFERENCE2", StringExtensions.ToASCII(plate.CastingProduction, encoder));
                sheet.SetFieldValue("_REFERENCE3", StringExtensions.ToASCII(plate.StorageLocation, encoder));
                sheet.SetFieldValue("_OPTIONAL", plate.ProfileId);
                // "_MATERIAL" is the same field name as MATERIAL_ID_TABLE, so this value of
                // plate.MaterialId replaces any material entity Id written on this entity before
                // the call.
                sheet.SetFieldValue("_MATERIAL", plate.MaterialId);
                sheet.SetFieldValue("_FIELD18", StringExtensions.ToASCII(plate.Comment2, encoder));
                sheet.SetFieldValue("_FIELD19", StringExtensions.ToASCII(plate.RollingNumberProd, encoder));
                sheet.SetFieldValue("_FIELD20", StringExtensions.ToASCII(plate.Supplier, encoder));
                sheet.SetFieldValue("_FIELD21", StringExtensions.ToASCII(plate.TreatmentName, encoder));
                sheet.SetFieldValue("_FIELD22", StringExtensions.ToASCII(plate.HeatNumber, encoder));
                sheet.SetFieldValue("_FIELD23", StringExtensions.ToASCII(plate.HeatNumberProd, encoder));
                sheet.SetFieldValue("_FIELD26", StringExtensions.ToASCII(plate.SupplierProd, encoder));
                sheet.SetFieldValue("_FIELD27", StringExtensions.ToASCII(plate.Comment3, encoder));
                sheet.SetFieldValue("_FIELD28", StringExtensions.ToASCII(plate.RollingNumber, encoder));
                sheet.SetFieldValue("_FIELD29", StringExtensions.ToASCII(plate.ControlNumber, encoder));
                sheet.SetFieldValue("_FIELD30", StringExtensions.ToASCII(plate.Comment1, encoder));
            }
            catch (Exception e)
            {
                if (e is Wpm.Schema.Kernel.WpmKernelException)
                {
                    // Kernel exceptions get a translated prefix before the message; every other
                    // exception returns its bare message.
                    toReturn = Traduction.TradWord("Erreur lors de la lecture des informations des manchettes : ") + "\n" +
                        Traduction.TradWord(" Manchette concerné : ") + "\n" + e.Message;

                }
                else
                {
                    toReturn = e.Message;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Sets the dorrevikPlt information.
        /// </summary>
        /// <param name="dorrevikPlt">The stock plate.</param>
        /// <param name="createStockPlateAnyway">Search the reference without the material when nothing is found.</param>
        /// <param name="updateIfFound">Add the quantity to the existing one.</param>
        private bool UpdateStockPlateMaterial(StockPlate dorrevikPlt, bool createStockPlateAnyway = false, bool updateIfFound = false)
        {
            // Returns false when no material is found or the final update throws. It returns true
            // otherwise, including when no reference matches and nothing is written. Only the
            // first matching reference is touched.
            SolrozoCamMaterialManager matMgr = new SolrozoCamMaterialManager(_solrozoCamContext);
            IEntity mat = SolrozoCamHelper.ToEntity(matMgr.FindMaterialFromGradeAndThickness(dorrevikPlt.MaterialCode, dorrevikPlt.Thickness, true, false));

            if (null == mat)
            {
                return false;
            }
            IEntityList dorrevikMatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, LogicOperator.And, EXT_ID_TABLE, ConditionOperator.Equals, dorrevikPlt.Id.ToString(), MATERIAL_ID_TABLE, ConditionOperator.Equals, mat.Id);
            dorrevikMatList.Fill();

            // The fallback looks up the reference by external id alone, so one stored with another
            // material is found; the material is then reset further down.
            if (dorrevikMatList.Count == 0 && createStockPlateAnyway)
            {
                dorrevikMatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, EXT_ID_TABLE, ConditionOperator.Equals, dorrevikPlt.Id.ToString());
                dorrevikMatList.Fill();
            }

            if (dorrevikMatList.Count > 0)
            {
                // Quantity rows are "_SHEET" entities whose STOCK_TABLE field holds the
                // reference's Id32.
                IEntityList ouiMatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(OUI_TABLE, STOCK_TABLE, ConditionOperator.Equals, dorrevikMatList.First().Id32);
                ouiMatList.Fill();

                if (ouiMatList.Count > 0)
                {
                    // Si la tôle existe déjà on met à jour sa quantité.
                    IEntity existingOui = ouiMatList.First();
                    // With updateIfFound a stored 4 and an incoming 3 give 7; without it the
                    // stored value becomes 3.
                    if (updateIfFound)
                    {
                        int quantity = existingOui.GetFieldValueAsInt(QUANTITY_TABLE);
                        existingOui.SetFieldValue(QUANTITY_TABLE, quantity + dorrevikPlt.Quantity);
                    }
                    else
                    {
                        existingOui.SetFieldValue(QUANTITY_TABLE, dorrevikPlt.Quantity);
                    }
                    
                    existingOui.Save();
                }
                else
                {
                    // With no "_SHEET" row, the quantity is written to a piece row through
                    // SetStockPltPieces instead.
                    SetStockPltPieces(dorrevikPlt, dorrevikMatList.First());
                }

                // Force update 
                try
                {
                    IEntity dorrevikMatEnt = dorrevikMatList.First();
                    // Command, full length and full width are rewritten on every update, whichever
                    // quantity branch ran.
                    dorrevikMatEnt.SetFieldValue(COMMAND_TABLE, StringExtensions.ToASCII(dorrevikPlt.Commande, encoder));
                    dorrevikMatEnt.SetFieldValue(FULL_LENGTH_TABLE, dorrevikPlt.Length);
                    dorrevikMatEnt.SetFieldValue(FULL_WIDTH_TABLE, dorrevikPlt.Width);

                    if (createStockPlateAnyway)
                    {
                        // Only the external-id fallback path resets the material.
                        // SetStockPlateInformationSolrozoCam then writes "_MATERIAL" again with
                        // plate.MaterialId.
                        dorrevikMatEnt.SetFieldValue(MATERIAL_ID_TABLE, mat.Id);
                    }
                    string message = SetStockPlateInformationSolrozoCam(dorrevikPlt, dorrevikMatEnt, encoder, StockTypeCollection);
                    if (!string.IsNullOrEmpty(message))
                    {
                        RaiseSolrozoCAMError(message);
                    }
                    dorrevikMatEnt.Save();
                }
                catch (Exception e)
                {
                    // Any exception here is reported and turns the result into false; the quantity
                    // change above has already been saved.
                    RaiseSolrozoCAMError(e.Message);
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Finds "_SHEET" rows whose "_NAME" equals the plate Id text and sets the first one's
        /// last-use command from CastingProduction. With no row nothing happens, and errors are
        /// reported, not thrown.
        /// </summary>
        private void UpdateStockPlateAfterCrossCut(StockPlate dorrevikPlt)
        {
            IEntityList ouiMatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(OUI_TABLE, NAME_TABLE, ConditionOperator.Equals, dorrevikPlt.Id.ToString());
            ouiMatList.Fill();

            if (ouiMatList.Count > 0)
            {
                try
                {
                    IEntity rightMatEnt = ouiMatList.First();
                    rightMatEnt.SetFieldValue(LASTUSECOMMAND_TABLE, StringExtensions.ToASCII(dorrevikPlt.CastingProduction, encoder));
                    rightMatEnt.Save();
                }
                catch (Exception e)
                {
                    RaiseSolrozoCAMError(e.Message);
                }
            }
        }
        #endregion SET STOCKREFERENCE INFO

        /// <summary>
        /// Delete the stock plate references that no longer exist.
        /// </summary>
        /// <param name="deletedDorrevikPlts">Stock plate references to delete</param>
        private bool SetStockPlatesDeleteOrphelinStock(List<IEntity> deletedDorrevikPlts)
        {
            // Deletes each reference's "_SHEET" rows and then the reference itself, calling Delete
            // entity by entity rather than through a transaction as DeleteOffcutList does. Null or
            // empty input returns true with no work.
            if (deletedDorrevikPlts != null && deletedDorrevikPlts.Count > 0)
            {
                foreach (IEntity dorrevikPltRef in deletedDorrevikPlts)
                {
                    IEntityList ouiTable = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(OUI_TABLE, STOCK_TABLE, ConditionOperator.Equals, dorrevikPltRef.Id32);
                    ouiTable.Fill();
                    foreach (IEntity el in ouiTable)
                    {
                        el.Delete();
                    }

                    dorrevikPltRef.Delete();
                }
            }

            return true;
        }

        /// <summary>
        /// Retourne la quantité en stock de la référence passée en paramètre.
        /// </summary>
        /// <param name="format">Référence de stock</param>
        /// <returns></returns>
        public int GetStockQty(IEntity format)
        {
            IEntity stockEntity = null;
            // The format must not be null, as its Id32 is read right away.
            IEntityList stockList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(OUI_TABLE, STOCK_TABLE, ConditionOperator.Equals, format.Id32);
            stockList.Fill();
            if (stockList.Count > 0)
            {
                stockEntity = stockList.First();
            }
            if (null == stockEntity)
            {
                return 0;
            }
            // Reads the quantity of the first linked "_SHEET" row; no row also gives 0, so 0
            // cannot tell an empty stock from a missing one.
            return stockEntity.GetFieldValueAsInt(QUANTITY_TABLE);
        }
        #endregion Utilitaire

        #endregion STOCK PLATES

        #region OFFCUT MANAGEMENT
        /// <summary>
        /// Wraps the first reference whose external id equals the guid. When none exists the
        /// wrapper holds a null InternalEntity, which the create methods below check.
        /// </summary>
        public IWrapperEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            IEntityList offcutList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(STOCK_TABLE, EXT_ID_TABLE, ConditionOperator.Equals, offcutGuid);
            offcutList.Fill();
            return new Entity(offcutList.FirstOrDefault());
        }

        /// <summary>
        /// Returns the existing offcut reference when one exists. Otherwise it creates one through
        /// the format dialog, and a cancelled dialog yields a wrapper around null.
        /// </summary>
        public IWrapperEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            IWrapperEntity toReturn = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity oufCutReferenceEntity = null;
            if (toReturn != null && toReturn.InternalEntity != null)
            {
                oufCutReferenceEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));
            }
            if (null == oufCutReferenceEntity)
            {
                oufCutReferenceEntity = CreateSolrozoCamStockPlateReference(offcutGuid);
            }
            return new Entity(oufCutReferenceEntity);
        }

        /// <summary>
        /// Same as the default variant, but the given wrapper is used as the format. A null
        /// wrapper, or one without an entity, leads to the selection dialog as before.
        /// </summary>
        public IWrapperEntity CreateSolrozoCamOffcutEntity(string offcutGuid, IWrapperEntity material = null)
        {
            IWrapperEntity toReturn = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity oufCutReferenceEntity = null;
            if (toReturn != null && toReturn.InternalEntity != null)
            {
                oufCutReferenceEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));
            }
            if (null == oufCutReferenceEntity)
            {
                oufCutReferenceEntity = CreateSolrozoCamStockPlateReference(offcutGuid, SolrozoCamHelper.ToEntity(material));
            }
            return new Entity(oufCutReferenceEntity);
        }
        #endregion OFFCUT MANAGEMENT

        #region CUSTOM FIELDS

        /// <summary>
        /// Vérifie la présence des custom fields nécessaires dans la base 
        /// SolrozoCAM. Si ils sont absents il les crée.
        /// </summary>
        /// <returns>success/error</returns>
        public bool CheckCustomFields(bool fixError)
        {
            IContext context = _solrozoCamContext.Context; // récupération du contexte
            // STOCK_TABLE gets only the external id field and OUI_TABLE the longer list. Both
            // calls always run, and the result is true only when both succeed.
            bool succes = CreateCustomFields(context, STOCK_TABLE, GetCustomFields32(), fixError);
            bool succes2 = CreateCustomFields(context, OUI_TABLE, GetCustomFields33(), fixError);

            return succes & succes2;
        }

        /// <summary>
        /// Public access to the "_SHEET" field list only; each call builds a new list.
        /// </summary>
        public static List<ISolrozoCamCustomField> GetCustomFields()
        {
            return GetCustomFields33();
        }

        /// <summary>
        /// Each entry gives a name, a size as text, a type, and the flags non-editable and visible;
        /// the same list is created for "_SHEET" by CheckCustomFields.
        /// </summary>
        private static List<ISolrozoCamCustomField> GetCustomFields33()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("_NAME", "50", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_STOCK", "50", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_LENGTH", "4", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_WIDTH", "4", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_THICKNESS", "4", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_MATERIAL", "50", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_YIELD", "10", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_TAG", "1", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_OPTIONAL", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_REFERENCE2", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_SUPPLIER", "250", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD1", "250", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD5", "250", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD6", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD7", "250", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD8", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD9", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD10", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD11", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD12", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD13", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD15", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD16", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD17", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField("_FIELD18", "250", FieldDescriptionType.Text, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null)
            };
        }

        /// <summary>
        /// The only custom field that CheckCustomFields registers on STOCK_TABLE.
        /// </summary>
        private List<ISolrozoCamCustomField> GetCustomFields32()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("_EXTERNAL_ID", "50", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null)
            };
        }

        #endregion CUSTOM FIELDS
    }
}
