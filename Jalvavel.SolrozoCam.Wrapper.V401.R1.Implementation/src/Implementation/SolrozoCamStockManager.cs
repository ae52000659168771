/*
 * Copies plate stock from the Solrozo model into SolrozoCam entity tables and manages SolrozoCam
 * offcut records. Each plate becomes a _STOCK record with its plate Id in _EXTERNAL_ID and the
 * caller's agiName in _VP_INFO1. Each _STOCK record has a _SESSIONSTOCK child that holds the
 * quantities. SetStockPlates loads the records tagged with agiName, then creates, updates or
 * deletes them through the private helpers. Other members find or create offcut sheets by guid,
 * delete bar tubes with their holes in one transaction, and supply the custom field lists for
 * CheckCustomFields. Every member reads _solrozoCamContext.Context, so the context must be set
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using StockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        #region Field
        /// <summary>
        /// Names of SolrozoCam tables and fields. Most calls below pass the same names as string
        /// literals, so renaming a field means changing both the constant and the literals.
        /// </summary>
        const string constSheetTable = "_SHEET";
        const string constBarTubeTable = "_BARTUBE";
        const string constReference = "_REFERENCE";
        const string constName = "_NAME";
        const string constStockTable = "_STOCK";
        const string constExternalId = "_EXTERNAL_ID";
        const string constMaterial = "_MATERIAL";
        #endregion

        #region Member
        /// <summary>
        /// Every method dereferences this field through .Context, so with the parameterless
        /// constructor any call throws NullReferenceException until SolrozoCamContext has been set.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;

        /// <summary>
        /// Plain get and set over _solrozoCamContext, with no check. Replacing it changes the
        /// context that every later call works on.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Leaves the context null. It is also chained by the other constructor, so it must stay
        /// free of context use.
        /// </summary>
        public SolrozoCamStockManager() { }
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="solrozoCamContext">the almacam context</param>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // The context is stored as given, and null is not rejected here.
            _solrozoCamContext = solrozoCamContext;
        }

        #endregion

        #region Propertie

        /// <summary>
        /// Cache behind StockTypeCollection. It stays null until the first read.
        /// </summary>
        private StockTypeCollection _stockTypeCollection;
        /// <summary>
        /// The first read loads all stock types and translates them with DoTrad. Later reads return
        /// the same cached instance, so the translated texts written into _PRODUCT_TYPE keep the
        /// language that was active at that first access.
        /// </summary>
        protected StockTypeCollection StockTypeCollection
        {
            get
            {
                if (_stockTypeCollection == null)
                {
                    _stockTypeCollection = StockTypeCollection.GetAll();
                    _stockTypeCollection.DoTrad();
                }
                return _stockTypeCollection;
            }
        }
        #endregion

        #region ISolrozoCamStockManager Members
        /// <summary>
        /// Set du stock sauvé dans Solrozo dans SolrozoCam Les stock
        /// </summary>
        /// <param name="stockPlates">List of stock</param>
        /// <returns>true if success, else false</returns>
        public bool SetStockPlates(List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            //Get SolrozoCam stockPlateList
            IEntityList solrozoCamStockPlateList = GetSolrozoCamStockPlateList(agiName);

            // With no record for agiName and updateOnly false, every plate is pushed as new. With
            // updateOnly true and no record, control goes to the else branch. For example, 3
            // plates and 0 records match nothing and return true at the updateOnly check, so
            // nothing is written.
            if (solrozoCamStockPlateList.Count == 0 && !updateOnly)
            {
                //Push all stockPlate in solrozoCamStockPlateList
                return PushInSolrozoCamStockPlateListFrom(stockPlates, agiName);
            }
            else if (stockPlates.Count > 0)
            {

                // Holds the plates with no matching record. PushInSolrozoCamStockPlateListFrom
                // reorders them by stock type itself.
                List<Jalvavel.Solrozo.Base.Model.StockPlate> orderedStockPlates = new List<Jalvavel.Solrozo.Base.Model.StockPlate>();
                List<IEntity> existedSolrozoCamStockPlateList;

                // Each plate is compared with every record by the string form of its Id against
                // _EXTERNAL_ID. If two records carry the same Id, the modify call runs once per
                // record.
                foreach (var plateToSet in stockPlates)
                {
                    bool hasFoundStockPlate = false;
                    foreach (var solrozoCamStockPlate in solrozoCamStockPlateList)
                    {
                        if (solrozoCamStockPlate.GetFieldValueAsString("_EXTERNAL_ID").Equals(plateToSet.Id.ToString()))
                        {
                            hasFoundStockPlate = true;
                            // ModifyExistingSolrozoCamStockPlate is called with changeMaterial
                            // true and addQuantity false. It may move the record to the plate's
                            // current material and overwrites the session quantity.
                            if (!updateOnly)
                                ModifyExistingSolrozoCamStockPlate(plateToSet, true, false);
                            else
                                ModifyExistingCasting(plateToSet);
                        }
                    }
                    if (!hasFoundStockPlate)
                        orderedStockPlates.Add(plateToSet);
                }

                // In update-only mode the method stops before pushing and deleting, so it never
                // creates or removes records.
                if (updateOnly)
                    return true;

                // The push result is ignored. PushInSolrozoCamStockPlateListFrom returns true
                // whenever it returns normally.
                if (orderedStockPlates.Count > 0)
                    PushInSolrozoCamStockPlateListFrom(orderedStockPlates, agiName);

                //Delete all StockPlate 
                existedSolrozoCamStockPlateList = new List<IEntity>();
                // The delete candidates are found by comparing _EXTERNAL_ID with the plate Id.
                // Records read as an int _EXTERNAL_ID of zero or less are skipped first.
                foreach (var existedSolrozoCamStockPlate in solrozoCamStockPlateList)
                {
                    if (existedSolrozoCamStockPlate.GetFieldValueAsInt("_EXTERNAL_ID") <= 0)
                        continue;
                    bool hasFoundStockPlate = stockPlates.Exists(match => match.Id.ToString() == existedSolrozoCamStockPlate.GetFieldValueAsString("_EXTERNAL_ID") && (match.StockType != StockType.Remnant || match.StockType != StockType.Chute));
                    if (!hasFoundStockPlate)
                        existedSolrozoCamStockPlateList.Add(existedSolrozoCamStockPlate);
                }

                // DeleteList removes each record's _SESSIONSTOCK rows before the record itself.
                if (existedSolrozoCamStockPlateList.Count > 0)
                    DeleteList(existedSolrozoCamStockPlateList);
            }

            // Also reached when stockPlates is empty but records exist. For example, 5 records and
            // an empty input skip the else branch entirely, so none of the 5 is deleted.
            return true;
        }

        /// <summary>
        /// Set du stock sauvé dans Solrozo dans SolrozoCam Les stock
        /// </summary>
        /// <param name="stockPlate">stock plate</param>
        /// <returns>true if success, else false</returns>
        public bool ChangeStockPlates(Jalvavel.Solrozo.Base.Model.StockPlate stockPlate, string agiName)
        {
            //Get SolrozoCam stockPlateList
            IEntityList solrozoCamStockPlateList = GetSolrozoCamStockPlateList(agiName);

            // Returns false only when no record carries agiName. It returns true even when no
            // record matches the plate Id and nothing is changed.
            if (solrozoCamStockPlateList.Count == 0)
                return false;
            else
            {
                foreach (var solrozoCamStockPlate in solrozoCamStockPlateList)
                {
                    if (solrozoCamStockPlate.GetFieldValueAsString("_EXTERNAL_ID").Equals(stockPlate.Id.ToString()))
                    {
                        // Uses the default flags. The record must already be on the material found
                        // from grade and thickness, or nothing changes, and the session quantity
                        // is overwritten, not added to.
                        ModifyExistingSolrozoCamStockPlate(stockPlate);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Get solrozoCamStockPlate Id in standart number format is MicroSoft SQL Server
        /// </summary>
        /// <param name="stockPlates"></param>
        /// <returns></returns>
        public List<long> GetSolrozoCamStockPlateRefList(List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates)
        {
            // Returns the Ids of _STOCK records that match both a plate's Id and its material. The
            // result is empty for a null input.
            SolrozoCamMaterialManager solrozoCamMaterialManager = null;
            List<long> formatToUseRefList = new List<long>();
            if (stockPlates != null)
            {
                IEntity solrozoCammaterial = null;
                //Get material
                solrozoCamMaterialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
                foreach (var stockPlate in stockPlates)
                {
                    // A plate whose material cannot be found is skipped. The result can therefore
                    // be shorter than the input, and its positions do not line up with the plates.
                    solrozoCammaterial = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true));
                    if (solrozoCammaterial != null)
                    {
                        IEntityList existsSolrozoCamStockPlateList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", Wpm.Schema.Kernel.LogicOperator.And, "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, stockPlate.Id.ToString(), "_MATERIAL", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCammaterial.Id);
                        if (existsSolrozoCamStockPlateList != null)
                        {
                            // The list is filled before Count is read, as everywhere in this
                            // class.
                            existsSolrozoCamStockPlateList.Fill(false);
                            if (existsSolrozoCamStockPlateList.Count > 0)
                            {
                                // Only the first matching record is taken, even when several share
                                // the same external id and material.
                                formatToUseRefList.Add(existsSolrozoCamStockPlateList.FirstOrDefault().Id);
                            }
                        }
                    }
                }
            }

            return formatToUseRefList;
        }

        /// <summary>
        /// Recupère la table de l'un offcut SolrozoCAM 
        /// </summary>
        /// <param name="offcutGuid">Identifiant unique d'offcut</param>
        /// <returns>Entity type Format</returns>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            //get the offcut entity
            IEntityList solrozoCamOffcutList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_SHEET", "name", Wpm.Schema.Kernel.ConditionOperator.Equal, offcutGuid);
            // When no sheet has that name, FirstOrDefault yields null and the wrapper holds a null
            // entity. Callers therefore test InternalEntity, not only the returned object.
            solrozoCamOffcutList.Fill(false);

            return new Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam.Entity(solrozoCamOffcutList.FirstOrDefault());
        }

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            // An existing sheet found by name is returned as it is. Otherwise a new record is
            // created from a format that the user picks.
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity existingSheet = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity sheetEntity = (existingSheet != null && existingSheet.InternalEntity != null) ? SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid)) : null;
            if (sheetEntity == null)
            {
                // Passing a null material makes SetSolrozoCamOffcutEntityFrom show the format
                // selector dialog, so this path needs a UI thread. The result is null if the user
                // cancels.
                sheetEntity = SetSolrozoCamOffcutEntityFrom(offcutGuid, null);
            }
            // Wraps the result even when it is null, which happens when the user cancels the
            // selector.
            return new Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam.Entity(sheetEntity);
        }

        /// <summary>
        /// Create or get SolrozoCAM ofcutTypeafter deletion
        /// </summary>
        /// <param name="offcutGuid">Identifiant unique d'offcut</param>
        /// <param name="material">Entity of SolrozoCam material</param>
        /// <returns>Entity type Format</returns>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = null)
        {
            // Same lookup as the default variant. A sheet that already exists ignores the material
            // argument.
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity existingSheet = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity sheetEntity = (existingSheet != null && existingSheet.InternalEntity != null) ? SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid)) : null;
            if (sheetEntity == null)
            {
                // With material left null, this behaves exactly like
                // CreateSolrozoCamOffcutEntityDefault, including the format selector dialog.
                sheetEntity = SetSolrozoCamOffcutEntityFrom(offcutGuid, SolrozoCamHelper.ToEntity(material));
            }
            return new Jalvavel.SolrozoCam.Wrapper.V401.R1.ImplementationSolrozoCam.Entity(sheetEntity);
        }

        /// <summary>
        /// delete the bar tubes and their holes from SolrozoCAM from List<offcut Guid>
        /// </summary>
        /// <param name="deletedOffcuts">List of offcut Guid</param>
        /// <returns>true if success, else false</returns>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            // Null or empty input does nothing and still returns true. The method returns true on
            // every path that does not throw.
            if (deletedOffcuts != null && deletedOffcuts.Count() > 0)
            {
                // One transaction gathers every deletion for all guids. Nothing is written until
                // the single Save at the end.
                var ts = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction() as Wpm.Implement.Manager.Transaction;
                foreach (string offcutGuid in deletedOffcuts)
                {
                    IEntityList detailList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_BARTUBE", "name", Wpm.Schema.Kernel.ConditionOperator.Equal, offcutGuid);
                    detailList.Fill(false);
                    // Each item is cast to the concrete Entity in the foreach, so an item of
                    // another IEntity type would throw InvalidCastException.
                    foreach (Wpm.Implement.Manager.Entity detail in detailList)
                    {
                        // Holes are linked to their bar tube through the _BARTUBE field and are
                        // queued for deletion before the tube itself.
                        IEntityList detailHoleList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_BARTUBEHOLE", "_BARTUBE", Wpm.Schema.Kernel.ConditionOperator.Equal, detail.Id);
                        detailHoleList.Fill(false);
                        foreach (var detailHole in detailHoleList)
                        {
                            ts.DeleteEntity(detailHole);
                        }
                        ts.DeleteEntity(detail);
                    }
                }
                // Runs once after all guids are processed. An exception earlier in the loop means
                // Save is never reached.
                ts.Save();
            }
            return true;
        }

        /// <summary>
        /// Get entitiyList From entity id list
        /// </summary>
        /// <param name="formatToUseRefList">List of entity id</param>
        /// <returns>Wpmkernel Entity list</returns>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            // Loads each Id from the _FORMAT table. Ids that give null or an entity with Id -1 are
            // dropped, input order is kept, and duplicate Ids give duplicate entries.
            List<IEntity> entityList = new List<IEntity>();
            if (formatToUseRefList != null && formatToUseRefList.Count > 0)
            {
                foreach (long formatGuid in formatToUseRefList)
                {
                    IEntity formatEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(formatGuid, "_FORMAT");
                    if (formatEntity != null && formatEntity.Id != -1)
                        entityList.Add(formatEntity);
                }
            }
            return entityList;
        }



        /// <summary>
        /// Check the SolrozoCAM custom field if already exist and repare missing custom field
        /// </summary>
        /// <param name="fixError"></param>
        /// <returns></returns>
        public bool CheckCustomFields(bool fixError)
        {
            // Both CreateCustomFields calls always run because their results are stored before
            // they are combined. The second table is therefore checked or repaired even when the
            // first one reports incomplete.
            var context = _solrozoCamContext.Context;
            var stockCompleted = CreateCustomFields(context, "_STOCK", SolrozoOffcutCustomFields(), fixError);
            var offcutCompleted = CreateCustomFields(context, "_SHEET", SolrozoCamCustomFields(), fixError);
            return stockCompleted && offcutCompleted;
        }

        /// <summary>
        /// Get the required customField
        /// </summary>
        /// <returns>return the list of require custom fiels</returns>
        public static List<ISolrozoCamCustomField> GetCustomFields()
        {
            // Returns only the SolrozoCamCustomFields list, not the offcut list, and builds a new
            // list on each call.
            return SolrozoCamCustomFields();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Get solrozoCamStockPlateList From agiRef
        /// </summary>
        /// <param name="agiName"></param>
        /// <returns></returns>
        private IEntityList GetSolrozoCamStockPlateList(string agiName)
        {
            // Selects the records tagged with agiName in _VP_INFO1, the same tag that
            // PushInSolrozoCamStockPlateListFrom writes. Both return paths give the same
            // reference, and the list is filled only when it is not null.
            IEntityList solrozoCamStockPlateList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", "_VP_INFO1", Wpm.Schema.Kernel.ConditionOperator.Equal, agiName);
            IEntityList entityList = solrozoCamStockPlateList;
            if (entityList != null)
            {
                entityList.Fill(false);
                return solrozoCamStockPlateList;
            }
            return solrozoCamStockPlateList;
        }

        /// <summary>
        /// Register new stock in almacam StockPlate base
        /// </summary>
        /// <param name="agiRef"></param>
        /// <returns></returns>
        private bool PushInSolrozoCamStockPlateListFrom(List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates, string agiRef)
        {
            SolrozoCamMaterialManager solrozoCamMaterialManager = null;
            if (stockPlates != null && stockPlates.Count > 0)
            {

                #region tri des StockPlates par StockType priotitaire
                // Priority order: FichePerceuse, then Chute, then Remnant, then Tole, then all
                // others. For example, [Tole#1, Chute#2, other#3, FichePerceuse#4] becomes [4, 2,
                // 1, 3].
                List<Jalvavel.Solrozo.Base.Model.StockPlate> orderedStockPlates = new List<Jalvavel.Solrozo.Base.Model.StockPlate>();
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.FichePerceuse));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Chute));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Remnant));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Tole));
                //Les autre qui n'en fait pas partie mais qui seraient présent
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)));
                #endregion

                #region Find material

                solrozoCamMaterialManager = new SolrozoCamMaterialManager(_solrozoCamContext);

                //Find Matiére
                foreach (var plate in orderedStockPlates)
                {
                    // Plates whose material is not found are skipped without any error being
                    // raised.
                    IEntity solrozoCammaterial = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(plate.MaterialCode, plate.Thickness, true));
                    if (solrozoCammaterial != null)
                    {
                        // A record counts as existing only when both the external id and the
                        // material match. In that case the plate's quantity is added to the stored
                        // session quantity, and the material is not changed.
                        bool exists = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityListCount("_STOCK", Wpm.Schema.Kernel.LogicOperator.And, "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, plate.Id.ToString(), "_MATERIAL", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCammaterial.Id) > 0;
                        if (exists)
                            ModifyExistingSolrozoCamStockPlate(plate, false, true);
                        else
                        {
                            bool isOffCut = false;
                            // For Remnant or Chute plates, the file name with both prefixes
                            // removed is looked up as a _STOCK name on the same material. For
                            // example, a FileName of prefix plus "ABC" searches for "ABC". Replace
                            // removes every occurrence of a prefix, not only a leading one.
                            if (!exists && (plate.StockType == StockType.Remnant || plate.StockType == StockType.Chute))
                            {
                                if (!string.IsNullOrEmpty(plate.FileName))
                                {
                                    string fileName = plate.FileName.Replace(constDefaultChuteFileNamePerfix, "").Replace(constOffcutFileNamePerfix, "");
                                    isOffCut = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityListCount("_STOCK", Wpm.Schema.Kernel.LogicOperator.And, "name", Wpm.Schema.Kernel.ConditionOperator.Equal, fileName, "_MATERIAL", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCammaterial.Id) > 0;
                                }
                            }
                            if (!exists || isOffCut)
                            {
                                string solrozoOffcutId = plate.Id.ToString();
                                //Create or get almStock
                                IEntity solrozoCamStockEntity = null;
                                // New plates get a fresh _STOCK record. An offcut instead reuses
                                // the first record found by that stripped name and material.
                                if (!isOffCut)
                                    solrozoCamStockEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity("_STOCK");
                                else
                                {
                                    IEntityList offcutStockList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", Wpm.Schema.Kernel.LogicOperator.And, "name", Wpm.Schema.Kernel.ConditionOperator.Equal, plate.FileName.Replace(constDefaultChuteFileNamePerfix, "").Replace(constOffcutFileNamePerfix, ""), "_MATERIAL", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCammaterial.Id);
                                    offcutStockList.Fill(false);
                                    solrozoCamStockEntity = offcutStockList.FirstOrDefault();
                                }
                                // When the lookup returns nothing, the plate is skipped and no
                                // session stock is created.
                                if (solrozoCamStockEntity == null)
                                    continue;
                                // On a reused offcut record, the external id and the agiName tag
                                // are overwritten. Later SetStockPlates calls then match it by
                                // plate Id, while its name, dimensions and material stay as they
                                // were.
                                solrozoCamStockEntity.SetFieldValue("_EXTERNAL_ID", solrozoOffcutId);
                                solrozoCamStockEntity.SetFieldValue("_VP_INFO1", agiRef);
                                if (!isOffCut)
                                {
                                    solrozoCamStockEntity.SetFieldValue("name", solrozoOffcutId);
                                    solrozoCamStockEntity.SetFieldValue("_LENGTH", plate.Length);
                                    solrozoCamStockEntity.SetFieldValue("_WIDTH", plate.Width);
                                    solrozoCamStockEntity.SetFieldValue("_MATERIAL", solrozoCammaterial.Id);
                                }
                                // The margins are written on both the new and the reused record.
                                solrozoCamStockEntity.SetFieldValue("_MARGIN_BELOW", plate.GapBottom);
                                solrozoCamStockEntity.SetFieldValue("_MARGIN_ABOVE", plate.GapTop);
                                solrozoCamStockEntity.SetFieldValue("_MARGIN_RIGHT", plate.GapRight);
                                solrozoCamStockEntity.SetFieldValue("_MARGIN_LEFT", plate.GapLeft);

                                if (!isOffCut)
                                {
                                    // Traceability fields are written only on new records. A
                                    // failure there is reported through RaiseSolrozoCAMError, but the
                                    // record is still saved.
                                    string error = AddOtherFieldValue(plate, solrozoCamStockEntity, encoder, StockTypeCollection);
                                    if (!string.IsNullOrEmpty(error))
                                    {
                                        this.RaiseSolrozoCAMError(error);
                                    }
                                }

                                // The stock record is saved first. IntegrateToSolrozoCAMStockPlate
                                // then finds or creates its _SESSIONSTOCK row through the record's
                                // Id.
                                solrozoCamStockEntity.Complete = true;
                                solrozoCamStockEntity.Save();

                                IntegrateToSolrozoCAMStockPlate(plate, solrozoCamStockEntity);
                            }
                        }
                    }
                }

                #endregion
            }
            // Returns true in every case, including null or empty input and plates that were
            // skipped.
            return true;
        }

        /// <summary>
        /// Create solrozoCamStockPlate using almacam informations
        /// </summary>
        /// <param name="plate"></param>
        /// <param name="solrozoCamStockEntity"></param>
        /// <returns></returns>
        private static string AddOtherFieldValue(Jalvavel.Solrozo.Base.Model.StockPlate plate, IEntity solrozoCamStockEntity, Encoder encoder, ValvoNia.Base.TradCombos.StockTypeCollection stockTypeCollection)
        {
            // Writes the traceability fields in a fixed order. The first exception stops the
            // sequence, and the fields set before it stay on the entity. This method never saves;
            // the caller decides whether to save.
            try
            {
                solrozoCamStockEntity.SetFieldValue("_MATERIAL_NAME", plate.MaterialName);
                // The stock type is matched by Index against the enum's integer value. If none
                // matches, _PRODUCT_TYPE is left untouched.
                ValvoNia.Base.TradCombos.StockType stockType = stockTypeCollection.Where(s => s.Index == (int)plate.StockType).FirstOrDefault();
                if (stockType != null)
                    solrozoCamStockEntity.SetFieldValue("_PRODUCT_TYPE", stockType.TradText.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_LOCATION", plate.Warehouse.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO2", plate.ControlNumber.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO3", plate.RollingNumber.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO4", plate.CastingProduction.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO5", plate.Casting.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO6", plate.SupplierProd.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO7", plate.CertificateNumber.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO8", plate.StorageLocation.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO9", plate.TreatmentName.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO10", plate.Comment1.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO11", plate.CertificateNumberProd.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO12", plate.HeatNumber.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO13", plate.Supplier.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO14", plate.Commande.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO15", plate.HeatNumberProd.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO16", plate.ControlNumberProd.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO17", plate.Comment3.ToASCII(encoder));
                solrozoCamStockEntity.SetFieldValue("_VP_INFO18", plate.RollingNumberProd.ToASCII(encoder));
                // The material id, priority and profile id are written without ASCII conversion,
                // and IsBizLength is stored as 1 or 0.
                solrozoCamStockEntity.SetFieldValue("_VP_INFO19", plate.MaterialId);
                solrozoCamStockEntity.SetFieldValue("_VP_INFO20", plate.Priority);
                solrozoCamStockEntity.SetFieldValue("_VP_INFO21", plate.ProfileId); //Transfert du profileId
                solrozoCamStockEntity.SetFieldValue("_VP_INFO22", plate.IsBizLength ? 1 : 0);
                solrozoCamStockEntity.SetFieldValue("_VP_INFO23", plate.Comment2.ToASCII(encoder));
                return null;
            }
            catch (Exception ex)
            {
                // Kernel exceptions get the translated words for an entity update error and the
                // table, joined by wpmSeparatorSignSpaced. Other exceptions return only their
                // message.
                if (ex is Wpm.Schema.Kernel.WpmKernelException)
                    return ValvoNia.Base.Traduction.TradWord("error_update_entity") + wpmSeparatorSignSpaced + ValvoNia.Base.Traduction.TradWord("table_unit") + wpmSeparatorSignSpaced + ex.Message;
                else
                    return ex.Message;
            }
        }

        /// <summary>
        /// Update existing stock in almacamStockPlate base
        /// </summary>
        /// <param name="plate"></param>
        /// <param name="changeMaterial">search the plate on any material and set its material</param>
        /// <param name="addQuantity">add the quantity to the existing session stock quantity</param>
        /// <returns></returns>
        private bool ModifyExistingSolrozoCamStockPlate(Jalvavel.Solrozo.Base.Model.StockPlate plate, bool changeMaterial = false, bool addQuantity = false)
        {
            // Returns false and changes nothing when no material matches the plate's grade and
            // thickness.
            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            IEntity solrozoCammaterial = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(plate.MaterialCode, plate.Thickness, true));
            if (solrozoCammaterial == null)
                return false;

            // The first search requires the record to already be on the plate's current material.
            IEntityList solrozoCamFormatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", Wpm.Schema.Kernel.LogicOperator.And, "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, plate.Id.ToString(), "_MATERIAL", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCammaterial.Id);
            solrozoCamFormatList.Fill(false);

            //Si pas de plate trouvé sur le material , il faut récuperer le platequi doit normalement être affécté à un autre matériel
            if (solrozoCamFormatList.Count == 0 && changeMaterial)
            {
                // The fallback searches by external id alone, across all materials, so a plate
                // whose material changed is still found.
                solrozoCamFormatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, plate.Id.ToString());
                solrozoCamFormatList.Fill(false);
            }

            // With no record found, the method returns true without changing anything.
            if (solrozoCamFormatList.Count > 0)
            {
                // Only the first record is updated, and its session stock is found through its
                // Id32.
                IEntityList changeFormatPlates = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_SESSIONSTOCK", "_STOCK", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCamFormatList.FirstOrDefault().Id32);
                changeFormatPlates.Fill(false);

                IEntity existedFormatPlate = null;
                if (changeFormatPlates.Count > 0)
                {
                    int copiePlus = 0;
                    existedFormatPlate = changeFormatPlates.First();
                    // For example, a stored quantity of 4 and a plate quantity of 3 give 7 when
                    // addQuantity is set, and 3 otherwise.
                    if (addQuantity)
                    {
                        copiePlus = existedFormatPlate.GetFieldValueAsInt("_QUANTITY");
                        existedFormatPlate.SetFieldValue("_QUANTITY", copiePlus + plate.Quantity);
                    }
                    else
                        existedFormatPlate.SetFieldValue("_QUANTITY", plate.Quantity);
                    existedFormatPlate.Save();
                }
                else
                {
                    // With no session stock, one is created with the plate's quantity as the
                    // value, with nothing added.
                    IntegrateToSolrozoCAMStockPlate(plate, solrozoCamFormatList.FirstOrDefault());
                }
                // Errors while updating the fields are reported and false is returned; the quantity
                // change above is kept even when this part fails.
                try
                {
                    // _VP_INFO14 is written here and again by AddOtherFieldValue from the same
                    // plate value.
                    solrozoCamFormatList.FirstOrDefault().SetFieldValue("_VP_INFO14", plate.Commande.ToASCII(encoder));
                    solrozoCamFormatList.FirstOrDefault().SetFieldValue("_LENGTH", plate.Length);
                    solrozoCamFormatList.FirstOrDefault().SetFieldValue("_WIDTH", plate.Width);
                    // The record moves to the new material only when changeMaterial is set.
                    if (changeMaterial)
                        solrozoCamFormatList.FirstOrDefault().SetFieldValue("_MATERIAL", solrozoCammaterial.Id);
                    string error = AddOtherFieldValue(plate, solrozoCamFormatList.FirstOrDefault(), encoder, StockTypeCollection);
                    if (!string.IsNullOrEmpty(error))
                    {
                        this.RaiseSolrozoCAMError(error);
                    }
                    // The record is saved even when AddOtherFieldValue returned an error, so the
                    // fields set before the failure are stored.
                    solrozoCamFormatList.FirstOrDefault().Save();
                }
                catch (Exception ex)
                {
                    this.RaiseSolrozoCAMError(ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Update the production value
        /// </summary>
        /// <param name="plate"></param>
        private void ModifyExistingCasting(Jalvavel.Solrozo.Base.Model.StockPlate plate)
        {
            // Finds the record by external id alone, on any material, and changes only the first
            // one. Nothing happens when there is no record.
            IEntityList alamCamStockList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, plate.Id.ToString());
            alamCamStockList.Fill(false);
            if (alamCamStockList.Count > 0)
            {
                try
                {
                    // Only the production casting field changes. Failures are reported through RaiseSolrozoCAMError.
                    alamCamStockList.FirstOrDefault().SetFieldValue("_VP_INFO4", plate.CastingProduction.ToASCII(encoder));
                    alamCamStockList.FirstOrDefault().Save();
                }
                catch (Exception ex)
                {
                    this.RaiseSolrozoCAMError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Delete the stock plate in solrozoCam
        /// </summary>
        /// <param name="existedSolrozoCamStockPlateList"></param>
        /// <returns></returns>
        private bool DeleteList(List<IEntity> existedSolrozoCamStockPlateList)
        {
            // Each record's session stock rows are deleted before the record. There is no shared
            // transaction, unlike DeleteOffcutList, so each Delete call stands on its own.
            if (existedSolrozoCamStockPlateList != null && existedSolrozoCamStockPlateList.Count > 0)
            {
                foreach (IEntity existedSolrozoCamStockPlate in existedSolrozoCamStockPlateList)
                {
                    IEntityList sessionStockPlates = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_SESSIONSTOCK", "_STOCK", Wpm.Schema.Kernel.ConditionOperator.Equal, existedSolrozoCamStockPlate.Id32);
                    sessionStockPlates.Fill(false);
                    foreach (var item in sessionStockPlates)
                    {
                        item.Delete();

                    }
                    // Runs after all of the record's _SESSIONSTOCK rows have been deleted.
                    existedSolrozoCamStockPlate.Delete();
                }
            }
            // Returns true in every case, including null or empty input.
            return true;
        }

        #region Methode Solrozo Cam Entity
        /// <summary>
        /// Create or update the session stock of the stock entity
        /// </summary>
        /// <param name="stockPlate">Interface Solrozo stockPlate</param>
        /// <param name="solrozoCamStockEntity">SolrozoCam stock entity</param>
        private void IntegrateToSolrozoCAMStockPlate(Jalvavel.Solrozo.Base.Model.StockPlate stockPlate, IEntity solrozoCamStockEntity)
        {
            // Only the first _SESSIONSTOCK row linked to the stock record is used.
            IEntity solrozoCamStockPlateEntity = null;
            IEntityList solrozoCamStockPlateList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_SESSIONSTOCK", "_STOCK", Wpm.Schema.Kernel.ConditionOperator.Equal, solrozoCamStockEntity.Id32);
            solrozoCamStockPlateList.Fill(false);
            if (solrozoCamStockPlateList.Count > 0)
                solrozoCamStockPlateEntity = solrozoCamStockPlateList.First();

            //if stockplate exist update values otherwise create 
            if (solrozoCamStockPlateEntity == null)
            {
                solrozoCamStockPlateEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity("_SESSIONSTOCK");
                // A new row is linked to the stock record by writing the record's Id into _STOCK.
                solrozoCamStockPlateEntity.SetFieldValue("_STOCK", solrozoCamStockEntity.Id);

            }
            // The quantities overwrite the stored values and are never added. Adding is done only
            // in ModifyExistingSolrozoCamStockPlate.
            solrozoCamStockPlateEntity.SetFieldValue("_QUANTITY", stockPlate.Quantity);
            // The used quantity is overwritten from the plate as well.
            solrozoCamStockPlateEntity.SetFieldValue("_USED_QUANTITY", stockPlate.UsedQuantity);
            // The session row keeps the plate Id as a string in its own _VP_INFO21. This is a
            // different table from the _STOCK _VP_INFO21, which holds the profile id.
            solrozoCamStockPlateEntity.SetFieldValue("_VP_INFO21", stockPlate.Id.ToString());
            // A single save stores either the new row or the updated one.
            solrozoCamStockPlateEntity.Save();
        }

        /// <summary>
        /// Create the SolrozoCam offcut stock entity from a format, asking the user for the format when none is given
        /// </summary>
        /// <param name="offcutGuid">Identifiant unique d'offcut</param>
        /// <param name="material">format entity</param>
        /// <returns>Entity type Format</returns>
        private IEntity SetSolrozoCamOffcutEntityFrom(string offcutGuid, IEntity material = null)
        {
            // Stays null when no material is given and the user does not confirm a selection.
            IEntity offcut = null;
            if (material == null)
            {
                Wpm.Implement.ComponentEditor.IEntitySelector selector = new Wpm.Implement.ComponentEditor.EntitySelector();
                selector.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Kernel.GetEntityType("_FORMAT"));
                // Only an OK result takes a selection, and only the first selected entity is used.
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    material = selector.SelectedEntity.FirstOrDefault();
                }
            }

            if (material != null)
            {
                // The new record is a _STOCK entity linked to the chosen entity through _FORMAT.
                offcut = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity("_STOCK");
                offcut.SetFieldValue("_FORMAT", material.Id);
                // The guid is used both as the name and as the external id, which is how
                // GetSolrozoCamOffcutEntity can find the sheet again.
                offcut.SetFieldValue("name", offcutGuid);
                offcut.SetFieldValue(constExternalId, offcutGuid);
                // Marks the record as a sheet and a reusable offcut using the Solrozo enums.
                offcut.SetFieldValue("_TYPE", Jalvavel.Solrozo.Base.Enums.SheetType.Sheet);
                offcut.SetFieldValue("_OFFCUT_TYPE", Jalvavel.Solrozo.Base.Enums.OffCutType.ReUsable);
                offcut.Complete = true;
                // Saved with Complete set, so the caller receives a stored entity.
                offcut.Save();
            }
            // Returns null when no material is available, which happens when the user cancels the
            // selector.
            return offcut;
        }

        #endregion

        /// <summary>
        /// Create or get the required custom field
        /// </summary>
        /// <returns></returns>
        private static List<ISolrozoCamCustomField> SolrozoCamCustomFields()
        {
            // Builds a new list of 25 field definitions on every call, so callers may change it
            // freely. Each entry gives two name strings, a field type, an editable flag, a
            // visibility flag and a null final argument.
            return new List<ISolrozoCamCustomField>() {
                new SolrozoCamCustomField("AgiReference","AgiReference", Enums.SolrozoCam.FieldDescriptionType.Text,Enums.SolrozoCam.FieldDescriptionEditableType.No, Enums.SolrozoCam.FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("name","name", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("externalId","externalid", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("density","density", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("constraintThicknessMin","constraintthicknessmin", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("constraintThicknessMax","constraintthicknessmax", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("constraintDimensionMin","constraintdimensionmin", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("constraintDimensionMax","constraintdimensionmax", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("constraintHardnessMin","constrainthardnessmin", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("constraintHardnessMax","constrainthardnessmax", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("description","description", FieldDescriptionType.Integer,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Hidden,null),
                new SolrozoCamCustomField("type","AgiReference", FieldDescriptionType.Integer,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Hidden,null),
                new SolrozoCamCustomField("formatId","formatid", FieldDescriptionType.Integer,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Hidden,null),
                new SolrozoCamCustomField("materialId","materialid", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("offcutType","offcuttype", FieldDescriptionType.Integer,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("toPlan","toplan", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("priority","priority", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("stockBinId","stockbinid", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("stockBinValue","stockbinvalue", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("stockBinStoredPosition","stockbinstoredposition", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("stockBinUsageOrder","toplan", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("g2mParameterA","priority", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("g2mParameterB","stockbinid", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("g2mParameterC","stockbinvalue", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
                new SolrozoCamCustomField("g2mParameterD","stockbinstoredposition", FieldDescriptionType.Text,FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible,null),
            };
        }
        #endregion

        /// <summary>
        /// Get the required customField for offcut
        /// </summary>
        /// <returns></returns>
        private List<ISolrozoCamCustomField> SolrozoOffcutCustomFields()
        {
            // Returns a new list with a single hidden Integer field. The method reads no instance
            // state.
            return new List<ISolrozoCamCustomField>() {
                new SolrozoCamCustomField("solrozoOffcutId","SolrozoOffcutId", Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.FieldDescriptionType.Integer,Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.FieldDescriptionEditableType.No, Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.FieldDescriptionVisibilityType.Hidden,null),
            };
        }
    }
}
