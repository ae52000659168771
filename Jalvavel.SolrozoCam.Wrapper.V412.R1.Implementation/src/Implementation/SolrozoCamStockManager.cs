/*
 * Synchronises a list of external StockPlate objects into the CAM stock table, and manages offcut
 * sheet rows and the custom column definitions of the stock and sheet tables. SetStockPlates is
 * the main path: it loads the stock rows tagged with a given name and updates the rows whose
 * ExternalId matches a plate. Plates with no matching row go to ChangeStockPlateList to be
 * created, and unused rows no input plate refers to go to DeleteStockPlates, which removes their
 * dependent rows before the row itself. For each plate, a SolrozoCamMaterialManager first resolves
 * a material entity from grade and thickness, and that material takes part in finding or creating
 * the row. Every query goes through the entity manager of SolrozoCamContext, so that property must
 * be set before any method runs, and the stock type table is loaded once per instance and cached.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Enums;
using Wpm.Implement.ComponentEditor;
using Wpm.Schema.Kernel;
using Jalvavel.Solrozo.Base.Model;
using StockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Can get Stock plates for a given Drafter
    /// </summary>
    public partial class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
	{

        #region Constructors
        /// <summary>
        /// Every method reads SolrozoCamContext.Context, and the parameterless constructor leaves
        /// this null, so it has to be assigned before use or the first query throws a
        /// NullReferenceException.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        public SolrozoCamStockManager() : base() { }
        /// <summary>
        /// Constructor with <paramref name="solrozoCamContext"/>
        /// </summary>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext): this()
        {
            SolrozoCamContext = solrozoCamContext;
        }
        #endregion

        #region Properties

        //Tables
        protected StockTypeCollection StockTypeCollection
        {
            get
            {
                // Loads all stock types on the first read and keeps them in stockTypeCollection
                // for the life of this instance, so later reads cost nothing.
                if (stockTypeCollection == null)
                {
                    // DoTrad runs once on the freshly loaded collection, which is what makes
                    // TradText ready when SetStockPlateDetails writes the stock type label.
                    stockTypeCollection = StockTypeCollection.GetAll();
                    stockTypeCollection.DoTrad();
                }
                return stockTypeCollection;
            }
        }
        #endregion

        // Constants

        private const string Sheet = "_SHEET";
        /// <summary>
        /// Table and field names used in the queries below. Stock names both the stock table and
        /// the field on it that holds the agiName passed to SetStockPlates, while Sheet names the
        /// offcut table. ExternalId holds the StockPlate Id written as a string, and Material holds
        /// the resolved material entity id. BarTube and Reference have the same values as the local
        /// suffix constants in ChangeStockPlateList.
        /// </summary>
        private const string BarTube = "_BARTUBE";
        private const string Reference = "_REFERENCE";
        private const string Name = "_NAME";
        private const string Stock = "_STOCK";
        private const string ExternalId = "_EXTERNAL_ID";
        private const string Material = "_MATERIAL";

        // Variables
        private StockTypeCollection stockTypeCollection;

        /// <summary>
        /// Mise à jour des tôles
        /// </summary>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            // The rows loaded here are the only candidates for matching and for deletion in this
            // call, and rows created later in this call are not added to this list.
            IEntityList agiEntityList = GetAGIEntityList(agiName);
            // If no row carries this name yet and this is not an update-only run, every plate is
            // new and goes straight to ChangeStockPlateList. With updateOnly and no rows, the loop
            // below finds nothing to match and the method just returns true.
            if (agiEntityList.Count == 0 && !updateOnly) return ChangeStockPlateList(stockPlates, agiName);
            //Chngement des Quantités
            if (stockPlates.Count > 0)
            {
                // Collects the plates whose Id matched no row's ExternalId, so they can be created
                // in one batch after all updates are done.
                var notExistingStockPlates = new List<StockPlate>();
                foreach (StockPlate stockPlate in stockPlates)
                {
                    bool existing = false;
                    // The comparison is between strings, because ExternalId stores
                    // stockPlate.Id.ToString(). Every matching row triggers the update, so if two
                    // rows share an ExternalId the plate is updated once for each of them.
                    foreach (IEntity entity in agiEntityList)
                    {
                        if(entity.GetFieldValueAsString(ExternalId) == stockPlate.Id.ToString())
                        {
                            existing = true;
                            // In update-only mode only the casting production field is rewritten.
                            // Otherwise UpdateStockPlate replaces the stock quantity with the
                            // plate's Quantity rather than adding to it. If no row matches both Id
                            // and material, it falls back to a row matching the Id alone and gives
                            // that row the resolved material.
                            if (updateOnly) UpdateCastingProduction(stockPlate);
                            else UpdateStockPlate(stockPlate, true, false);
                        }
                    }
                    if (!existing) notExistingStockPlates.Add(stockPlate);
                }
                // Update-only runs end here, so they never create or delete rows.
                if (updateOnly) return true;
                //Duplication des tôles inséré dans l'export
                if (notExistingStockPlates.Count > 0) ChangeStockPlateList(notExistingStockPlates, agiName);
                //Suppression des Tôles existante mais non inséré dans l'export 
                List<IEntity> toDelete = new List<IEntity>();
                // Rows whose in-use count is positive are always kept. Any other loaded row whose
                // ExternalId matches no input plate is queued for deletion. For example, rows with
                // ExternalId 7 and 9 and input plates with Ids 7 and 12 queue only the row for 9,
                // and the plate with Id 12 has just been created.
                foreach (IEntity entity in agiEntityList)
                {
                    //Suppression (on ne supprime pas si une entrée est déjà utilisée par un composant)
                    if (entity.GetFieldValueAsInt(StockInUseFieldName) > 0) continue;
                    if (!stockPlates.Exists(match => match.Id.ToString() == entity.GetFieldValueAsString(ExternalId) && (match.StockType != StockType.StockTube || match.StockType != StockType.StockSectionWithOffset))) toDelete.Add(entity);
                }
                // Deletion also removes format, delivery condition, material and stock description
                // rows linked to each deleted row.
                if (toDelete.Count > 0) DeleteStockPlates(toDelete);
            }
            // This return is also reached when stockPlates is empty, and then nothing is updated
            // or deleted even if rows carry this name.
            return true;
        }

        /// <summary>
        /// Mise à jour des informations d'une tôles déjà en base
        /// </summary>
        public bool ChangeStockPlates(StockPlate stockPlate, string agiName)
        {
            // Returns false only when no stock row carries agiName. It returns true otherwise,
            // whether or not a row matched the plate and whatever UpdateStockPlate reported.
            IEntityList agiEntityList = GetAGIEntityList(agiName);
            if (agiEntityList.Count == 0) return false;
            // UpdateStockPlate runs with addMaterialIfNotExist false, so it updates only a row
            // matching both the plate Id and the resolved material, and it replaces that row's
            // quantity.
            foreach (IEntity entity in agiEntityList)
                if (entity.GetFieldValueAsString(ExternalId) == stockPlate.Id.ToString()) UpdateStockPlate(stockPlate, false);
            return true;
        }

        /// <summary>
        /// Récupère la liste des tôles
        /// </summary>
        public List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates)
        {
            // Builds, in input order, the entity id of one stock row per plate, namely the first
            // whose ExternalId equals the plate Id and whose Material equals the material found
            // from grade and thickness. Plates with no material or no such row are skipped, so the
            // result can be shorter than the input, and null or empty input gives an empty list.
            var stockPlateRefList = new List<long>();

            if(stockPlates != null)
            {
                if(stockPlates.Count > 0)
                {
                    // One material manager is created per call and reused for every plate in the
                    // loop.
                    SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
                    foreach (var stockPlate in stockPlates)
                    {
                        var material = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true));
                        if (material != null)
                        {
                            var formatEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, LogicOperator.AND, ExternalId, ConditionOperator.Equal, stockPlate.Id.ToString(), Material, ConditionOperator.Equal, material.Id);
                            if (formatEntityList != null)
                            {
                                // A list is read only after Fill; every lookup in this class
                                // follows the same GetEntityList, then Fill, then Count or First
                                // sequence.
                                formatEntityList.Fill();
                                if (formatEntityList.Count > 0)
                                    stockPlateRefList.Add(formatEntityList.FirstOrDefault().Id);
                            }
                        }
                    }
                }
            }

            return stockPlateRefList;
        }

        /// <summary>
        /// Looks up sheet rows by the offcut GUID field and wraps the first one. When no row
        /// matches, FirstOrDefault yields null and a wrapper is still returned, which is why the
        /// callers in this class test InternalEntity as well as the returned object.
        /// </summary>
        public InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            var entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Sheet, OFFCUT_GUID_FIELD_NAME, ConditionOperator.Equal, offcutGuid);
            entityList.Fill();
            return new ImplementationSolrozoCam.Entity(entityList.FirstOrDefault());
        }

        /// <summary>
        /// Création de l'entité rafût depuis l'SolrozoCAM
        /// </summary>
        public InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            // If exist, return
            InterfaceSolrozoCam.IEntity offcut = GetSolrozoCamOffcutEntity(offcutGuid);
            // If an offcut with this GUID exists, the lookup runs a second time and its entity is
            // unwrapped and returned. Otherwise a new offcut is created, and because no material
            // is passed, CreateOffcutEntity asks the user to pick one.
            IEntity offcutEntity = null;
            if (offcut != null)
                if (offcut.InternalEntity != null)
                    offcutEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));

            // CreateOffcutEntity returns null when the user cancels the selection, and that null
            // is wrapped and returned unchanged.
            if (offcutEntity == null)
                offcutEntity = CreateOffcutEntity(offcutGuid);

            return new ImplementationSolrozoCam.Entity(offcutEntity);
        }

        /// <summary>
        /// Création de l'entité rafût depuis l'SolrozoCAM
        /// </summary>
        public InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, InterfaceSolrozoCam.IEntity material = null)
        {
            // If exist, return
            InterfaceSolrozoCam.IEntity offcut = GetSolrozoCamOffcutEntity(offcutGuid);
            // Same existing-first behaviour as CreateSolrozoCamOffcutEntityDefault, except that a
            // supplied material skips the selection dialog.
            IEntity offcutEntity = null;
            if (offcut != null)
                if (offcut.InternalEntity != null)
                    offcutEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));

            // The caller's material is unwrapped first, and if that gives null, CreateOffcutEntity
            // falls back to asking the user for a material.
            if (offcutEntity == null)
                offcutEntity = CreateOffcutEntity(offcutGuid, SolrozoCamHelper.ToEntity(material));

            return new ImplementationSolrozoCam.Entity(offcutEntity);
        }

        /// <summary>
        /// Supprime les rafûts n'existant plus
        /// </summary>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            // Always returns true. Null or empty input does nothing and opens no transaction.
            if (deletedOffcuts != null)
            {
                if (deletedOffcuts.Count() > 0)
                {
                    // Every deletion for every GUID is queued on this single transaction and
                    // written by the one Save after the loop.
                    var transaction = (Transaction)SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                    foreach (var offcutGuid in deletedOffcuts)
                    {
                        // Get entities
                        var offcutEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Sheet, OFFCUT_GUID_FIELD_NAME, ConditionOperator.Equal, offcutGuid);
                        offcutEntityList.Fill();
                        // A GUID can match several sheet rows, and each is deleted together with
                        // every offcut master row whose Sheet field holds that row's id.
                        foreach (var offcutEntity in offcutEntityList)
                        {
                            var entity = (Entity)offcutEntity;
                            var offcutMasterEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(OFFCUTMASTER_TABLE, Sheet, ConditionOperator.Equal, entity.Id);

                            // Get master entity
                            offcutMasterEntityList.Fill();

                            // Delete associated master
                            if (offcutMasterEntityList.Count > 0)
                            {
                                foreach (var offcutMasterEntity in offcutMasterEntityList)
                                {
                                    var entityMaster = (Entity)offcutMasterEntity;
                                    // Master rows are queued before the sheet row they refer to.
                                    transaction.DeleteEntity(entityMaster);
                                }
                            }
                            transaction.DeleteEntity(entity);
                        }
                    }
                    transaction.Save();
                }
            }
            return true;
        }

        /// <summary>
        /// Récupération des entités de la table format SolrozoCAM
        /// </summary>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            // Fetches each id from the format table one at a time and keeps the result in input
            // order. Null results and entities whose Id is -1 are skipped, and null or empty input
            // gives an empty list.
            var formatEntityList = new List<IEntity>();
            if (formatToUseRefList != null)
            {
                if (formatToUseRefList.Count > 0)
                {
                    foreach (var formatToUseRef in formatToUseRefList)
                    {
                        var formatEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(formatToUseRef, FORMAT_TABLE);
                        if (formatEntity != null)
                        {
                            if (formatEntity.Id != -1)
                                formatEntityList.Add(formatEntity);
                        }
                    }
                }
            }
            return formatEntityList;
        }

        /// <summary>
        /// Vérification des champs personnalisés pour la table STOCK et OFFCUT
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            // Checks the stock table against its single custom column and the sheet table against
            // the offcut columns, and passes fixError through to CreateCustomFields for both.
            var context = SolrozoCamContext.Context;

            var result1 = CreateCustomFields(context, Stock, GetStockCustomFields(), fixError);
            var result2 = CreateCustomFields(context, Sheet, GetOffcutCustomFields(), fixError);

            // Both checks have already run by this point, and the result is true only when both
            // succeeded.
            return result1 & result2;
        }

        /// <summary>
        /// Champs personnalisés pour la table des rafûts
        /// </summary>
        public static List<ISolrozoCamCustomField> GetCustomFields() => GetOffcutCustomFields();

        /// <summary>
        /// Quantities in stock information is refresh in current instance of the application, do not check elsewhere
        /// </summary>
        public int GetStockQty(IEntity format)
        {
            IEntityList entityList = null;
            IEntity match = null;
            // Finds stock rows whose ExternalId equals the format's Id32. Only the first row
            // counts: its stock total field is returned, and 0 is returned when the list is null
            // or empty.
            entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, ExternalId, ConditionOperator.Equal, format.Id32);
            if(entityList != null)
            {
                entityList.Fill();
                if (entityList.Count > 0)
                    match = entityList.First();
            }
            if (match == null) return 0;
            return match.GetFieldValueAsInt(StockTotalFieldName);
        }

        #region Methods

        /// <summary>
        /// Récupération d'une liste IEntityList à partir du nom de l'AGI
        /// </summary>
        private IEntityList GetAGIEntityList(string agiName)
        {
            // Queries the stock table for rows whose Stock field equals agiName and fills the list
            // before returning it. A null list is returned as it is, and returnedList is just
            // another reference to agiEntityList.
            var agiEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, Stock, ConditionOperator.Equal, agiName);
            IEntityList returnedList = agiEntityList;
            if (returnedList == null)
                return agiEntityList;
            else
                returnedList.Fill();
            return agiEntityList;
        }

        /// <summary>
        /// Used to save or update entities in SolrozoCam stock 
        /// </summary>
        private bool ChangeStockPlateList(List<StockPlate> stockPlates, string agiName)
        {
            // Always returns true. Null or empty input does nothing.
            if (stockPlates != null)
            {
                if (stockPlates.Count > 0)
                {
                    SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(SolrozoCamContext);

                    // First bar and tube, then sheet
                    var orderedStockPlates = new List<StockPlate>();
                    // Sets the processing order: sections, then sections with offset, then tubes,
                    // then plates, each group keeping input order. Rows created earlier in the
                    // loop are then already present when later tubes and offset sections search
                    // stock rows by Name.
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.StockSection));
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.StockSectionWithOffset));
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.StockTube));
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Plate));
                    // Then all the others
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(ordered => ordered.Id == dorrevikPlt.Id)));

                    foreach (var stockPlate in orderedStockPlates)
                    {
                        var material = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true));

                        // A plate whose grade and thickness resolve to no material is skipped, so
                        // no row and no delivery condition is written for it.
                        if (material != null)
                        {
                            // A row counts as existing only when both ExternalId and material
                            // match. A row with the same Id but another material is not found
                            // here, so the plate takes the creation branch.
                            bool existingStockPlate = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityListCount(Stock, LogicOperator.AND, ExternalId, ConditionOperator.Equal, stockPlate.Id.ToString(), Material, ConditionOperator.Equal, material.Id) > 0;

                            // Existing rows have the plate's Quantity added to their current
                            // quantity (onlyQuantities is true). UpdateStockPlate also always
                            // rewrites their order, length, width and detail fields.
                            if (existingStockPlate)
                            {
                                // UpdateQuantity
                                UpdateStockPlate(stockPlate, false, true);
                            }
                            else
                            {
                                // Suffixes stripped from FileName to get the reference Name of an
                                // existing row.
                                const string formatT3 = "_BARTUBE";
                                const string formatT2 = "_REFERENCE";

                                // Becomes true when a tube or offset-section plate has a FileName
                                // whose stripped form is the Name of an existing stock row with
                                // the same material. That row is then reused and re-tagged instead
                                // of a new row being created. For example, "L50_REFERENCE" is
                                // stripped to "L50".
                                bool hasT24 = false;
                                // check for T24 format which contains reference of T13 format in first column
                                if (existingStockPlate == false && (stockPlate.StockType == StockType.StockTube || stockPlate.StockType == StockType.StockSectionWithOffset))
                                {
                                    // Without a FileName, hasT24 stays false and a fresh row is
                                    // created.
                                    if(!string.IsNullOrEmpty(stockPlate.FileName))
                                    {
                                        // The reference is the file name with both suffixes
                                        // removed. For example, "P120_BARTUBE" becomes "P120",
                                        // which is then looked up as the Name of a stock row with
                                        // the same material.
                                        var reference = stockPlate.FileName.Replace(formatT3, "").Replace(formatT2, "");

                                        hasT24 = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityListCount(Stock, LogicOperator.AND, Name, ConditionOperator.Equal, reference, Material, ConditionOperator.Equal, material.Id) > 0;
                                    }
                                }

                                IEntity stockRecord;
                                if (existingStockPlate == false)
                                {
                                    // New rows are named after the plate Id, not after its
                                    // FileName.
                                    string fileName = stockPlate.Id.ToString();

                                    if (hasT24 == false)
                                    {
                                        stockRecord = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity(Stock);
                                    }
                                    else
                                    {
                                        // The reused row is fetched again with the same Name and
                                        // material filter. If it is not found this time, continue
                                        // skips the plate, so no row is saved and no delivery
                                        // condition is written.
                                        var reference = stockPlate.FileName.Replace(formatT3, "").Replace(formatT2, "");
                                        var entityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, LogicOperator.AND, Name, ConditionOperator.Equal, reference, Material, ConditionOperator.Equal, material.Id);
                                        entityList.Fill();
                                        stockRecord = entityList.FirstOrDefault();
                                        if (stockRecord == null)
                                            continue;
                                    }

                                    // Both new and reused rows take the plate's Id and agiName,
                                    // which is what ties them to this plate in later
                                    // SetStockPlates and ChangeStockPlates runs. A reused row's
                                    // earlier ExternalId and Stock values are overwritten.
                                    stockRecord.SetFieldValue(ExternalId, stockPlate.Id.ToString());
                                    stockRecord.SetFieldValue(Stock, agiName);

                                    // Only newly created rows receive name, width, length and
                                    // material. A reused row keeps its own and, of the fields
                                    // below, gets only the gaps.
                                    if (hasT24 == false)
                                    {
                                        stockRecord.SetFieldValue(Name, fileName);
                                        stockRecord.SetFieldValue(WIDTH, stockPlate.Width);
                                        stockRecord.SetFieldValue(LENGTH, stockPlate.Length);
                                        stockRecord.SetFieldValue(Material, material.Id);
                                    }
                                    stockRecord.SetFieldValue(GAPBOTTOM, stockPlate.GapBottom);
                                    stockRecord.SetFieldValue(GAPRIGHT, stockPlate.GapRight);
                                    stockRecord.SetFieldValue(GAPTOP, stockPlate.GapTop);
                                    stockRecord.SetFieldValue(GAPLEFT, stockPlate.GapLeft);
                                    if (hasT24 == false)
                                    {
                                        // Detail errors are reported through RaiseSolrozoCAMError
                                        // but do not stop the save. A reused row gets no detail
                                        // fields at all.
                                        var errorMessage = SetStockPlateDetails(stockPlate, stockRecord, encoder, this.StockTypeCollection);
                                        if (!string.IsNullOrEmpty(errorMessage))
                                        {
                                            this.RaiseSolrozoCAMError(errorMessage);
                                        }
                                    }
                                    // Complete is set before Save for new and reused rows alike.
                                    stockRecord.Complete = true;
                                    // After the save, UpdateDeliveryCondition creates or updates
                                    // the delivery condition keyed by this row with the plate's
                                    // quantities.
                                    stockRecord.Save();
                                    //check if delivery condition already exist if not, create it in SolrozoCAM
                                    UpdateDeliveryCondition(stockPlate, stockRecord);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Mets à jour la quantité et la quantité utilisée de la Conditions de livraison de la Stock plate passée en paramètre
        /// </summary>
        /// <param name="dorrevikPlt">Stock plate</param>
        /// <param name="stockPlateEntity">Stock plate entity</param>
        private void UpdateDeliveryCondition(StockPlate dorrevikPlt, IEntity stockPlateEntity)
        {
            IEntityList deliveryConditionEntityList=null;
            IEntity deliveryCondition = null;
            // Finds delivery conditions whose code field equals the stock row's Id32, and only the
            // first match is changed.
            deliveryConditionEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(DELIVERYCONDITION, DELIVERYCONDITION_CODE_FIELD_NAME, ConditionOperator.Equal, stockPlateEntity.Id32);
            if(deliveryConditionEntityList != null)
            {
                deliveryConditionEntityList.Fill();
                if (deliveryConditionEntityList.Count > 0)
                    deliveryCondition = deliveryConditionEntityList.FirstOrDefault();
            }
            // When none exists, a new delivery condition is created and keyed by the stock row's
            // Id.
            if (deliveryCondition == null)
            {
                deliveryCondition = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity(DELIVERYCONDITION);
                deliveryCondition.SetFieldValue(DELIVERYCONDITION_CODE_FIELD_NAME, stockPlateEntity.Id);
            }
            // Quantity, used quantity and stock reference are overwritten with the plate values,
            // not added to.
            deliveryCondition.SetFieldValue(DELIVERYCONDITION_CODE_SQUANTITY, dorrevikPlt.Quantity);
            deliveryCondition.SetFieldValue(DELIVERYCONDITION_CODE_SUSEDQUANTITY, dorrevikPlt.UsedQuantity);
            deliveryCondition.SetFieldValue(DELIVERYCONDITION_STOCKREF_FIELD_NAME, dorrevikPlt.Id.ToString());
            deliveryCondition.Save();
            return;
        }

        /// <summary>
        /// Create offcut entity
        /// </summary>
        /// <param name="offcutGuid">Guid of the offcut</param>
        /// <param name="material">Stock material, asked to the user when null</param>
        private IEntity CreateOffcutEntity(string offcutGuid, IEntity material = null)
        {
            IEntity matchOffcutEntity = null;
            // With no material given, an entity selector over the material-from-stock table is
            // shown and blocks until it closes. Cancelling, or pressing OK with nothing selected,
            // leaves the match null and no offcut is created.
            if (material == null)
            {
                IEntitySelector entitySelector = new EntitySelector();
                entitySelector.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), SolrozoCamHelper.ToContext(SolrozoCamContext.Context).Kernel.GetEntityType(MATERIALFROMSTOCK_TABLE));
                if (entitySelector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    matchOffcutEntity = entitySelector.SelectedEntity.FirstOrDefault();
            }
            else
            {
                matchOffcutEntity = material;
            }

            //Créer le rafût
            if (matchOffcutEntity != null)
            {
                // Create new entity
                var offcutEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity(Sheet);

                // The GUID goes into both the GUID field and the offcut GUID field that
                // GetSolrozoCamOffcutEntity and DeleteOffcutList search on.
                offcutEntity.SetFieldValue("GUID", offcutGuid);
                offcutEntity.SetFieldValue(OFFCUT_GUID_FIELD_NAME, offcutGuid);
                // Marks the row as an offcut sheet of normal offcut type and links it to the
                // chosen material row by id.
                offcutEntity.SetFieldValue(MATERIALSHAPE, SheetType.Offcut);
                offcutEntity.SetFieldValue("OFFCUT", OffCutType.Normal);
                offcutEntity.SetFieldValue(MATERIALFROMSTOCK, matchOffcutEntity.Id);
                offcutEntity.Complete = true;
                offcutEntity.Save();

                return offcutEntity;
            }

            // Null means no material was chosen, and no row was created.
            return null;
        }

        /// <summary>
        /// Définition des champs de la table "T20" des rafûts
        /// </summary>
        private static List<ISolrozoCamCustomField> GetOffcutCustomFields()
        {
            // Every entry maps a column name to a label, a value type, an editability and a
            // visibility, and all of them are read-only. CheckCustomFields passes this list to
            // CreateCustomFields for the sheet table, and GetCustomFields returns it publicly.
            // Some labels, such as PAIRING and GAP_TOP, are attached to two different columns.
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField("COMMENT02", "Not used", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT03", "STOCKREF", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT04", "MATERIAL_NAME", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT05", "STOCKDATE_BEGIN", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT06", "GRADE_ENCODED", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT07", "THICKNESS_VAL", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT08", "STOCK_WIDTH", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT09", "STOCK_HEIGHT", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT10", "STOCK_SURFACE", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT11", "YIELD_STRESS", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT26", "STOCK_DELIVERY_CONDITIONS", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Invisible),
                new SolrozoCamCustomField("COMMENT29", "Not used", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Invisible),
                new SolrozoCamCustomField("COMMENT27", "Country", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Invisible),
                new SolrozoCamCustomField("COMMENT13", "STOCKTYPE_CODE", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT28", "MaterialQualitySTEUSCode", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT14", "PAIRING", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT15", "BATCH_SIZE", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT16", "GAP_BOTTOM", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT17", "GAP_RIGHT", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT18", "GAP_TOP", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT19", "PAIRING", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT20", "BATCH_SIZE", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT22", "GAP_BOTTOM", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT23", "GAP_RIGHT", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("COMMENT24", "GAP_TOP", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible)
            };
        }

        /// <summary>
        /// Définition des chmaps de la table "T4" des stocks
        /// </summary>
        private static List<ISolrozoCamCustomField> GetStockCustomFields()
        {
            // The stock table has a single hidden, read-only string column.
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField("CUSTOM20", "STOCKREFLIST", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Invisible)
            };
        }

        /// <summary>
        /// Update tubes and sheets from SolrozoCAM stock
        /// </summary>
        private bool UpdateStockPlate(StockPlate stockPlate, bool addMaterialIfNotExist = false, bool onlyQuantities = false)
        {
            // Returns false when no material matches the plate's grade and thickness, or when
            // writing order, size or details throws. It returns true otherwise, including when no
            // stock row is found and nothing changes.
            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var material = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true));

            if (material == null)
                return false;

            // The primary lookup matches both Id and material. Only the first row found is ever
            // used.
            var stockEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, LogicOperator.AND, ExternalId, ConditionOperator.Equal, stockPlate.Id.ToString(), Material, ConditionOperator.Equal, material.Id);
            stockEntityList.Fill();

            // In fallback mode a miss is retried on the Id alone, so a row recorded under another
            // material can still be updated and then have its material replaced further down.
            if (stockEntityList.Count == 0 && addMaterialIfNotExist)
            {
                stockEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, ExternalId, ConditionOperator.Equal, stockPlate.Id.ToString());
                stockEntityList.Fill();
            }

            if (stockEntityList.Count > 0)
            {
                // Quantities are kept on a stock description row linked by the stock row's Id32,
                // and only the first such row is changed.
                var stockDescEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(STOCKDESC_TABLE, Stock, ConditionOperator.Equal, stockEntityList.First().Id32);
                if (stockDescEntityList != null)
                {
                    stockDescEntityList.Fill();
                    if (stockDescEntityList.Count > 0)
                    {
                        // With onlyQuantities the plate quantity is added: a current 5 plus a
                        // plate quantity of 3 gives 8. Otherwise the plate quantity replaces the
                        // current value, giving 3.
                        if (onlyQuantities)
                        {
                            // Quantity
                            IEntity stockDesc = stockDescEntityList.First();
                            int currentQuantity = stockDesc.GetFieldValueAsInt(StockQtyFieldName);
                            stockDesc.SetFieldValue(StockQtyFieldName, currentQuantity + stockPlate.Quantity);
                        }
                        else
                        {
                            // Material Quantity Total
                            stockDescEntityList.First().SetFieldValue(StockQtyFieldName, stockPlate.Quantity);
                        }

                        // Update
                        stockDescEntityList.First().Save();
                    }
                    else
                    {
                        // With no stock description row, the plate quantities go to the delivery
                        // condition of the stock row instead.
                        UpdateDeliveryCondition(stockPlate, stockEntityList.First());
                    }
                }
                // Any failure while writing order, size or details is reported and this method
                // returns false. The quantity saved above stays.
                try
                {
                    // Text values are converted with ToASCII and encoder before they are stored.
                    stockEntityList.First().SetFieldValue(JobFieldName, stockPlate.Commande.ToASCII(encoder)); // Commande DP

                    // Common datas
                    stockEntityList.First().SetFieldValue(LENGTH, stockPlate.Length);
                    stockEntityList.First().SetFieldValue(WIDTH, stockPlate.Width);

                    // The material is written whenever addMaterialIfNotExist is true. For a row
                    // found by both Id and material this rewrites the same value, and for an
                    // Id-only match it moves the row to the resolved material.
                    if (addMaterialIfNotExist)
                        stockEntityList.First().SetFieldValue(Material, material.Id);

                    // Detail errors are reported and the row is still saved. Only thrown
                    // exceptions reach the catch and make the method return false.
                    string errorMessage = SetStockPlateDetails(stockPlate, stockEntityList.First(), encoder, this.StockTypeCollection);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        this.RaiseSolrozoCAMError(errorMessage);
                    }
                    stockEntityList.First().Save();
                }
                catch (Exception e)
                {
                    this.RaiseSolrozoCAMError(e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mise à jour de la coulée de production d'une tôle déjà en base
        /// </summary>
        private void UpdateCastingProduction(StockPlate stockPlate)
        {
            // Matches by ExternalId alone, whatever the material, and rewrites only STOCK26 on the
            // first match. That is the same field SetStockPlateDetails fills from
            // CastingProduction.
            var stockEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Stock, ExternalId, ConditionOperator.Equal, stockPlate.Id.ToString());
            stockEntityList.Fill();
            if (stockEntityList.Count > 0)
            {
                try
                {
                    stockEntityList.First().SetFieldValue("STOCK26", stockPlate.CastingProduction.ToASCII(encoder));
                    stockEntityList.First().Save();
                }
                catch (Exception e)
                {
                    // Errors are reported through RaiseSolrozoCAMError and not rethrown, so
                    // SetStockPlates continues with the next plate.
                    this.RaiseSolrozoCAMError(e.Message);
                }
            }
        }

        /// <summary>
        /// Delete items from SolrozoCAM stock
        /// </summary>
        /// <param name="deleteClaEList">Stock entities to delete</param>
        private bool DeleteStockPlates(List<IEntity> deleteClaEList)
        {
            // For each stock row, deletes in this order: the format rows that point to it, and for
            // each format the rows linked by FORMATGUID in three tables; then its delivery
            // conditions, material-from-stock rows and stock description rows; and last the row
            // itself. No transaction is opened, and the method always returns true.
            if (deleteClaEList != null)
            {
                if (deleteClaEList.Count > 0)
                {
                    foreach (var deleteClaE in deleteClaEList)
                    {
                        var formatEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(FORMAT_TABLE, MATERIALFROMSTOCK_AND_MATERIAL, ConditionOperator.Equal, deleteClaE.Id);
                        formatEntityList.Fill();

                        foreach (var formatEntity in formatEntityList)
                        {
                            // The names in this list are used as the tables searched for rows
                            // whose FORMATGUID equals the current format's id.
                            var tabSE = new List<string> { OFFCUTMASTER_TABLE, NestingFieldName, SolidFieldName };
                            foreach (var tableName in tabSE)
                            {
                                //Liaison format et on supprime les entrées
                                var entityChildList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(tableName, "FORMATGUID", ConditionOperator.Equal, formatEntity.Id);

                                if (entityChildList != null)
                                {
                                    entityChildList.Fill();
                                    if (entityChildList.Count > 0)
                                    {
                                        foreach (var entityChild in entityChildList)
                                            entityChild.Delete();
                                    }
                                }
                            }
                            //Suppression du Format
                            formatEntity.Delete();
                        }

                        //Liaison materialfromstock et DeliveryCondition et on supprime les entrées                
                        var deliveryConditionEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("DELIVERYCONDITION", MATERIALFROMSTOCK, ConditionOperator.Equal, deleteClaE.Id);
                        if (deliveryConditionEntityList != null)
                        {
                            deliveryConditionEntityList.Fill();
                            if (deliveryConditionEntityList.Count > 0)
                            {
                                foreach (var deliveryConditionEntity in deliveryConditionEntityList)
                                    deliveryConditionEntity.Delete();
                            }
                        }

                        // Liaison matériau et on supprime les entrées
                        var materialFromStockEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(MATERIALFROMSTOCK_TABLE, deleteClaE.Id);
                        if (materialFromStockEntityList != null)
                        {
                            materialFromStockEntityList.Fill();
                            if (materialFromStockEntityList.Count > 0)
                            {
                                foreach (var materialFromStockEntity in materialFromStockEntityList)
                                    materialFromStockEntity.Delete();
                            }
                        }

                        // Liaison stock et on supprime les entrées
                        var stockDescriptionEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(STOCKDESC_TABLE, Stock, ConditionOperator.Equal, deleteClaE.Id32);
                        if (stockDescriptionEntityList != null)
                        {
                            stockDescriptionEntityList.Fill();
                            if (stockDescriptionEntityList.Count > 0)
                            {
                                foreach (var stockDescriptionEntity in stockDescriptionEntityList)
                                    stockDescriptionEntity.Delete();
                            }
                        }
                        // Suppression matériau
                        deleteClaE.Delete();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Renseigne les informations complémentaires de la tôle sur l'entité stock
        /// </summary>
        /// <returns>Message d'erreur, null si tout s'est bien passé</returns>
        private static string SetStockPlateDetails(StockPlate dorrevikPlt, IEntity stockRecord, ValvoNia.Base.Tools.Encoder encoder, StockTypeCollection cll)
        {
            // Returns null on success, or an error message when any write throws. Fields written
            // before the exception stay set, and those after it are skipped.
            string errorMessage = null;
            try
            {
                //Prepare the material name
                stockRecord.SetFieldValue("MATERIALFROMSTOCK", dorrevikPlt.MaterialName);
                // The stock type label is found by matching the enum's integer value to a
                // collection Index. With no match, the stock type field is left as it is.
                var xStockType = cll.Where(s => s.Index == (int)dorrevikPlt.StockType).FirstOrDefault();
                if (xStockType != null)
                {
                    // TradText was filled by DoTrad when the collection was loaded.
                    stockRecord.SetFieldValue("STOCK_STOCKTYPE", xStockType.TradText.ToASCII(encoder));
                }
                // Text values pass through ToASCII with the supplied encoder, while ids, priority
                // and flags are written as they are.
                stockRecord.SetFieldValue("DELIVERYCONDITION_WAREHOUSE", dorrevikPlt.Warehouse.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK24", dorrevikPlt.StorageLocation.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK30", dorrevikPlt.Casting.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK14", dorrevikPlt.TreatmentName.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK20", dorrevikPlt.Comment1.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK21", dorrevikPlt.Comment2.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK35", dorrevikPlt.Comment3.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK26", dorrevikPlt.CastingProduction.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK13", dorrevikPlt.ProfileId);
                stockRecord.SetFieldValue("STOCK12", dorrevikPlt.MaterialId);
                // The boolean IsBizLength is stored as 1 or 0.
                stockRecord.SetFieldValue("STOCK14", dorrevikPlt.IsBizLength ? 1 : 0);
                stockRecord.SetFieldValue("STOCK29", dorrevikPlt.Commande.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK22", dorrevikPlt.Priority);
                stockRecord.SetFieldValue("STOCK16", dorrevikPlt.CertificateNumber.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK19", dorrevikPlt.HeatNumber.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK19", dorrevikPlt.ControlNumber.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK17", dorrevikPlt.RollingNumber.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK45", dorrevikPlt.Supplier.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK18", dorrevikPlt.CertificateNumberProd.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK20", dorrevikPlt.HeatNumberProd.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK15", dorrevikPlt.ControlNumberProd.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK37", dorrevikPlt.RollingNumberProd.ToASCII(encoder));
                stockRecord.SetFieldValue("STOCK10", dorrevikPlt.SupplierProd.ToASCII(encoder));
            }
            catch (Exception e)
            {
                // Kernel exceptions get translated prefix texts in front of their message, and any
                // other exception gives its message alone.
                if (e is WpmKernelException)
                    errorMessage = Traduction.TradWord("3PTC2055527^3ErrorConversionStockDataToXML") + " : " + Traduction.TradWord("3PTC2015525^3Unknown") + " : " + e.Message;
                else
                    errorMessage = e.Message;
            }
            return errorMessage;
        }

        #endregion
    }
}
