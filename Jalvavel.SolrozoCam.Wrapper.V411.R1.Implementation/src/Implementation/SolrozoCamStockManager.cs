/*
 * Keeps stock plate rows in the CAM database in step with incoming StockPlate lists, grouped by
 * agiName and matched on the plate Id written as a string. It also manages offcut rows and the
 * custom field setup. SetStockPlates loads the existing rows for a name and updates the matching
 * ones through UpdateSheet, or only their casting production in update-only mode. It then creates
 * the rest through CreateSolrozoCamStockPlateList and deletes rows that are no longer supplied.
 * Each plate row has a linked drop format row that holds its quantity, kept by
 * CreateOrUpdateDropPlate, and UpdateSheetFieldValue copies the descriptive fields with strings
 * converted through encoder. SolrozoCamContext must be set before any call, because every query
 * goes through its entity manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using Entity = Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.Entity;
using StockType = ValvoNia.Base.Enums.StockType;

using IEntityList = Wpm.Implement.Manager.IEntityList;
namespace  Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        private const string SheetSuffix = "_SHEET";
        private const string BarTubeSuffix = "_BARTUBE";
        private const string ReferenceSuffix = "_REFERENCE";
        private const string NameSuffix = "_NAME";
        private const string StockSuffix = "_STOCK";
        private const string ExternalIdSuffix = "_EXTERNAL_ID";
        private const string MaterialSuffix = "_MATERIAL";

        /// <summary>
        /// Backing field for StockTypeCollection; it stays null until the property is first read.
        /// </summary>
        private StockTypeCollection stockTypeCollection;

        /// <summary>
        /// Every query, create and delete in this class dereferences this context, so the
        /// parameterless constructor leaves the manager unusable until it is assigned.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }
        protected StockTypeCollection StockTypeCollection
        {
            get
            {
                // The collection is loaded and translated once, on first access, and the same
                // instance is returned on later reads for the life of this manager.
                if (stockTypeCollection == null)
                {
                    stockTypeCollection = StockTypeCollection.GetAll();
                    // Translation runs right after loading, so any caller sees TradText already
                    // filled, which UpdateSheetFieldValue writes into the plate row.
                    stockTypeCollection.DoTrad();
                }
                return stockTypeCollection;
            }
        }

        public SolrozoCamStockManager()
        {
        }
        /// <summary>
        /// Chains to the parameterless constructor and then stores the context that all queries
        /// rely on.
        /// </summary>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Returns true on every path except the first-time creation branch, which returns
        /// CreateSolrozoCamStockPlateList's result. An empty stockPlates list on a name that
        /// already has rows changes nothing, so existing stock is not cleared.
        /// </summary>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            // Snapshot of the rows stored for this agiName, taken before any update or creation;
            // the delete pass below only walks this snapshot, so rows created in this call are
            // never deleted by it.
            var plateList = GetSolrozoCamPlateList(agiName);
            // With no stored rows and a full sync, every incoming plate is created. In update-only
            // mode the code goes on, finds no matches and returns true at the updateOnly check
            // without creating anything.
            if (plateList.Count == 0 && !updateOnly)
                return CreateSolrozoCamStockPlateList(stockPlates, agiName);

            if (stockPlates.Count > 0)
            {
                var plateToCreate = new List<StockPlate>();
                foreach (var stockPlate in stockPlates)
                {
                    var found = false;
                    // Every stored row whose id field equals the plate Id is updated, so duplicate
                    // rows with the same id are all touched. The nested loop costs incoming count
                    // times stored count comparisons.
                    foreach (var entity in plateList)
                        if (entity.GetFieldValueAsString(stockPlateFieldNames[3]).Equals(stockPlate.Id.ToString()))
                        {
                            found = true;
                            // Update-only mode writes just the casting production field. A full
                            // sync calls UpdateSheet with create set, which can also move a row
                            // found by id alone to the plate's current material.
                            if (updateOnly)
                                UpdateCastingProduction(stockPlate);
                            else
                                UpdateSheet(stockPlate, true);
                        }
                    if (!found)
                        plateToCreate.Add(stockPlate);
                }
                // Update-only mode stops here, so it never creates missing plates or deletes stale
                // rows.
                if (updateOnly)
                    return true;

                if (plateToCreate.Count > 0)
                    CreateSolrozoCamStockPlateList(plateToCreate, agiName);

                var itemsToBeDeleted = new List<IEntity>();
                foreach (IEntity format in plateList)
                {
                    // A stored row whose integer in this field is above zero is always kept,
                    // whether or not it appears in the incoming list.
                    if (format.GetFieldValueAsInt(dropFormatFieldNames[5]) > 0)
                        continue;

                    // A row is also kept when an incoming plate has the same Id as the string in
                    // this field; anything else with a value of zero or less here is collected for
                    // deletion.
                    if (stockPlates.Exists(match => match.Id.ToString() == format.GetFieldValueAsString(dropFormatFieldNames[3]) && 
                                                    (match.StockType != StockType.OffCut || match.StockType != StockType.DropPlate)))
                        continue;

                    itemsToBeDeleted.Add(format);
                }
                // Deletion removes each row's linked drop format rows first and then the row
                // itself.
                if (itemsToBeDeleted.Count > 0)
                    DeleteStockPlates(itemsToBeDeleted);
            }

            return true;
        }

        /// <summary>
        /// Keeps one drop format row per plate row, linked through dropFormatFieldNames[1] to the
        /// plate's id. The first linked row is reused and the others are left alone; if there is
        /// none, a new one is created. Quantity is overwritten, not added, so calling it twice with
        /// quantity 3 leaves 3.
        /// </summary>
        private void CreateOrUpdateDropPlate(StockPlate stockPlate, IEntity plateStock)
        {
            IEntityList DPList = null;
            IEntity dropPlate = null;
            // Looks up the linked rows by the plate's 32-bit id, while a new row is linked with
            // the full Id below.
            DPList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[4], dropFormatFieldNames[1], ConditionOperator.Equal, plateStock.Id32);
            DPList.Fill(false);
            if (DPList.Count > 0)
                dropPlate = DPList.First();

            if (dropPlate == null)
            {
                dropPlate = SolrozoCamContext.Context.ToContext().EntityManager.CreateEntity(tableNames[4]);
                dropPlate.SetFieldValue(dropFormatFieldNames[1], plateStock.Id);
            }

            dropPlate.SetFieldValue(dropFormatFieldNames[5], stockPlate.Quantity);

            dropPlate.SetFieldValue(dropFormatFieldNames[3], stockPlate.Id.ToString());
            dropPlate.SetFieldValue(dropFormatFieldNames[6], stockPlate.UsedQuantity);
            // Saves immediately, outside any transaction, so a failure in a later step does not
            // undo this row.
            dropPlate.Save();
        }
        /// <summary>
        /// Sets the stock stockPlate values.
        /// </summary>
        /// <param name="stockPlate">The stock stockPlate.</param>
        /// <param name="stockPlateEntity">The stock stockPlate entity.</param>
        /// <param name="encoder">The ascii encoder.</param>
        /// <param name="stockTypes">The stock types.</param>
        /// <returns></returns>
        private static string UpdateSheetFieldValue(StockPlate stockPlate, IEntity stockPlateEntity, Encoder encoder, StockTypeCollection stockTypes)
        {
            // Stays null when every assignment succeeds; callers treat a non-empty string as an
            // error to raise. The entity is not saved here, so the caller must call Save.
            string result = null;
            try
            {
                // Assignments run in order, and the first one that throws skips all the ones after
                // it; values already set on the entity stay set.
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[20], stockPlate.MaterialName);

                // Stock type text is found by matching the collection's Index to the enum's
                // integer value. When no entry matches, this field keeps whatever it held before.
                var stockType = stockTypes.Where(s => s.Index == (int)stockPlate.StockType).FirstOrDefault();
                if (stockType != null)
                    stockPlateEntity.SetFieldValue(stockPlateFieldNames[23], stockType.TradText.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[22], stockPlate.Warehouse.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[27], stockPlate.RollingNumberProd.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[24], stockPlate.Casting.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[28], stockPlate.MaterialId);
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[30], stockPlate.CertificateNumber.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[26], stockPlate.Comment1.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[31], stockPlate.Comment3.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[33], stockPlate.ControlNumberProd.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[25], stockPlate.ControlNumber.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[29], stockPlate.HeatNumber.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[35], stockPlate.CastingProduction.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[34], stockPlate.Commande.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[32], stockPlate.Supplier.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[15], stockPlate.ProfileId);
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[17], stockPlate.StorageLocation.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[18], stockPlate.Priority);
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[19], stockPlate.TreatmentName.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[21], stockPlate.RollingNumber.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[36], stockPlate.Comment2.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[16], stockPlate.IsBizLength ? 1 : 0);
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[37], stockPlate.SupplierProd.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[39], stockPlate.HeatNumberProd.ToASCII(encoder));
                stockPlateEntity.SetFieldValue(stockPlateFieldNames[38], stockPlate.CertificateNumberProd.ToASCII(encoder));
            }
            catch (Exception ex)
            {
                // Kernel exceptions get translated prefixes before the message; any other
                // exception returns its bare message.
                if (ex is WpmKernelException)
                    result = Traduction.TradWord("Wpm error") + " : " + Traduction.TradWord("Donnée affaire") + " : " + ex.Message;
                else
                    result = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Update the stockPlate.
        /// </summary>
        /// <param name="stockPlate">The stockPlate.</param>
        /// <returns></returns>
        private bool UpdateSheet(StockPlate stockPlate, bool create = false, bool addQuantity = false)
        {
            var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            // Material is resolved from MaterialCode and Thickness, so a plate whose thickness
            // changed looks up a different material and may not match its stored row.
            var material = materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness).ToEntity();
            if (material == null)
                return false;

            // The first lookup needs both the plate id and the resolved material to match.
            var stockPlateList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[1], LogicOperator.And,
                                                                                               tableFieldNames[3], ConditionOperator.Equal, stockPlate.Id.ToString(),
                                                                                               tableFieldNames[1], ConditionOperator.Equal, material.Id);
            stockPlateList.Fill(false);
            // With create set, a row with the same id but another material is accepted; its
            // material is then overwritten at the create check below.
            if (stockPlateList.Count == 0 && create)
            {
                stockPlateList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[1],
                                                                                               tableFieldNames[3], ConditionOperator.Equal, stockPlate.Id.ToString());
                stockPlateList.Fill(false);
            }
            if (stockPlateList.Count > 0)
            {
                // The drop format rows are found through a field named by tableNames[1], holding
                // the first plate row's 32-bit id.
                var dropFormatList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[4],
                                                                          tableNames[1], ConditionOperator.Equal, stockPlateList.First().Id32);
                dropFormatList.Fill(false);

                if (dropFormatList.Count > 0)
                {
                    var sheetStock = dropFormatList.First();
                    // addQuantity accumulates stock: a stored quantity of 4 and an incoming
                    // quantity of 2 give 6. Otherwise the incoming quantity replaces the stored
                    // one.
                    if (addQuantity)
                    {
                        var quantity = sheetStock.GetFieldValueAsInt(dropFormatFieldNames[5]);
                        sheetStock.SetFieldValue(dropFormatFieldNames[5], quantity + stockPlate.Quantity);
                    }
                    else
                        sheetStock.SetFieldValue(dropFormatFieldNames[5], stockPlate.Quantity);
                    sheetStock.Save();
                }
                else
                    CreateOrUpdateDropPlate(stockPlate, stockPlateList.First());

                // Any exception while writing or saving the plate is reported and false is returned;
                // the drop format saved above stays.
                try
                {
                    stockPlateList.First().SetFieldValue(stockPlateFieldNames[34], stockPlate.Commande.ToASCII(encoder));
                    stockPlateList.First().SetFieldValue(stockPlateFieldNames[5], stockPlate.Width);
                    stockPlateList.First().SetFieldValue(stockPlateFieldNames[6], stockPlate.Length);
                    if (create)
                        stockPlateList.First().SetFieldValue(tableFieldNames[1], material.Id);

                    // Errors from the field copy are raised but do not stop the save below, so a
                    // partly written row can still be saved.
                    var msg = UpdateSheetFieldValue(stockPlate, stockPlateList.First(), encoder, StockTypeCollection);
                    if (!string.IsNullOrEmpty(msg))
                        RaiseSolrozoCAMError(msg);

                    stockPlateList.First().Save();
                }
                catch (Exception e)
                {
                    RaiseSolrozoCAMError(e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the casting production field is written; it uses the first plate whose id matches,
        /// and save errors are reported.
        /// </summary>
        private void UpdateCastingProduction(StockPlate stockPlate)
        {
            // Unlike UpdateSheet, this lookup ignores material, so the row chosen is whichever
            // comes first for the id.
            var stockPlateList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[1],
                                                                                               stockPlateFieldNames[3], ConditionOperator.Equal, stockPlate.Id.ToString());
            stockPlateList.Fill(false);
            if (stockPlateList.Count > 0)
            {
                try
                {
                    stockPlateList.First().SetFieldValue(stockPlateFieldNames[35], stockPlate.CastingProduction.ToASCII(encoder));
                    stockPlateList.First().Save();
                }
                catch (Exception e)
                {
                    RaiseSolrozoCAMError(e.Message);
                }
            }
        }
        /// <summary>
        /// Deletes the stock plates.
        /// </summary>
        /// <param name="stockPlates">The plates to delete.</param>
        /// <returns></returns>
        private bool DeleteStockPlates(List<IEntity> stockPlates)
        {
            if (stockPlates != null && stockPlates.Count > 0)
            {
                foreach (IEntity stockPlate in stockPlates)
                {
                    // Dependent drop format rows are removed before their plate row, linked
                    // through dropFormatFieldNames[1] and the plate's 32-bit id.
                    var dropFormatList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[4],
                                                                                               dropFormatFieldNames[1], ConditionOperator.Equal, stockPlate.Id32);
                    dropFormatList.Fill(false);
                    foreach (var dropFormat in dropFormatList)
                        dropFormat.Delete();

                    stockPlate.Delete();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false only when nothing is stored for agiName; the result of each UpdateSheet
        /// call is ignored, so a missing material still yields true.
        /// </summary>
        public bool ChangeStockPlates(StockPlate stockPlate, string agiName)
        {
            var plateList = GetSolrozoCamPlateList(agiName);
            if (plateList.Count == 0)
                return false;
            foreach (var entity in plateList)
            {
                // UpdateSheet runs with default flags, so quantity is replaced and material is
                // never reassigned. When several rows share the id, the same update runs once per
                // row.
                if (entity.GetFieldValueAsString(stockPlateFieldNames[3]).Equals(stockPlate.Id.ToString()))
                    UpdateSheet(stockPlate);
            }
            return true;
        }
        /// <summary>
        /// Gets the references of the stock plates.
        /// </summary>
        /// <param name="stockPlates">The stock plates.</param>
        /// <returns></returns>
        public List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates)
        {
            var returnVal = new List<long>();
            if (stockPlates != null)
            {
                var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);

                if (stockPlates.Count > 0)
                {
                    foreach (var dorrevikPlt in stockPlates)
                    {
                        var material = materialManager.FindMaterialFromGradeAndThickness(dorrevikPlt.MaterialCode, dorrevikPlt.Thickness).ToEntity();
                        if (material == null)
                            continue;
                        // The match needs both the id string and the material id, as in
                        // UpdateSheet's first lookup.
                        var stockPlateList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[1], LogicOperator.And,
                            tableFieldNames[3], ConditionOperator.Equal, dorrevikPlt.Id.ToString(),
                            tableFieldNames[1], ConditionOperator.Equal, material.Id);
                        if (stockPlateList == null)
                            continue;
                        stockPlateList.Fill(false);
                        if (stockPlateList.Count > 0)
                            returnVal.Add(stockPlateList.FirstOrDefault().Id);
                    }
                }

            }
            return returnVal;
        }

        /// <summary>
        /// Always returns a new wrapper. When no offcut row has this guid, the wrapper holds a null
        /// entity, which is why callers test InternalEntity rather than the return value.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            var entityList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[4], tableFieldNames[2], ConditionOperator.Equal, offcutGuid);
            entityList.Fill(false);
            return new Entity(entityList.FirstOrDefault());
        }

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            // If no offcut with this guid exists, a new one is created with no material, which
            // opens the material selection dialog.
            var offcutExists = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity entity = null;
            if (offcutExists != null && offcutExists.InternalEntity != null)
                entity = this.GetSolrozoCamOffcutEntity(offcutGuid).ToEntity();
            if (entity == null)
                entity = this.CreateOffcutEntity(offcutGuid);
            return new Entity(entity);
        }

        /// <summary>
        /// Same lookup-or-create flow as the default variant, but the given material is passed on;
        /// if it resolves to null, CreateOffcutEntity still falls back to the dialog.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = null)
        {
            var offcutExists = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity entity = null;
            if (offcutExists != null && offcutExists.InternalEntity != null)
                entity = this.GetSolrozoCamOffcutEntity(offcutGuid).ToEntity();
            if (entity == null)
                entity = this.CreateOffcutEntity(offcutGuid, material.ToEntity());
            return new Entity(entity);
        }

        /// <summary>
        /// Always returns true; a null or empty list does nothing and opens no transaction.
        /// </summary>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            if (deletedOffcuts != null && deletedOffcuts.Count() > 0)
            {
                // Every deletion for all guids goes into this one transaction, and nothing is
                // removed until the single Save at the end.
                var tran = (Transaction)SolrozoCamContext.Context.ToContext().CreateTransaction();
                foreach (var deletedOffcut in deletedOffcuts)
                {
                    IEntityList offcutList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[4], tableFieldNames[2],
                        ConditionOperator.Equal, deletedOffcut);
                    offcutList.Fill(false);
                    foreach (IEntity offcut in offcutList)
                    {
                        // Rows of tableNames[5] that point at the offcut through a field named by
                        // tableNames[4] are queued before the offcut itself, so dependants go
                        // first.
                        IEntityList dropFormats = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[5], tableNames[4], ConditionOperator.Equal, offcut.Id);
                        dropFormats.Fill(false);
                        if (dropFormats.Count > 0)
                        {
                            foreach (var dropFormat in dropFormats)
                                tran.DeleteEntity(dropFormat);
                        }
                        tran.DeleteEntity(offcut);
                    }
                }
                tran.Save();
            }
            return true;
        }
        #region // OffCut
        /// <summary>
        /// Loads offcut entities by numeric reference and keeps only those that come back non-null
        /// with an Id other than -1, so unknown references are dropped silently.
        /// </summary>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            List<IEntity> useOffcuts = new List<IEntity>();
            if (formatToUseRefList != null && formatToUseRefList.Count > 0)
            {
                foreach (var formatRef in formatToUseRefList)
                {
                    var entity = SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(formatRef, Tables.OffCut);
                    if (entity != null && entity.Id != -1)
                        useOffcuts.Add(entity);
                }
            }
            return useOffcuts;
        }

        /// <summary>
        /// Returns null without saving anything when no material is given and the dialog is
        /// cancelled or nothing is selected. The dialog is modal, so this call blocks on user
        /// input.
        /// </summary>
        private IEntity CreateOffcutEntity(string offcutGuid, IEntity material = null)
        {
            IEntity offcut = null;
            if (material == null)
            {
                var developerStockSelector = new EntitySelector();
                // The selector lists entities of the type named by tableNames[3], the same table
                // whose id is stored on the offcut below.
                developerStockSelector.Init(SolrozoCamContext.Context.ToContext(), SolrozoCamContext.Context.ToContext().Kernel.GetEntityType(tableNames[3]));
                if (developerStockSelector.ShowDialog() == DialogResult.OK)
                    material = developerStockSelector.SelectedEntity.FirstOrDefault();
            }
            if (material != null)
            {
                offcut = SolrozoCamContext.Context.ToContext().EntityManager.CreateEntity(tableNames[4]);
                {
                    offcut.SetFieldValue(tableNames[3], material.Id);
                    // The guid is written to two fields, so the offcut can be found later by
                    // GetSolrozoCamOffcutEntity and DeleteOffcutList, both of which query
                    // tableFieldNames[2].
                    offcut.SetFieldValue(tableFieldNames[2], offcutGuid);
                    offcut.SetFieldValue(tableFieldNames[6], SheetType.Offcut);
                    offcut.SetFieldValue(tableFieldNames[4], offcutGuid);
                    offcut.SetFieldValue(tableFieldNames[7], OffCutType.Rectangular);
                    offcut.Complete = true;
                }
                offcut.Save();
            }
            return offcut;
        }
        #endregion
        /// <summary>
        /// Uses the non-short-circuit &amp; so both tables are checked, and repaired when fixError
        /// is set, even if the first check fails.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = SolrozoCamContext.Context;
            var sheetFields = CreateCustomFields(context, tableNames[6], GetSheetCustomFieldDefinitions(), fixError);
            var stockPlateFields = CreateCustomFields(context, tableNames[1], GetStockPlateCustomFieldDefinitions(), fixError);

            return sheetFields & stockPlateFields;
        }

        /// <summary>
        /// Returns only the stock plate field definitions; the sheet table definition is not
        /// included.
        /// </summary>
        public static List<ISolrozoCamCustomField> GetCustomFields()
        {
            return GetStockPlateCustomFieldDefinitions();
        }
        #region Methods
        /// <summary>
        /// Reads the rows of tableNames[0] whose tableFieldNames[0] equals agiName and fills the
        /// list before returning it. Callers read Count straight away, so they depend on it being
        /// filled.
        /// </summary>
        private IEntityList GetSolrozoCamPlateList(string agiName)
        {
            var entityList = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[0], tableFieldNames[0], ConditionOperator.Equal, agiName);
            var entity = entityList;
            if (entity == null)
                return entityList;
            entity.Fill(false);
            return entityList;
        }

        /// <summary>
        /// Always returns true. Plates with no material for their grade and thickness are skipped
        /// without any error.
        /// </summary>
        private bool CreateSolrozoCamStockPlateList(List<StockPlate> stockPlates, string agiName)
        {
            if (stockPlates != null && stockPlates.Count > 0)
            {
                var orderedStockPlates = new List<StockPlate>();
                // Processing order is Plate, DropPlate, OffCut and Sheet, then any other type.
                // Plates are saved before offcuts and drop plates, so the same-file lookup further
                // down can find plate rows created earlier in this call.
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Plate));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.DropPlate));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.OffCut));
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Sheet));
                // Plates of other types are appended only when their Id is not already in the
                // list, so one sharing an Id with an earlier entry is not processed.
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(plate => plate.Id == dorrevikPlt.Id)));
                var materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
                foreach (var stockPlate in orderedStockPlates)
                {
                    var material = materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness).ToEntity();
                    if (material != null)
                    {
                        var hasStockPlate = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityListCount(tableNames[1], LogicOperator.And,
                                                                                               stockPlateFieldNames[3], ConditionOperator.Equal, stockPlate.Id.ToString(),
                                                                                               stockPlateFieldNames[1], ConditionOperator.Equal, material.Id) > 0;
                        // An existing row for the same id and material gets the incoming quantity
                        // added rather than replaced, so re-sending a plate with quantity 2 onto a
                        // stored 3 gives 5.
                        if (hasStockPlate)
                            UpdateSheet(stockPlate, false, true);
                        else
                        {
                            var sameFileName = false;
                            // Only offcuts and drop plates try to reuse an existing row; other
                            // types always create a new one.
                            if (stockPlate.StockType == StockType.OffCut || stockPlate.StockType == StockType.DropPlate)
                            {
                                if (!string.IsNullOrEmpty(stockPlate.FileName))
                                {
                                    // Every ".aot" and ".aol" is removed, not just a trailing one.
                                    // For example "1234.aot" becomes "1234", which matches a plate
                                    // created here with Id 1234, because new rows store the id
                                    // string in stockPlateFieldNames[2].
                                    var extensionLessName = stockPlate.FileName.Replace(".aot", "").Replace(".aol", "");

                                    sameFileName = this.SolrozoCamContext.Context.ToContext().EntityManager.GetEntityListCount(tableNames[1], LogicOperator.And,
                                        stockPlateFieldNames[2], ConditionOperator.Equal, extensionLessName,
                                        stockPlateFieldNames[1], ConditionOperator.Equal, material.Id) > 0;
                                }
                            }

                            IEntity plateStock;
                            if (!sameFileName)
                                plateStock = SolrozoCamContext.Context.ToContext().EntityManager.CreateEntity(tableNames[1]);
                            else
                            {
                                var sameFilePlates = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(tableNames[1], LogicOperator.And,
                                                                                               stockPlateFieldNames[2], ConditionOperator.Equal, stockPlate.FileName.Replace(".aot", "").Replace(".aol", ""),
                                                                                               stockPlateFieldNames[1], ConditionOperator.Equal, material.Id);
                                sameFilePlates.Fill(false);
                                // A reused row is taken as the first match for that name and
                                // material.
                                plateStock = sameFilePlates.First();

                                if (plateStock == null)
                                    continue;
                            }

                            plateStock.SetFieldValue(stockPlateFieldNames[3], stockPlate.Id.ToString());
                            plateStock.SetFieldValue(stockPlateFieldNames[4], agiName);
                            // Dimensions, name and material are written only to new rows; a reused
                            // row keeps the ones it has.
                            if (!sameFileName)
                            {
                                plateStock.SetFieldValue(stockPlateFieldNames[2], stockPlate.Id.ToString());
                                plateStock.SetFieldValue(stockPlateFieldNames[5], stockPlate.Width);
                                plateStock.SetFieldValue(stockPlateFieldNames[6], stockPlate.Length);
                                plateStock.SetFieldValue(stockPlateFieldNames[1], material.Id);
                            }

                            // Gaps are written on both new and reused rows.
                            plateStock.SetFieldValue(stockPlateFieldNames[11], stockPlate.GapBottom);
                            plateStock.SetFieldValue(stockPlateFieldNames[13], stockPlate.GapTop);
                            plateStock.SetFieldValue(stockPlateFieldNames[12], stockPlate.GapRight);
                            plateStock.SetFieldValue(stockPlateFieldNames[14], stockPlate.GapLeft);

                            // The descriptive fields are copied only onto new rows, so a reused
                            // row keeps its existing warehouse, heat, comments and so on.
                            if (!sameFileName)
                            {
                                var msg = UpdateSheetFieldValue(stockPlate, plateStock, encoder, StockTypeCollection);
                                if (!string.IsNullOrEmpty(msg))
                                    RaiseSolrozoCAMError(msg);
                            }

                            plateStock.Complete = true;
                            plateStock.Save();
                            // For a reused row this overwrites the quantity on its existing drop
                            // format row with this plate's quantity instead of adding to it.
                            CreateOrUpdateDropPlate(stockPlate, plateStock);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Declares the one extra field that CheckCustomFields ensures on the table named by
        /// tableNames[6].
        /// </summary>
        private List<ISolrozoCamCustomField> GetSheetCustomFieldDefinitions()
        {
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField("APRID_BLDEC_IDFOR", "bigint", FieldDescriptionType.Int, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Hidden)
            };
        }

        /// <summary>
        /// Each entry gives a field name, a database type string, a description type and
        /// editability and visibility flags. The list is used by CheckCustomFields on tableNames[1]
        /// and returned by GetCustomFields.
        /// </summary>
        private static List<ISolrozoCamCustomField> GetStockPlateCustomFieldDefinitions()
        {
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField("APRID_BL", "smallint", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_IDSTO", "bigint", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_FIL", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_LON", "float", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_HEI", "float", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_MAT", "bigint", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_JSAI", "datetime", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_DISPO", "bit", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_ANGLE", "float", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_JSOR", "datetime", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_CMDE", "nvarchar", FieldDescriptionType.Int, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Hidden),
                new SolrozoCamCustomField("APRID_BL_RANGE", "smallint", FieldDescriptionType.Int, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Hidden),
                new SolrozoCamCustomField("APRID_BL_ALLIA", "nvarchar", FieldDescriptionType.Int, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Hidden),
                new SolrozoCamCustomField("APRID_BL_AGI", "datetime", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_CTRNUM", "nvarchar", FieldDescriptionType.Int, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_CTRNUMCOL", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_CTCTNUM", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_CTCTNUMPROD", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_COEFF1", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_COEFF2", "float", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_RSP", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_HEAT", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_HEATPROD", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_ROULPROD", "nvarchar", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("APRID_BL_ROUL", "float", FieldDescriptionType.String, FieldDescriptionEditableType.Editable, FieldDescriptionVisibilityType.Visible)
            };
        }
        #endregion

    }
}
