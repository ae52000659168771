/*
 * Keeps the sheet entities in the context's entity database in step with a list of external stock
 * plates, and creates, finds and deletes offcut sheets keyed by a guid string. Each sheet has a
 * companion BARTUBE record that points back to it through its SHEET field and holds the plate
 * quantities. SetStockPlates is the main path: it loads the sheets whose STOCK field equals the
 * given stock name, matches them to plates by external id, updates the matches, creates the rest
 * through CreateStockMaterials, then deletes sheets that no plate matches. Every query goes
 * through mSolrozoCamContext, so the context must be set before any method runs. A sheet is always
 * saved before AssociateOffcut is called, because the companion record links to the sheet's Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using ValvoNia.Base;
using Wpm.Implement.ComponentEditor;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Schema.Kernel;
using ValvoNia.Base.TradCombos;
using Entity = Wpm.Implement.Manager.Entity;
using IEntity = Wpm.Implement.Manager.IEntity;
using StockType = ValvoNia.Base.Enums.StockType;
using SolrozoCamEntity = Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.Entity;
using ISolrozoCamEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        #region fields
        /// <summary>
        /// Database context behind every query, create and delete; null after the parameterless
        /// constructor until the SolrozoCamContext setter is used.
        /// </summary>
        private ISolrozoCamContext mSolrozoCamContext;
        /// <summary>
        /// Name of the sheet entity type; it is also the field on a BARTUBE record that holds the
        /// Id of the sheet that record belongs to.
        /// </summary>
        private const string SHEET = @"_SHEET";
        /// <summary>
        /// Name of the companion entity type; it is also the sheet field that holds an offcut guid,
        /// which GetSolrozoCamOffcutEntity and DeleteOffcutList search on.
        /// </summary>
        private const string BARTUBE = @"_BARTUBE";
        private const string REFERENCE = @"_REFERENCE";
        private const string NAME = @"_NAME";
        private const string STOCK = @"_STOCK";
        /// <summary>
        /// Sheet field holding the external plate Id as text; plates and sheets are matched by
        /// comparing it with StockPlate.Id.ToString().
        /// </summary>
        private const string EXTERNAL_ID = @"_EXTERNAL_ID";
        private const string MATERIAL = @"_MATERIAL";
        /// <summary>
        /// Filled on first use by the StockTypeCollection property and then reused for the life of
        /// this instance.
        /// </summary>
        private StockTypeCollection _stockTypeCollection = null;
        #endregion
        #region propreties
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return mSolrozoCamContext; }
            set { mSolrozoCamContext = value; }
        }
        /// <summary>
        /// Loads every stock type once, translates it with DoTrad, and returns the same cached
        /// collection afterwards; SetCustomFields uses it to turn a plate's StockType into display
        /// text.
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
        #region constructors
        public SolrozoCamStockManager()
        {
        }
        /// <summary>
        /// Chains to the parameterless constructor and then stores the context, so this is the
        /// overload that leaves the manager ready to use.
        /// </summary>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            mSolrozoCamContext = solrozoCamContext;
        }
        #endregion
        #region methods  
        /// <summary>
        /// Returns true on every path that does not throw. With updateOnly set, this only stamps
        /// sheets that already exist and never creates or deletes anything, even when no sheet
        /// carries the stock name.
        /// </summary>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            var stockPlateEntityList = GetStockPlateFromAgiName(agiName);
            // When no sheet carries this stock name, a full sync creates every plate and returns
            // at once. With updateOnly set it falls through, and the early return further down
            // ends the call before anything is created.
            if (stockPlateEntityList.Count == 0)
            {
                if (updateOnly == false)
                {
                    return CreateStockMaterials(stockPlates, agiName);
                }
            }
            // An empty plate list skips matching, creation and deletion, so existing sheets are
            // left alone rather than removed.
            if (stockPlates.Count > 0)
            {
                var stockPlatesToCreate = new List<StockPlate>();
                foreach (var stockPlate in stockPlates)
                {
                    var isFound = false;
                    // Every sheet whose external id equals the plate's Id is processed, so a plate
                    // that matches two sheets updates both of them.
                    foreach (var format in stockPlateEntityList)
                    {
                        if (format.GetFieldValueAsString(EXTERNAL_ID).Equals(stockPlate.Id.ToString()))
                        {
                            isFound = true;
                            if (updateOnly)
                            {
                                StampStock(stockPlate);
                            }
                            else
                            {
                                // test is true, so ModifyStock can still find the sheet by
                                // external id alone when its material no longer matches, and then
                                // rewrites the material; isCreate is false, so the used quantity
                                // is replaced rather than added to.
                                ModifyStock(stockPlate, true, false);
                            }
                        }
                    }
                    if (isFound == false)
                    {
                        stockPlatesToCreate.Add(stockPlate);
                    }
                }
                // In update-only mode, plates with no matching sheet are dropped and no deletion
                // runs.
                if (updateOnly)
                {
                    return true;
                }
                if (stockPlatesToCreate.Count > 0)
                {
                    CreateStockMaterials(stockPlatesToCreate, agiName);
                }
                // Deletion checks the sheet list read at the start of the call, so sheets created
                // just above are never candidates.
                var stockPlatesToDelete = new List<IEntity>();
                foreach (var format in stockPlateEntityList)
                {
                    // Sheets with a positive SHEET_LENGTH are always kept, whether or not a plate
                    // matches them; only sheets whose length is zero or unset can be deleted.
                    if (format.GetFieldValueAsInt("SHEET_LENGTH") > 0)
                        continue;
                    var match =
                        stockPlates.Exists(
                            dorrevikPlt => dorrevikPlt.Id.ToString() == format.GetFieldValueAsString(EXTERNAL_ID) && (dorrevikPlt.StockType != StockType.Plate || !(dorrevikPlt.StockType == StockType.Scrap)));
                    if (match == false)
                    {
                        stockPlatesToDelete.Add(format);
                    }
                }
                if (stockPlatesToDelete.Count > 0)
                {
                    DeleteStockMaterial(stockPlatesToDelete);
                }
            }
            return true;
        }
        #region CreateStockMaterial
        /// <summary>
        /// Each plate is processed on its own: a plate whose grade and thickness match no material
        /// is skipped without an error. The method always returns true.
        /// </summary>
        private bool CreateStockMaterials(List<StockPlate> plates, string agiName)
        {
            if (plates != null && plates.Count > 0)
            {
                // Builds the processing order: reduced blanks, then scrap, then plates, then
                // replaced sheets, then every other type. For example, input types Plate, Other
                // and ReducedBlank are handled as ReducedBlank, Plate, Other.
                var orderedStockPlates = new List<StockPlate>();
                orderedStockPlates.AddRange(plates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.ReducedBlank));
                orderedStockPlates.AddRange(plates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Scrap));
                orderedStockPlates.AddRange(plates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Plate));
                orderedStockPlates.AddRange(plates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.ReplacedSheet));
                // A plate of any other type is appended only when no plate with the same Id is
                // already in the list.
                orderedStockPlates.AddRange(plates.Where(dorrevikPlt => !orderedStockPlates.Any(each => each.Id == dorrevikPlt.Id)));
                var materialManager = new SolrozoCamMaterialManager(mSolrozoCamContext);
                foreach (var plate in orderedStockPlates)
                {

                    var material =
                        SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(plate.MaterialCode,
                            plate.Thickness));
                    if (material != null)
                    {
                        // A sheet counts as existing only when both its external id and its
                        // material match the plate.
                        var isStockExist = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityListCount(SHEET, LogicOperator.And,
                            EXTERNAL_ID, ConditionOperator.Equal, plate.Id.ToString(), MATERIAL,
                            ConditionOperator.Equal, material.Id) > 0;
                        if (isStockExist)
                        {
                            // isCreate is true, so the plate's Quantity is added to the used
                            // quantity on the sheet's companion record. For example, 3 already
                            // used plus a Quantity of 2 gives 5.
                            ModifyStock(plate, false, true);
                        }
                        else

                        {
                            var isAlreadyCut = false;
                            if (isStockExist == false)
                            {
                                // Only Plate and Scrap entries with a file name are checked
                                // against sheets that already exist under a plain name. For
                                // example, FileName "S12_CUT" or "S12_USED" is looked up as NAME
                                // "S12" with the same material.
                                if (plate.StockType == StockType.Plate || plate.StockType == StockType.Scrap)
                                {
                                    if (string.IsNullOrEmpty(plate.FileName) == false)
                                    {
                                        //so hack to recognize sheet already cut
                                        var name = plate.FileName.Replace(@"_CUT", "").Replace(@"_USED", "");
                                        isAlreadyCut = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityListCount(SHEET, LogicOperator.And,
                                          NAME, ConditionOperator.Equal, name, MATERIAL,
                                           ConditionOperator.Equal, material.Id) > 0;
                                    }
                                }
                            }
                            if (isStockExist == false)
                            {
                                // The new sheet's NAME is the plate Id as text; a reused sheet
                                // keeps the name it already has.
                                var isCreate = plate.Id.ToString();
                                IEntity oDorrevikPlt;
                                if (isAlreadyCut == false)
                                {
                                    oDorrevikPlt = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.CreateEntity(SHEET);
                                }
                                else
                                {
                                    // Reuses the first sheet that has the stripped name and the
                                    // same material. Only its external id, stock name and gaps are
                                    // overwritten; its name, dimensions, material and custom
                                    // fields are kept.
                                    var name = plate.FileName.Replace(@"_CUT", "").Replace(@"_USED", "");
                                    var listDorrevik = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(SHEET, LogicOperator.And,
                                      NAME, ConditionOperator.Equal, name, MATERIAL,
                                      ConditionOperator.Equal, material.Id);
                                    listDorrevik.Fill(false);
                                    oDorrevikPlt = listDorrevik.First();
                                    if (oDorrevikPlt == null)
                                    {
                                        continue;
                                    }
                                }
                                oDorrevikPlt.SetFieldValue(EXTERNAL_ID, plate.Id.ToString());
                                oDorrevikPlt.SetFieldValue(STOCK, agiName);
                                if (isAlreadyCut == false)
                                {
                                    oDorrevikPlt.SetFieldValue(NAME, isCreate);
                                    // The plate's Length is written to SHEET_WIDTH and its Width
                                    // to SHEET_LENGTH, the same pairing ModifyStock uses.
                                    oDorrevikPlt.SetFieldValue("SHEET_WIDTH", plate.Length);
                                    oDorrevikPlt.SetFieldValue("SHEET_LENGTH", plate.Width);
                                    oDorrevikPlt.SetFieldValue(MATERIAL, material.Id);
                                }
                                oDorrevikPlt.SetFieldValue("SLINE_GAP_BOT", plate.GapBottom);
                                oDorrevikPlt.SetFieldValue("SLINE_GAP_TOP", plate.GapTop);
                                oDorrevikPlt.SetFieldValue("SLINE_GAP_LEFT", plate.GapLeft);
                                oDorrevikPlt.SetFieldValue("SLINE_GAP_RGHT", plate.GapRight);
                                if (isAlreadyCut == false)
                                {
                                    // A failure while writing custom fields is reported through
                                    // RaiseSolrozoCAMError, but the sheet is still completed and
                                    // saved with whatever fields were written.
                                    var error = SetCustomFields(plate, oDorrevikPlt, encoder, StockTypeCollection);
                                    if (string.IsNullOrEmpty(error) == false)
                                    {
                                        RaiseSolrozoCAMError(error);
                                    }
                                }

                                oDorrevikPlt.Complete = true;
                                oDorrevikPlt.Save();
                                // Runs after Save, so the sheet has the Id that the companion
                                // record links to.
                                AssociateOffcut(plate, oDorrevikPlt);
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion CreateStockMaterial
        #region AssociateOffcut
        /// <summary>
        /// Finds the companion record whose SHEET field equals the sheet's Id32, or creates one
        /// linked to the sheet's Id. It then overwrites the quantity, used quantity and external id
        /// from the plate and saves the record. When several records match, only the first is
        /// updated.
        /// </summary>
        private void AssociateOffcut(StockPlate plate, IEntity dorrevikPlt)
        {
            var query = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(
                               BARTUBE, SHEET, ConditionOperator.Equal, dorrevikPlt.Id32);
            IEntity dorrevikNst = null;
            query.Fill(false);
            if (query.Count > 0)
                dorrevikNst = query.First();
            if (dorrevikNst == null)
            {
                dorrevikNst = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.CreateEntity(BARTUBE);
                dorrevikNst.SetFieldValue(SHEET, dorrevikPlt.Id);
            }
            // Each record field name is built from the SHEET prefix. For example, SHEET +
            // "_QUANTITY" gives "_SHEET_QUANTITY".
            dorrevikNst.SetFieldValue(SHEET + @"_QUANTITY", plate.Quantity);
            dorrevikNst.SetFieldValue(SHEET + @"_USED_QUANTITY", plate.UsedQuantity);
            dorrevikNst.SetFieldValue(SHEET + @"_EXTERNAL_ID", plate.Id.ToString());
            dorrevikNst.Save();
        }
        #endregion AssociateOffcut
        /// <summary>
        /// Returns false only when no sheet carries the stock name. Otherwise it returns true even
        /// when no sheet matches the plate's Id. ModifyStock runs with its defaults, so the
        /// material must still match and the used quantity is replaced.
        /// </summary>
        public bool ChangeStockPlates(StockPlate stockPlate, string agiName)
        {
            var matchStockPlate = GetStockPlateFromAgiName(agiName);
            if (matchStockPlate.Count == 0)
            {
                return false;
            }
            foreach (var format in matchStockPlate)
            {
                if (format.GetFieldValueAsString(EXTERNAL_ID).Equals(stockPlate.Id.ToString()))
                {
                    ModifyStock(stockPlate);
                }
            }
            return true;
        }
        #region GetSolrozoCamStockPlateRefList
        /// <summary>
        /// Returns at most one sheet Id per plate, in plate order. Plates with no matching material
        /// or sheet add nothing, so the result can be shorter than the input and its positions need
        /// not line up with the plates.
        /// </summary>
        public List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates)
        {
            var refSheetSolrozoCamList = new List<long>();
            if (stockPlates != null)
            {
                if (stockPlates.Count > 0)
                {
                    var materialManager = new SolrozoCamMaterialManager(mSolrozoCamContext);
                    foreach (var stockPlate in stockPlates)
                    {

                        var material =
                            SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode,
                                stockPlate.Thickness));
                        if (material != null)
                        {
                            var entityOut =
                                SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(
                                    SHEET, LogicOperator.And,
                                    EXTERNAL_ID, ConditionOperator.Equal, stockPlate.Id.ToString(), MATERIAL,
                                    ConditionOperator.Equal, material.Id);
                            if (entityOut != null)
                            {
                                entityOut.Fill(false);
                                if (entityOut.Count > 0)
                                {
                                    // When several sheets share the external id and material, only
                                    // the first sheet's Id is taken.
                                    refSheetSolrozoCamList.Add(entityOut.FirstOrDefault().Id);
                                }
                            }
                        }
                    }
                }
            }
            return refSheetSolrozoCamList;
        }
        #endregion
        #region GetSolrozoCamOffcutEntity
        /// <summary>
        /// Looks up the sheet whose BARTUBE field holds the guid. A new wrapper is returned even
        /// when nothing matches, so callers must check InternalEntity rather than the returned
        /// reference.
        /// </summary>
        public ISolrozoCamEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            var ext = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(SHEET, BARTUBE, ConditionOperator.Equal, offcutGuid);
            ext.Fill(false);
            return new SolrozoCamEntity(ext.FirstOrDefault());
        }
        #endregion
        #region CreateSolrozoCamOffcutEntityDefault
        /// <summary>
        /// Returns the sheet already linked to the guid when there is one. Otherwise CreateOffcut
        /// asks the user for a material in a dialog, and when the dialog is cancelled the returned
        /// wrapper holds a null entity.
        /// </summary>
        public ISolrozoCamEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            ISolrozoCamEntity tmpEntity = GetSolrozoCamOffcutEntity(offcutGuid);
            Wpm.Implement.Manager.IEntity internalEntity = null;
            if (tmpEntity != null)
            {
                if (tmpEntity.InternalEntity != null)
                {
                    internalEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));
                }
            }
            if (internalEntity == null)
            {
                internalEntity = CreateOffcut(offcutGuid, null);
            }
            return new SolrozoCamEntity(internalEntity);
        }
        #endregion
        #region CreateSolrozoCamOffcutEntity
        /// <summary>
        /// Like CreateSolrozoCamOffcutEntityDefault, except a given material skips the selection
        /// dialog.
        /// </summary>
        public ISolrozoCamEntity CreateSolrozoCamOffcutEntity(string offcutGuid, ISolrozoCamEntity material = null)
        {
            // Same lookup as the default variant; only the path that creates a new offcut differs.
            ISolrozoCamEntity tmpEntity = GetSolrozoCamOffcutEntity(offcutGuid);
            Wpm.Implement.Manager.IEntity internalEntity = null;
            if (tmpEntity != null)
            {
                if (tmpEntity.InternalEntity != null)
                {
                    internalEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));
                }
            }
            if (internalEntity == null)
            {
                // A null material falls back to the selection dialog inside CreateOffcut.
                internalEntity = CreateOffcut(offcutGuid, SolrozoCamHelper.ToEntity(material));
            }
            return new SolrozoCamEntity(internalEntity);
        }
        #endregion
        #region DeleteOffcutList
        /// <summary>
        /// Deletes every sheet linked to each guid, together with each sheet's companion records.
        /// All deletions are queued on one transaction and saved once at the end. A null or empty
        /// list does nothing, and the method returns true on every path that does not throw.
        /// </summary>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            IEntityList existingBarOffcut;
            if ((deletedOffcuts != null) && (deletedOffcuts.Count() > 0))
            {
                Wpm.Implement.Manager.Transaction transaction =
                        (Wpm.Implement.Manager.Transaction)SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).CreateTransaction();
                foreach (var offcutGuid in deletedOffcuts)
                {
                    var offcut = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(
                      SHEET, BARTUBE, ConditionOperator.Equal, offcutGuid);
                    offcut.Fill(false);
                    // The loop variable is cast to the concrete Entity class, which the
                    // transaction's DeleteEntity calls receive.
                    foreach (Entity delOffcut in offcut)
                    {
                        existingBarOffcut = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(
                                  BARTUBE, SHEET, ConditionOperator.Equal, delOffcut.Id);
                        existingBarOffcut.Fill(false);
                        if (existingBarOffcut.Count > 0)
                        {
                            // Companion records are queued before their sheet, so no record is
                            // left pointing at a deleted sheet.
                            foreach (Entity delBar in existingBarOffcut)
                            {
                                transaction.DeleteEntity(delBar);
                            }
                        }
                        transaction.DeleteEntity(delOffcut);
                    }
                }
                transaction.Save();
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Loads the sheet for each Id in order. Lookups that return null or an entity with Id -1
        /// are skipped, while repeated Ids give repeated entries.
        /// </summary>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            var entityTable = new List<IEntity>();
            if ((formatToUseRefList != null) && (formatToUseRefList.Count > 0))
                foreach (var entityGuid in formatToUseRefList)
                {
                    var iEntity = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntity(
                        entityGuid, SHEET);
                    if ((iEntity != null) && (iEntity.Id != -1))
                        entityTable.Add(iEntity);
                }
            return entityTable;
        }
        #region CheckCustomFields
        public bool CheckCustomFields(bool fixError)
        {
            var context = mSolrozoCamContext.Context;
            // Both checks run before the results are combined, so the companion type's fields are
            // checked even when the sheet check fails.
            var ok = CreateCustomFields(context, SHEET, GetCustomSheetFields(),
                fixError);
            var barOk = CreateCustomFields(context, BARTUBE, GetCustomOffcutFields(),
                fixError);
            return ok && barOk;
        }
        /// <summary>
        /// Exposes only the companion record's field list, the same one CheckCustomFields checks on
        /// the BARTUBE type.
        /// </summary>
        public static List<ISolrozoCamCustomField> GetCustomFields()
        {
            return GetCustomOffcutFields();
        }
        #endregion CheckCustomFields
        #region private
        #region GetStockPlateFromAgiName
        /// <summary>
        /// Loads the sheets whose STOCK field equals the stock name, fetching them before they are
        /// returned. Callers read Count straight away, so they rely on the list being filled here.
        /// </summary>
        private IEntityList GetStockPlateFromAgiName(string agiName)
        {
            var stockPlates = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(
           SHEET, STOCK, ConditionOperator.Equal, agiName);
            var entityStockPlates = stockPlates;
            if (entityStockPlates != null)
            {
                entityStockPlates.Fill(false);
            }
            return stockPlates;
        }
        #endregion GetStockPlateFromAgiName

        #region CreateOffcut
        /// <summary>
        /// With no material given, this opens a modal selection over all materials and takes the
        /// first one selected. A cancelled dialog or an empty selection returns null and creates
        /// nothing.
        /// </summary>
        private IEntity CreateOffcut(string offcutGuid, IEntity material = null)
        {
            IEntity offcut = null;
            if (material == null)
            {
                IEntitySelector entitySelector = new EntitySelector();
                entitySelector.Init(SolrozoCamHelper.ToContext(mSolrozoCamContext.Context), SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).Kernel.GetEntityType(MATERIAL));
                if (entitySelector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    material = entitySelector.SelectedEntity.FirstOrDefault();
                }
            }
            if (material != null)
            {
                offcut = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.CreateEntity(SHEET);
                offcut.SetFieldValue(MATERIAL, material.Id);
                // The offcut id is stored both as the reference and in the link field that
                // GetSolrozoCamOffcutEntity searches.
                offcut.SetFieldValue(REFERENCE, offcutGuid);
                offcut.SetFieldValue(BARTUBE, offcutGuid);
                // Marks the sheet as a normal offcut, which sets it apart from sheets created from
                // stock plates.
                offcut.SetFieldValue(@"_TYPE", SheetType.Offcut);
                offcut.SetFieldValue(@"_OFFCUT_TYPE", OffCutType.Normal);
                offcut.Complete = true;
                offcut.Save();
            }
            return offcut;
        }
        #endregion CreateOffcut

        #region GetCustomFields
        /// <summary>
        /// Describes the read-only fields defined on the BARTUBE type. Their codes must match the
        /// names SetCustomFields writes, and the profile id, material id and biz length integers
        /// are hidden.
        /// </summary>
        private static List<ISolrozoCamCustomField> GetCustomOffcutFields()
        {
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField(@"SLINE_MATERIAL_NAME", @"Material", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_STOCK_TYPE", @"Stock type", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_WAREHOUSE", @"Warehouse", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_LOCATION", @"Location", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_CASTING", @"Casting", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_TREATMENT_NAME", @"Treatment", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_COMMENT_1", @"Comment 1", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_COMMENT_2", @"Comment 2", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_CUST_FIELD3", @"Comment 3", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_CASTING_PROD", @"Casting production", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_PROFILE_ID", @"Profile id", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Hidden, null),
                new SolrozoCamCustomField(@"SLINE_MATERIAL_ID", @"Material", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Hidden, null),
                new SolrozoCamCustomField(@"SLINE_IS_BIZZ", @"Biz length", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Hidden, null),
                new SolrozoCamCustomField(@"SLINE_COMMANDE", @"Order", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_PRIORITY", @"Priority", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_INSPEC_CERT", @"Inspection certificate", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_HEAT_NB", @"Heat number", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_CONTROL_NB", @"Control number", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_ROLLING_NB", @"Rolling number", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_SUPPLIER", @"Supplier", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_INSPEC_CERT_PROD", @"Inspection certificate", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_HEAT_NB_PROD", @"Heat number", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_CONTROL_NB_PROD", @"Control number", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_ROLLING_NB_PROD", @"Rolling number", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(@"SLINE_SUPPLIER_PROD", @"Supplier", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null)
            };
        }
        /// <summary>
        /// The only custom field defined on the sheet type: a hidden integer for the stock id.
        /// </summary>
        private List<ISolrozoCamCustomField> GetCustomSheetFields()
        {
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField(@"SLINE_STOCK_ID", @"Stock id", FieldDescriptionType.Integer, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Hidden, null)
            };
        }
        #endregion GetCustomFields

        #region SetCustomFields
        /// <summary>
        /// Returns null when every field is written. On an exception it stops at the failing field,
        /// leaves the fields already written in place, and returns the message. Kernel exceptions
        /// get a prefix made of two translated texts.
        /// </summary>
        private static string SetCustomFields(StockPlate stockPlate, IEntity iEntity, Encoder encoder, StockTypeCollection stockTypeCollections)
        {
            string returnValue = null;
            try
            {
                iEntity.SetFieldValue(@"SLINE_MATERIAL_NAME", stockPlate.MaterialName);
                // Maps the plate's StockType to the collection entry with the same Index. When
                // none matches, the stock type field is left unchanged.
                var stockType = stockTypeCollections.Where(s => s.Index == (int)stockPlate.StockType).FirstOrDefault();
                if (stockType != null)
                {
                    iEntity.SetFieldValue(@"SLINE_STOCK_TYPE", stockType.TradText.ToASCII(encoder));
                }
                iEntity.SetFieldValue(@"SLINE_WAREHOUSE", stockPlate.Warehouse.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_LOCATION", stockPlate.StorageLocation.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_CASTING", stockPlate.Casting.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_TREATMENT_NAME", stockPlate.TreatmentName.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_COMMENT_1", stockPlate.Comment1.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_COMMENT_2", stockPlate.Comment2.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_CUST_FIELD3", stockPlate.Comment3.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_CASTING_PROD", stockPlate.CastingProduction.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_PROFILE_ID", stockPlate.ProfileId);
                iEntity.SetFieldValue(@"SLINE_MATERIAL_ID", stockPlate.MaterialId);
                // The boolean is stored as an integer, 1 for true and 0 for false, to suit the
                // integer field definition.
                iEntity.SetFieldValue(@"SLINE_IS_BIZZ", stockPlate.IsBizLength ? 1 : 0);
                iEntity.SetFieldValue(@"SLINE_COMMANDE", stockPlate.Commande.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_PRIORITY", stockPlate.Priority);
                iEntity.SetFieldValue(@"SLINE_INSPEC_CERT", stockPlate.CertificateNumber.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_HEAT_NB", stockPlate.HeatNumber.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_CONTROL_NB", stockPlate.ControlNumber.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_ROLLING_NB", stockPlate.RollingNumber.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_SUPPLIER", stockPlate.Supplier.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_INSPEC_CERT_PROD", stockPlate.CertificateNumberProd.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_HEAT_NB_PROD", stockPlate.HeatNumberProd.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_CONTROL_NB_PROD", stockPlate.ControlNumberProd.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_ROLLING_NB_PROD", stockPlate.RollingNumberProd.ToASCII(encoder));
                iEntity.SetFieldValue(@"SLINE_SUPPLIER_PROD", stockPlate.SupplierProd.ToASCII(encoder));
            }
            catch (Exception e)
            {
                if (e is WpmKernelException)
                {
                    returnValue = Traduction.TradWord(@"A4092065") + @": " + Traduction.TradWord(@"A00001122") + @": " + e.Message;
                }
                else
                {
                    returnValue = e.Message;
                }
            }
            return returnValue;
        }
        #endregion SetCustomFields

        #region ModifyStock
        /// <summary>
        /// test lets a sheet be found by external id alone when no sheet matches both external id
        /// and material, and then makes its material match. isCreate chooses whether the used
        /// quantity is added to or replaced. Returns false only when no material is found or a
        /// field write throws; when no sheet exists at all it returns true and changes nothing.
        /// </summary>
        private bool ModifyStock(StockPlate stockPlate, bool test = false, bool isCreate = false)
        {
            var materialManager = new SolrozoCamMaterialManager(mSolrozoCamContext);
            var material =
                    SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode,
                        stockPlate.Thickness));
            if (material == null)
                return false;
            var queryEntity =
                SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(SHEET, LogicOperator.And,
                                                                                    EXTERNAL_ID, ConditionOperator.Equal,
                                                                                    stockPlate.Id.ToString(), MATERIAL,
                                                                                    ConditionOperator.Equal, material.Id);
            queryEntity.Fill(false);
            if ((queryEntity.Count == 0) && (test))
            {
                queryEntity = SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(SHEET,
                                                                                    EXTERNAL_ID, ConditionOperator.Equal,
                                                                                    stockPlate.Id.ToString());
                queryEntity.Fill(false);
            }

            if (queryEntity.Count > 0)
            {
                var query =
                SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(BARTUBE, SHEET, ConditionOperator.Equal,
                                                                                    queryEntity.First().Id32);
                query.Fill(false);
                string error;
                int quantity;
                // When a companion record exists, only its used quantity changes. Otherwise
                // AssociateOffcut creates one and fills both quantities from the plate.
                if (query.Count > 0)
                {
                    if (isCreate)
                    {
                        var entity = query.First();
                        quantity = entity.GetFieldValueAsInt("SHEET_USED_QUANTITY");
                        // Adds to the stored count. For example, 4 already used plus a Quantity of
                        // 1 saves 5.
                        entity.SetFieldValue("SHEET_USED_QUANTITY", quantity + stockPlate.Quantity);
                    }
                    else
                    {
                        // Replaces the stored count. For example, 4 already used and a Quantity of
                        // 1 saves 1.
                        query.First().SetFieldValue("SHEET_USED_QUANTITY", stockPlate.Quantity);
                    }
                    query.First().Save();
                }
                else
                {
                    AssociateOffcut(stockPlate, queryEntity.First());
                }
                // Any failure while writing fields or saving the sheet is reported and the method
                // returns false; the quantity saved above stays.
                try
                {
                    queryEntity.First().SetFieldValue("SHEET_COMMANDE", stockPlate.Commande.ToASCII(encoder));
                    queryEntity.First().SetFieldValue("SHEET_WIDTH", stockPlate.Length);
                    queryEntity.First().SetFieldValue("SHEET_LENGTH", stockPlate.Width);
                    if (test)
                    {
                        queryEntity.First().SetFieldValue(MATERIAL, material.Id);
                    }
                    // Custom field errors are reported but do not stop the save below or change
                    // the result.
                    error = SetCustomFields(stockPlate, queryEntity.First(), encoder, StockTypeCollection);
                    if (string.IsNullOrEmpty(error) == false)
                    {
                        RaiseSolrozoCAMError(error);
                    }
                    queryEntity.First().Save();
                }
                catch (Exception e)
                {
                    RaiseSolrozoCAMError(e.Message);
                    return false;
                }
            }
            return true;
        }
        #endregion ModifyStock

        #region StampStock
        /// <summary>
        /// Only writes the production casting onto the first sheet with this external id. Errors
        /// during the write are reported.
        /// </summary>
        private void StampStock(StockPlate stockPlate)
        {
            // Matches on the external id only, so the material is not checked here.
            var query =
                SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(SHEET, "SHEET_EXTERNAL_ID",
                                                                                    ConditionOperator.Equal,
                                                                                    stockPlate.Id.ToString());
            query.Fill(false);
            // When no sheet carries the plate's Id, nothing is written and nothing is reported.
            if (query.Count > 0)
            {
                try
                {
                    query.First().SetFieldValue("SHEET_CASTING_PROD", stockPlate.CastingProduction.ToASCII(encoder));
                    query.First().Save();
                }
                catch (Exception e)
                {
                    RaiseSolrozoCAMError(e.Message);
                }
            }
        }
        #endregion StampStock
        /// <summary>
        /// Deletes each sheet's companion records, then the sheet itself, one entity at a time
        /// without a shared transaction. Always returns true.
        /// </summary>
        private bool DeleteStockMaterial(List<IEntity> deletedStockMaterialList)
        {
            if ((deletedStockMaterialList != null) && (deletedStockMaterialList.Count > 0))
            {
                foreach (var stockExtId in deletedStockMaterialList)
                {
                    var query =
                        SolrozoCamHelper.ToContext(mSolrozoCamContext.Context).EntityManager.GetEntityList(
                            BARTUBE, SHEET, ConditionOperator.Equal,
                            stockExtId.Id32);
                    query.Fill(false);
                    foreach (IEntity entity in query)
                    {
                        // Companion records go first so that none is left linked to a sheet that
                        // has been removed.
                        entity.Delete();
                    }
                    stockExtId.Delete();
                }
            }
            return true;
        }

        #endregion private
        #endregion methods
    }
}
