/*
 * Keeps stock plates in step with the CAM entity store: each plate becomes a format in the
 * "_STOCK" table, linked by its Id text in "_REFERENCE" and grouped by the caller's name in
 * "_EXTERNAL_ID", with a "_SHEET" row holding its quantity in "_SIZE" and used quantity in
 * "_SIZE_USED". SetStockPlates updates the formats that match, creates the rest through
 * CreateStockPlates and deletes formats no longer listed, unless their sheets are in use. Offcuts
 * are "MATERIAL_SHEET" rows keyed by "G_GUID"; they are created with a chosen material and deleted
 * in one transaction together with the "_STOCK" rows pointing at them. A material is always
 * resolved from grade and thickness before a format is looked up or written.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ValvoNia.Base.TradCombos;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.Solrozo.Base.Enums;
    using Wpm.Implement.Manager;
    using Wpm.Implement.ComponentEditor;
    using Wpm.Schema.Kernel;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using System.Windows.Forms;
    using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
    using StockType = ValvoNia.Base.Enums.StockType;
    using Entity = Wpm.Implement.Manager.Entity;

    public class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager, ISolrozoCamBase, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Table and field names used in entity queries; several of them double as a table name in
        /// one call and a field name in another.
        /// </summary>
        const string SHEET_TABLE_NAME = "_SHEET";
        const string BARTUBE_TABLE_NAME = "_BARTUBE";
        const string FIELD_NAME_REFERENCE = "_REFERENCE";
        const string FIELD_NAME_NAME = "_NAME";
        /// <summary>
        /// "_STOCK" is the format table in most queries but a field name in the sheet queries,
        /// where it holds the Id of the owning format.
        /// </summary>
        const string FIELD_NAME_STOCK = "_STOCK";
        const string FIELD_NAME_EXTERNAL_ID = "_EXTERNAL_ID";
        const string FIELD_NAME_MATERIAL = "_MATERIAL";

        /// <summary>
        /// Read by nearly every method to reach the entity manager, so it must be set before any of
        /// them is called.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;
        
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }

        /// <summary>
        /// Filled on first use by the StockTypeCollection property and kept for the life of this
        /// instance.
        /// </summary>
        private StockTypeCollection _stockTypeCollection;

        /// <summary>
        /// Leaves the context null; assign SolrozoCamContext before calling any method that queries
        /// entities.
        /// </summary>
        public SolrozoCamStockManager() { }

        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext) 
            :this ()
        {
            _solrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Loads all stock types once and translates them with DoTrad, so every later read returns
        /// the same cached, already translated collection.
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

        /// <summary>
        /// Returns true on every path that completes. With no formats stored for agiName and
        /// updateOnly false, every plate is created. An empty plate list changes nothing, even when
        /// formats exist, so nothing is deleted. With updateOnly true, unmatched plates are neither
        /// created nor are any formats deleted.
        /// </summary>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            // Fetched once, before any creation, so formats created further down are not part of
            // this list and are never checked for deletion in the same call.
            var formatList = GetFormats(agiName);
            
            if (formatList.Count == 0 && updateOnly == false)
                return CreateStockPlates(stockPlates, agiName);

            if (stockPlates.Count > 0)
            {
                var stockPlatesToCreate = new List<StockPlate>();

                foreach (var stockPlate in stockPlates)
                {
                    bool isUpdated = false;

                    foreach (var format in formatList)
                    {
                        // A plate matches a format when the format's "_REFERENCE" text equals the
                        // plate Id as a string; two formats with the same reference cause two
                        // update calls for one plate.
                        if (format.GetFieldValueAsString(FIELD_NAME_REFERENCE).Equals(stockPlate.Id.ToString()))
                        {
                            isUpdated = true;

                            // Passing true as the second argument of UdpateStockPlate turns on its
                            // looser lookup by reference alone and forces the material; the
                            // quantity is replaced, not added.
                            if (updateOnly)
                                UpdateOnly(stockPlate);
                            else
                                UdpateStockPlate(stockPlate, true);
                        }
                    }
                    // Only plates that matched no format at all are created, so a plate is never
                    // both updated and created in one call.
                    if (!isUpdated)
                        stockPlatesToCreate.Add(stockPlate);
                }

                // Update-only mode stops here: nothing is created and nothing is deleted.
                if (updateOnly)
                    return true;

                if (stockPlatesToCreate.Count > 0)
                    CreateStockPlates(stockPlatesToCreate, agiName);

                var formatsToDelete = new List<IEntity>();

                foreach (var format in formatList)
                {
                    // A format is kept when any of its sheet rows has a used quantity above zero,
                    // so stock already consumed in nesting survives even if the plate left the
                    // list.
                    var sheetEntries = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(SHEET_TABLE_NAME, FIELD_NAME_STOCK, ConditionOperator.Equal, format.Id32);
                    sheetEntries.Fill(false);
                    if (sheetEntries.Any(s => s.GetFieldValueAsInt("_SIZE_USED") > 0))
                        continue;

                    // The remaining formats are removed when their reference equals no incoming
                    // plate Id; a format whose plate is still listed stays.
                    if (!stockPlates.Exists(match => match.Id.ToString() == format.GetFieldValueAsString(FIELD_NAME_REFERENCE) && (match.StockType != StockType.FlatStock || match.StockType != StockType.CAD_Plate)))
                        formatsToDelete.Add(format);
                }

                // Deletion runs after creation, so the new formats exist before stale ones are
                // removed.
                if (formatsToDelete.Count > 0)
                    DeleteStockPlates(formatsToDelete);
            }

            return true;
        }

        /// <summary>
        /// Returns false only when no format is stored under agiName. Each format whose reference
        /// equals the plate Id triggers an update that looks the format up again by reference and
        /// material and replaces the quantity; a plate whose material is unknown leaves the store
        /// unchanged, and true is still returned.
        /// </summary>
        public bool ChangeStockPlates(StockPlate stockPlate, string agiName)
        {
            var formatList = GetFormats(agiName);
            if (formatList.Count == 0)
                return false;

            foreach (var format in formatList)
            {
                if (format.GetFieldValueAsString(FIELD_NAME_REFERENCE).Equals(stockPlate.Id.ToString()))
                    UdpateStockPlate(stockPlate, false);
            }

            return true;
        }

        /// <summary>
        /// Returns format Ids for the given plates, in plate order. Plates whose material cannot be
        /// resolved, or with no format for that reference and material, are skipped, so the result
        /// can be shorter than the input and positions need not line up. Null or empty input gives
        /// an empty list.
        /// </summary>
        public List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates)
        {
            SolrozoCamMaterialManager matManager = null;
            var refList = new List<long>();
            if (stockPlates != null)
            {
                if (stockPlates.Count > 0)
                {
                    matManager = new SolrozoCamMaterialManager(_solrozoCamContext);

                    foreach (StockPlate plate in stockPlates)
                    {
                        // One material manager serves the whole loop; grade and thickness select
                        // the material, for example a plate with a given code and 2 mm thickness
                        // only matches a format stored with that 2 mm material.
                        var matIEntity = SolrozoCamHelper.ToEntity(matManager.FindMaterialFromGradeAndThickness(plate.MaterialCode, plate.Thickness));
                        if (matIEntity != null)
                        {
                            IEntityList formatList = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).EntityManager.GetEntityList(FIELD_NAME_STOCK, LogicOperator.None, FIELD_NAME_REFERENCE,
                                ConditionOperator.Equal, plate.Id.ToString(),
                                FIELD_NAME_MATERIAL, ConditionOperator.Equal, matIEntity.Id);

                            if (formatList != null)
                            {
                                formatList.Fill(false);

                                // When several formats share reference and material, only the
                                // first Id is returned.
                                if (formatList.Count > 0)
                                    refList.Add(formatList.FirstOrDefault().Id);
                            }
                        }  
                    }
                }
            }
            return refList;
        }

        /// <summary>
        /// Looks in the sheet table by "_EXTERNAL_ID" and wraps the first row. The wrapper is
        /// always returned; when nothing matches, its InternalEntity is null, which is what callers
        /// test.
        /// </summary>
        public InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            var entityList = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).EntityManager.GetEntityList(SHEET_TABLE_NAME, FIELD_NAME_EXTERNAL_ID, ConditionOperator.Equal, offcutGuid);
            entityList.Fill(false);

            // FirstOrDefault gives null on an empty list, so no exception is raised for an unknown
            // guid.
            return new ImplementationSolrozoCam.Entity(entityList.FirstOrDefault());
        }

        /// <summary>
        /// Returns the existing offcut when one is found; otherwise creates one through
        /// CreateOffcutDefault with no material, which opens a selection dialog and blocks until
        /// the user answers.
        /// </summary>
        public InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            
            // The lookup runs a second time when a match is found, so each found offcut costs two
            // queries.
            var match = GetSolrozoCamOffcutEntity(offcutGuid);
            
            IEntity baseFormat = null;
            if (match != null)
                if (match.InternalEntity != null)
                    baseFormat = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));

            // If the dialog is cancelled, CreateOffcutDefault returns null and the returned
            // wrapper holds null.
            if (baseFormat == null)
                baseFormat = CreateOffcutDefault(offcutGuid);

            return new ImplementationSolrozoCam.Entity(baseFormat);
        }

        /// <summary>
        /// Same as CreateSolrozoCamOffcutEntityDefault, but a supplied material skips the selection
        /// dialog; with material left null the dialog still appears.
        /// </summary>
        public InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, InterfaceSolrozoCam.IEntity material = null)
        {
            var match = GetSolrozoCamOffcutEntity(offcutGuid);

            IEntity baseFormat = null;
            if (match != null)
                if (match.InternalEntity != null)
                    baseFormat =  SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));

            if (baseFormat == null)
                baseFormat = CreateOffcutDefault(offcutGuid, SolrozoCamHelper.ToEntity(material));

            return new ImplementationSolrozoCam.Entity(baseFormat);
        }

        /// <summary>
        /// Always returns true. A null or empty list returns at once without opening a transaction;
        /// guids that match nothing are silently passed over.
        /// </summary>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            if (deletedOffcuts != null)
            {

                if (deletedOffcuts.Count() > 0)
                {
                    // A single transaction covers every deletion in the list, so nothing is
                    // written until Save at the end.
                    Transaction transaction = (Transaction)SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();


                    foreach (var item in deletedOffcuts)
                    {
                        // Offcuts are found in "MATERIAL_SHEET" by "G_GUID", the same field
                        // CreateOffcutDefault fills.
                        var entityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("MATERIAL_SHEET", "G_GUID", ConditionOperator.Equal, item);
                        entityList.Fill(false);

                        foreach (var entity in entityList)
                        {
                            // Sheet
                            var formatEntity = (Entity)entity;

                            // Stock rows that reference this sheet through their "MATERIAL_SHEET"
                            // field are queued for deletion before the sheet itself, so no queued
                            // stock row is left pointing at a deleted sheet.
                            var dorrevikEntityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("_STOCK", "MATERIAL_SHEET", ConditionOperator.Equal, formatEntity.Id);
                            dorrevikEntityList.Fill(false);

                            if (dorrevikEntityList.Count > 0)
                            {
                                // Delete stock entries
                                foreach (var stockPlate in dorrevikEntityList)
                                {
                                    var dorrevikEntity = (Entity)stockPlate;
                                    transaction.DeleteEntity(dorrevikEntity);
                                }
                            }

                            transaction.DeleteEntity(formatEntity);
                        }

                    }
                    // Saving once applies all queued deletions together; an exception before this
                    // line leaves the store unchanged.
                    transaction.Save();
                }
            }

            return true;
        }

        /// <summary>
        /// Takes format Ids, not guids, and loads each from the "_STOCK" table. Ids that give null
        /// or an entity whose Id is -1 are skipped, so the result may be shorter than the input;
        /// null or empty input gives an empty list.
        /// </summary>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            var entityList = new List<IEntity>();

            if (formatToUseRefList != null && formatToUseRefList.Count > 0)
            {
                foreach (var reference in formatToUseRefList)
                {
                    var entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(reference, FIELD_NAME_STOCK);
                    if (entity != null && entity.Id != -1)
                        entityList.Add(entity);
                }
            }

            return entityList;
        }

        /// <summary>
        /// Checks, and with fixError also creates, the custom fields on the sheet and format
        /// tables.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = _solrozoCamContext.Context;
            bool stockPlateFieldsOk = CreateCustomFields(context, SHEET_TABLE_NAME, GetWPMStockPlateEditFieldProps(), fixError);
            bool materialFieldsOk = CreateCustomFields(context, FIELD_NAME_STOCK, GetWPMMaterialDescriptionsFieldProps(), fixError);
            // The single & evaluates both checks, so the format fields are still checked when the
            // sheet fields fail; the result is true only when both pass.
            return stockPlateFieldsOk & materialFieldsOk;
        }

        /// <summary>
        /// Exposes the same field definitions that CheckCustomFields applies to the format table.
        /// </summary>
        public static List<ISolrozoCamCustomField> GetCustomFields()
        {
            return GetWPMMaterialDescriptionsFieldProps();
        }

        #region Private Methods
        /// <summary>
        /// Returns every format stored under agiName, already filled, or null when the query gives
        /// none.
        /// </summary>
        IEntityList GetFormats(string agiName)
        {
            var formatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FIELD_NAME_STOCK, FIELD_NAME_EXTERNAL_ID, ConditionOperator.Equal, agiName);
            // Both variables refer to the same list, so filling one fills the list returned.
            var stockPlatesList = formatList;

            if (stockPlatesList == null)
                return formatList;

            stockPlatesList.Fill(false);

            return formatList;
        }

        /// <summary>
        /// Always returns true. Plates whose material cannot be resolved from grade and thickness
        /// are skipped without an error.
        /// </summary>
        private bool CreateStockPlates(List<StockPlate> stockPlates, string agiName)
        {
            if (stockPlates != null)
            {

                if (stockPlates.Count > 0)
                {
                    // Plates are ordered PreCutPlate, CAD_Plate, FlatStock, Scrap; for example
                    // input [Scrap 1, PreCut 2, other 3] becomes [2, 1, 3].
                    List<StockPlate> orderedStockPlates = new List<StockPlate>();

                    // Ordering format with Sheets first
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.PreCutPlate));
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.CAD_Plate));
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.FlatStock));
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Scrap));
                    // Plates of any other type go last; a plate whose Id already appears in the
                    // ordered list is left out of this group.
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)));

                    var matManager = new SolrozoCamMaterialManager(_solrozoCamContext);

                    foreach (var plate in orderedStockPlates)
                    {
                        // Each plate builds its own material lookup from grade and thickness, and
                        // the result decides both the duplicate check and the material stored.
                        var matIEntity = SolrozoCamHelper.ToEntity(matManager.FindMaterialFromGradeAndThickness(plate.MaterialCode, plate.Thickness));
                        if (matIEntity != null)
                        {
                            // A format with the same reference and material already existing turns
                            // creation into an update that adds the incoming quantity to the
                            // stored one.
                            var alreadyHave = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityListCount(FIELD_NAME_STOCK, LogicOperator.None, FIELD_NAME_REFERENCE, ConditionOperator.Equal, plate.Id.ToString(),
                                FIELD_NAME_MATERIAL, ConditionOperator.Equal, matIEntity.Id) > 0;

                            if (alreadyHave)
                            {
                                UdpateStockPlate(plate, false, true);
                            }
                            else
                            {
                                var alreadyHaveRack = false;
                                if (!alreadyHave)
                                {
                                    // Check if plate is scrap (in the rack)
                                    if (plate.StockType == StockType.FlatStock || plate.StockType == StockType.CAD_Plate)
                                    {
                                        // Check information in the name, which contains place in the rack
                                        if (!String.IsNullOrEmpty(plate.FileName))
                                        {
                                            // A FlatStock or CAD_Plate plate with a file name may
                                            // match a rack format by name: brackets are stripped,
                                            // so "[A12]" is compared as "A12" against "_NAME" for
                                            // the same material.
                                            var tmp = plate.FileName.Replace(@"[", "").Replace(@"]", "");
                                            alreadyHaveRack = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityListCount(FIELD_NAME_STOCK, LogicOperator.None, FIELD_NAME_NAME, ConditionOperator.Equal, tmp,
                                                FIELD_NAME_MATERIAL, ConditionOperator.Equal, matIEntity.Id) > 0;
                                        }
                                    }
                                }

                                if (!alreadyHave)
                                {
                                    var id = plate.Id.ToString();

                                    IEntity baseFormat;
                                    // A rack format is reused rather than a new one created; it
                                    // gets this plate's reference and external id but keeps its
                                    // own name, dimensions, material and custom fields.
                                    if (alreadyHaveRack)
                                    {
                                        var name = plate.FileName.Replace(@"[", "").Replace(@"]", "");
                                        var format = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FIELD_NAME_STOCK, LogicOperator.None, FIELD_NAME_NAME, ConditionOperator.Equal, name,
                                            FIELD_NAME_MATERIAL, ConditionOperator.Equal, matIEntity.Id);
                                        format.Fill(false);

                                        baseFormat = format.First();

                                        if (baseFormat == null)
                                            continue;
                                    }
                                    else
                                        baseFormat = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(FIELD_NAME_STOCK);

                                    // Reference and external id are what SetStockPlates,
                                    // ChangeStockPlates and GetFormats later search on, so they
                                    // are written for new and reused formats alike.
                                    baseFormat.SetFieldValue(FIELD_NAME_REFERENCE, plate.Id.ToString());
                                    baseFormat.SetFieldValue(FIELD_NAME_EXTERNAL_ID, agiName);

                                    // Only a new format takes the plate Id as name, length and
                                    // width as spec texts, and the resolved material.
                                    if (!alreadyHaveRack)
                                    {
                                        baseFormat.SetFieldValue(FIELD_NAME_NAME, id);
                                        baseFormat.SetFieldValue("__SPEC_TEXT_1", plate.Length);
                                        baseFormat.SetFieldValue("__SPEC_TEXT_2", plate.Width);
                                        baseFormat.SetFieldValue(FIELD_NAME_MATERIAL, matIEntity.Id);
                                    }

                                    // Gaps are written in both cases, so a reused rack format
                                    // takes the incoming plate's gaps.
                                    baseFormat.SetFieldValue("_GAP_BOTTOM", plate.GapBottom);
                                    baseFormat.SetFieldValue("_GAP_RIGHT", plate.GapRight);
                                    baseFormat.SetFieldValue("_GAP_TOP", plate.GapTop);
                                    baseFormat.SetFieldValue("_GAP_LEFT", plate.GapLeft);
                                    if (!alreadyHaveRack)
                                    {
                                        // A failure while filling custom fields is reported, but
                                        // the format is still completed and saved with the fields
                                        // written before the failure.
                                        string errorToCatch = FillCustomFields(plate, baseFormat, encoder, StockTypeCollection);

                                        if (!String.IsNullOrEmpty(errorToCatch))
                                        {
                                            RaiseSolrozoCAMError(errorToCatch);
                                        }
                                    }
                                    // The format is marked complete and saved before its sheet row
                                    // is written, and the sheet links to it through the format's
                                    // Id.
                                    baseFormat.Complete = true;

                                    baseFormat.Save();

                                    // Writes the sheet row carrying the plate's quantity and used
                                    // quantity for this format.
                                    UndSolrozoCamMathSht(plate, baseFormat);
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the plate's quantities into the format's sheet row, reusing the first existing
        /// row or creating one linked through "_STOCK"; other rows for the same format are left
        /// untouched. Both quantities are replaced, not added, for example a stored 5 and an
        /// incoming 2 give 2.
        /// </summary>
        void UndSolrozoCamMathSht(StockPlate stockPlate, IEntity format)
        {
            IEntityList entityList = null;
            IEntity sheet = null;

            entityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(SHEET_TABLE_NAME, FIELD_NAME_STOCK, ConditionOperator.Equal, format.Id32);
            entityList.Fill(false);
            if (entityList.Count > 0)
                sheet = entityList.First();

            // A new row needs its "_STOCK" link set here; an existing row keeps its link.
            if (sheet == null)
            {
                sheet = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(SHEET_TABLE_NAME);
                sheet.SetFieldValue(FIELD_NAME_STOCK, format.Id);
            }
            // The plate Id is also stored as text in the row's "_SHEET" field.
            sheet.SetFieldValue("_SIZE", stockPlate.Quantity);
            sheet.SetFieldValue("_SIZE_USED", stockPlate.UsedQuantity);
            sheet.SetFieldValue("_SHEET", stockPlate.Id.ToString());
            sheet.Save();
        }

        /// <summary>
        /// Creates an offcut row in "MATERIAL_SHEET" for the given guid and returns it, or returns
        /// null without creating anything when no material is given and none is chosen.
        /// </summary>
        IEntity CreateOffcutDefault(string offcutId, IEntity material = null)
        {
            IEntity offcutEntity = null;

            IEntitySelector selector;

            // Material not present, select one.
            if (material == null)
            {
                // With no material, a modal selector over the sheet entity type opens, so this
                // path needs an interactive UI thread.
                selector = new EntitySelector();

                var EntityTypeMarET = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Kernel.GetEntityType(SHEET_TABLE_NAME);
                

                // Select Sheet
                selector.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), EntityTypeMarET);

                // Cancelling, or confirming with nothing selected, leaves material null and skips
                // creation.
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    material = selector.SelectedEntity.FirstOrDefault();
                }
            }

            if (material != null)
            {
                offcutEntity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity("MATERIAL_SHEET");
                offcutEntity.SetFieldValue(SHEET_TABLE_NAME, material.Id);
                offcutEntity.SetFieldValue("G_GUID", offcutId);
                // The guid fills both "G_GUID" and "_PARENT", and the row is typed as a standard
                // offcut.
                offcutEntity.SetFieldValue("_SHEET_TYPE", SheetType.Offcut);
                offcutEntity.SetFieldValue("_PARENT", offcutId);
                offcutEntity.SetFieldValue("_TYPE_OFFCUT", OffCutType.Standard);
                offcutEntity.Complete = true;
                offcutEntity.Save();
            }

            return offcutEntity;
        }

        /// <summary>
        /// Field definitions for the format table, each using the same ASCII-converted translated
        /// text for its first two arguments. All are non-editable; Priority, MaterialId and
        /// ProfileId are hidden integers, IsBizLength is a visible integer, and the rest are
        /// visible text fields.
        /// </summary>
        private static List<ISolrozoCamCustomField> GetWPMMaterialDescriptionsFieldProps()
        {
            return new List<ISolrozoCamCustomField>
                {
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Supplier.TradText.ToASCII(), TradHelper.SheetMaterial.Supplier.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.SupplierProd.TradText.ToASCII(), TradHelper.SheetMaterial.SupplierProd.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.StorageLocation.TradText.ToASCII(), TradHelper.SheetMaterial.StorageLocation.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Commande.TradText.ToASCII(), TradHelper.SheetMaterial.Commande.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Comment1.TradText.ToASCII(), TradHelper.SheetMaterial.Comment1.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Comment2.TradText.ToASCII(), TradHelper.SheetMaterial.Comment2.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Comment3.TradText.ToASCII(), TradHelper.SheetMaterial.Comment3.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.TreatmentName.TradText.ToASCII(), TradHelper.SheetMaterial.TreatmentName.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.TYPE_DE_STOCK.TradText.ToASCII(), TradHelper.SheetMaterial.TYPE_DE_STOCK.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Control.TradText.ToASCII(), TradHelper.SheetMaterial.Control.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Priority.TradText.ToASCII(), TradHelper.SheetMaterial.Priority.TradText.ToASCII(), FieldDescriptionType.Integer, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Hidden, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.MaterialId.TradText.ToASCII(), TradHelper.SheetMaterial.MaterialId.TradText.ToASCII(), FieldDescriptionType.Integer, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Hidden, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.ProfileId.TradText.ToASCII(), TradHelper.SheetMaterial.ProfileId.TradText.ToASCII(), FieldDescriptionType.Integer, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Hidden, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Plateid.TradText.ToASCII(), TradHelper.SheetMaterial.Plateid.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.IsBizLength.TradText.ToASCII(), TradHelper.SheetMaterial.IsBizLength.TradText.ToASCII(), FieldDescriptionType.Integer, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.HeatNumber.TradText.ToASCII(), TradHelper.SheetMaterial.HeatNumber.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.CertificateNumber.TradText.ToASCII(), TradHelper.SheetMaterial.CertificateNumber.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.RollingNumber.TradText.ToASCII(), TradHelper.SheetMaterial.RollingNumber.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.ControlNumber.TradText.ToASCII(), TradHelper.SheetMaterial.ControlNumber.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.Casting.TradText.ToASCII(), TradHelper.SheetMaterial.Casting.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.HeatNumberProd.TradText.ToASCII(), TradHelper.SheetMaterial.HeatNumberProd.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.CertificateNumberProd.TradText.ToASCII(), TradHelper.SheetMaterial.CertificateNumberProd.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.RollingNumberProd.TradText.ToASCII(), TradHelper.SheetMaterial.RollingNumberProd.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.ControlNumberProd.TradText.ToASCII(), TradHelper.SheetMaterial.ControlNumberProd.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null),
                    new SolrozoCamCustomField(TradHelper.SheetMaterial.CastingProduction.TradText.ToASCII(), TradHelper.SheetMaterial.CastingProduction.TradText.ToASCII(), FieldDescriptionType.Text, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Normal, null)
                };
        }

        /// <summary>
        /// One hidden, non-editable integer field for the sheet table, with the customer reference
        /// text in both of its first two arguments.
        /// </summary>
        private List<ISolrozoCamCustomField> GetWPMStockPlateEditFieldProps()
        {
            return new List<ISolrozoCamCustomField>
                {
                    new SolrozoCamCustomField(TradHelper.StockManager.CustomerReference, TradHelper.StockManager.CustomerReference, FieldDescriptionType.Integer, FieldDescriptionEditableType.NonEditable, FieldDescriptionVisibilityType.Hidden, null)

                };
        }

        /// <summary>
        /// Writes the plate's descriptive values onto the format without saving it. Returns null on
        /// success, otherwise an error message; the first exception stops the remaining writes, and
        /// values already set stay on the entity.
        /// </summary>
        static string FillCustomFields(StockPlate plate, IEntity format, ValvoNia.Base.Tools.Encoder encFromRussify, StockTypeCollection stockTypeCollection)
        {
            string errorFillingCustomField = null;

            try
            {
                // Name 
                format.SetFieldValue("_DESC", plate.MaterialName);

                // The stock type text is found by matching the collection's Index to the plate's
                // StockType value; when none matches, the field is left as it was.
                var materialStock = stockTypeCollection.Where(s => s.Index == (int)plate.StockType).FirstOrDefault();
                if (materialStock != null)
                {
                    format.SetFieldValue(TradHelper.SheetMaterial.TYPE_DE_STOCK.TradField, materialStock.TradText.ToASCII(encFromRussify));
                }
                // Type
                format.SetFieldValue(TradHelper.SheetMaterial.IsBizLength.TradField, plate.Warehouse.ToASCII(encFromRussify));
                // Text values go through ToASCII with the given encoder before storage; numeric
                // values such as ProfileId, Priority and MaterialId are stored unchanged.
                format.SetFieldValue(TradHelper.SheetMaterial.CertificateNumber.TradField, plate.CertificateNumber.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.Casting.TradField, plate.Casting.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.ProfileId.TradField, plate.ProfileId);
                format.SetFieldValue(TradHelper.SheetMaterial.SupplierProd.TradField, plate.SupplierProd.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.TreatmentName.TradField, plate.TreatmentName.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.ControlNumberProd.TradField, plate.ControlNumberProd.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.CastingProduction.TradField, plate.CastingProduction.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.Comment1.TradField, plate.Comment1.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.Comment2.TradField, plate.Comment2.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.ControlNumber.TradField, plate.ControlNumber.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.StorageLocation.TradField, plate.StorageLocation.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.RollingNumber.TradField, plate.RollingNumber.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.Supplier.TradField, plate.Supplier.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.Commande.TradField, plate.Commande.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.IsBizLength.TradField, plate.IsBizLength ? 1 : 0);
                format.SetFieldValue(TradHelper.SheetMaterial.HeatNumberProd.TradField, plate.HeatNumberProd.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.CertificateNumberProd.TradField, plate.CertificateNumberProd.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.HeatNumber.TradField, plate.HeatNumber.ToASCII(encFromRussify));
                
                format.SetFieldValue(TradHelper.SheetMaterial.Comment3.TradField, plate.Comment3.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.RollingNumberProd.TradField, plate.RollingNumberProd.ToASCII(encFromRussify));
                format.SetFieldValue(TradHelper.SheetMaterial.Priority.TradField, plate.Priority);
                format.SetFieldValue(TradHelper.SheetMaterial.MaterialId.TradField, plate.MaterialId);
                
            }
            catch (Exception ex)
            {
                // Kernel errors get a translated prefix naming custom fields and entity import;
                // any other exception returns only its message.
                if (ex is WpmKernelException)
                {
                    errorFillingCustomField = TradHelper.SheetMaterial.CustomField.TradText + " : " + ValvoNia.Base.Traduction.TradWord("errorEntityImport") + " : " + ex.Message;
                }
                else
                    errorFillingCustomField = ex.Message;
            }
            return errorFillingCustomField;
        }


        /// <summary>
        /// Finds the format by plate reference and material and refreshes its sheet quantity and
        /// fields. Returns false when no material matches the grade and thickness, true otherwise,
        /// even if no format was found. With createIfNotExist the quantity is added to the stored
        /// one; otherwise it replaces it. For example a stored 4 and an incoming 3 give 7 when
        /// adding and 3 when replacing. A failure while writing the fields is reported and gives false.
        /// </summary>
        private bool UdpateStockPlate(StockPlate matchingStockPlate, bool updateOnly = false, bool createIfNotExist = false)
        {
            // A plate whose grade and thickness match no material gives false before any query on
            // formats.
            SolrozoCamMaterialManager matManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            var matIEntity = SolrozoCamHelper.ToEntity(matManager.FindMaterialFromGradeAndThickness(matchingStockPlate.MaterialCode, matchingStockPlate.Thickness));
            if (matIEntity == null)
                return false;

            var formatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FIELD_NAME_STOCK, LogicOperator.None, FIELD_NAME_REFERENCE, ConditionOperator.Equal, matchingStockPlate.Id.ToString(),
                FIELD_NAME_MATERIAL, ConditionOperator.Equal, matIEntity.Id);

            formatList.Fill(false);

            // In update-only mode a format stored under another material is still accepted, found
            // by reference alone.
            if (formatList.Count == 0 && updateOnly)
            {
                formatList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FIELD_NAME_STOCK, FIELD_NAME_REFERENCE,
                    ConditionOperator.Equal, matchingStockPlate.Id.ToString());

                formatList.Fill(false);
            }

            // With no format found, nothing is written and true is returned.
            if (formatList.Count > 0)
            {
                var internalFormats = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(SHEET_TABLE_NAME, FIELD_NAME_STOCK, ConditionOperator.Equal, formatList.FirstOrDefault().Id32);
                internalFormats.Fill(false);

                // A format without a sheet row gets one with both quantities from the plate;
                // otherwise only "_SIZE" of the first row changes and the used quantity is kept.
                if (internalFormats.Count <= 0)
                {
                    UndSolrozoCamMathSht(matchingStockPlate, formatList.FirstOrDefault());
                }
                else
                {
                    var internalFormat = internalFormats.First();

                    // Update quantity
                    if (createIfNotExist)
                        internalFormat.SetFieldValue("_SIZE", internalFormat.GetFieldValueAsInt("_SIZE") + matchingStockPlate.Quantity);
                    else
                        internalFormat.SetFieldValue("_SIZE", matchingStockPlate.Quantity);

                    // The sheet row is saved before the format fields are written, so a later
                    // failure does not undo the quantity change.
                    internalFormat.Save();
                }

                // Only the first matching format receives the field updates.
                try
                {
                    // Update Provider
                    formatList.FirstOrDefault().SetFieldValue(TradHelper.SheetMaterial.Commande.TradField, matchingStockPlate.Commande.ToASCII(encoder));

                    // Length and width go into the two spec text fields, the same places
                    // CreateStockPlates uses.
                    formatList.FirstOrDefault().SetFieldValue("__SPEC_TEXT_1", matchingStockPlate.Length);
                    formatList.FirstOrDefault().SetFieldValue("__SPEC_TEXT_2", matchingStockPlate.Width);

                    // Force matching
                    if (updateOnly)
                        formatList.FirstOrDefault().SetFieldValue(FIELD_NAME_MATERIAL, matIEntity.Id);

                    // Update custom fields
                    var errorFillingCustomField = FillCustomFields(matchingStockPlate, formatList.FirstOrDefault(), encoder, StockTypeCollection);
                    // A custom field error is reported but the format is still saved and true
                    // returned; only an exception thrown in this block gives false.
                    if (!string.IsNullOrEmpty(errorFillingCustomField))
                    {
                        RaiseSolrozoCAMError(errorFillingCustomField);
                    }

                    formatList.FirstOrDefault().Save();
                }
                catch (Exception ex)
                {
                    RaiseSolrozoCAMError(ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Udpate only the casting production, which is modified in nesting
        /// </summary>
        /// <param name="matchingStockPlate"></param>
        private void UpdateOnly(StockPlate matchingStockPlate)
        {
            // Looks up by reference alone, ignoring material, and changes only the first match; no
            // match does nothing.
            var format = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(FIELD_NAME_STOCK, FIELD_NAME_REFERENCE, ConditionOperator.Equal, matchingStockPlate.Id.ToString());

            format.Fill(false);

            if (format.Count > 0)
            {
                try
                {
                    format.FirstOrDefault().SetFieldValue("_CASTING_PRODUCTION", matchingStockPlate.CastingProduction.ToASCII(encoder));
                    format.FirstOrDefault().Save();
                }
                catch (Exception ex)
                {
                    // Errors are reported, not rethrown, so callers such as SetStockPlates carry
                    // on with the next plate.
                    RaiseSolrozoCAMError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Always returns true; null or empty input deletes nothing. Deletes are issued one by one
        /// without a shared transaction, unlike DeleteOffcutList.
        /// </summary>
        bool DeleteStockPlates(List<IEntity> formatList)
        {
            if (formatList != null)
            {

                if (formatList.Count > 0)
                {
                    foreach (var format in formatList)
                    {
                        // Every sheet row linked to the format is deleted first, then the format
                        // itself, so no sheet row is left pointing at a removed format.
                        IEntityList entityListSheet = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(SHEET_TABLE_NAME, FIELD_NAME_STOCK, ConditionOperator.Equal, format.Id32);
                        entityListSheet.Fill(false);

                        foreach (var entity in entityListSheet)
                        {
                            entity.Delete();
                        }

                        format.Delete();
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
