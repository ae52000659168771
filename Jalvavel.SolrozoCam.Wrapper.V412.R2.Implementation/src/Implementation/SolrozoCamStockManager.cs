/*
 * Synchronises incoming stock plate records with format-to-use entities in the CAM database, and
 * manages the offcut and quantity-link entities tied to them. The public SetStockPlates matches
 * plates to the formats already stored under an AGI name. Matched formats are refreshed through
 * UpdateEntity or rewritten through CreateAndSaveEntity, unmatched plates go to the private
 * overload that creates formats, and unused formats that no plate still names are deleted. Each
 * format written this way gets its fields from FillStockPlateFields and a quantity link from
 * CreateOffcuts, which runs after the format is saved. Entity queries and writes go through the
 * context given to the constructor or the SolrozoCamContext property, so it must be set before any
 * of them is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Enums;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Entity = Wpm.Implement.Manager.Entity;
using StockType = ValvoNia.Base.Enums.StockType;
using WpmKernelException = Wpm.Schema.Kernel.WpmKernelException;

using Jalvavel.Solrozo.Base.Model;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        private const string TYPE_SHEET = "_SHEET";
        private const string TYPE_BARTUBE = "_BARTUBE";

        private const string CHAMP_REFERENCE = "_REFERENCE";
        private const string CHAMP_NAME = "_NAME";
        private const string CHAMP_STOCK = "_STOCK";
        /// <summary>
        /// Field name under which the private SetStockPlates stores a plate's Id on a new or reused
        /// format; ChangeStockPlates reads it back to find formats to rewrite.
        /// </summary>
        private const string CHAMP_EXTERNAL_ID = "_EXTERNAL_ID";
        private const string CHAMP_MATERIAL = "_MATERIAL";
        /// <summary>
        /// Every entity query calls ToContext on this context's Context, so it has to be assigned
        /// through the constructor or the property before use.
        /// </summary>
        private ISolrozoCamContext _SolrozoCamContext;

        /// <summary>
        /// Cache behind the StockTypeCollection property; it is filled on first read and kept for
        /// the life of this instance.
        /// </summary>
        private StockTypeCollection _StockTypeCollection;

        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _SolrozoCamContext; }
            set { _SolrozoCamContext = value; }
        }


        public SolrozoCamStockManager()
        {
        }

        /// <summary>
        /// Stores the context; the parameterless constructor leaves it null until the
        /// SolrozoCamContext property is set.
        /// </summary>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            _SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Loads every stock type once, translates it with DoTrad, and returns the same cached
        /// collection on later reads; FillStockPlateFields looks up a plate's stock type label in
        /// it by Index.
        /// </summary>
        protected StockTypeCollection StockTypeCollection
        {
            get
            {
                if (_StockTypeCollection == null)
                {
                    _StockTypeCollection = StockTypeCollection.GetAll();
                    _StockTypeCollection.DoTrad();
                }
                return _StockTypeCollection;
            }
        }

        /// <summary>
        /// Reconciles plates with the formats stored under agiName. With updateOnly set, matched
        /// formats only get their commande field refreshed and nothing is created or deleted.
        /// Otherwise matched formats are rewritten, unmatched plates are created, and unused
        /// formats with no matching plate are deleted. Always returns true.
        /// </summary>
        public bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            IEntityList formatList = GetFormatListByAgiName(agiName);
            // When the AGI name has no formats yet and creation is allowed, every plate is new, so
            // the whole list goes straight to the creating overload and the matching below is
            // skipped.
            if (formatList.Count == 0 && !updateOnly)
                return SetStockPlates(stockPlates, agiName);


            if (stockPlates.Count > 0)
            {
                List<StockPlate> stockPlatesFound = new List<StockPlate>();

                foreach (StockPlate dorrevikPlt in stockPlates)
                {
                    bool alreadyProcessed = false;
                    // Every format is checked, not just the first hit, so a plate whose Id appears
                    // on two formats is processed once per format.
                    foreach (IEntity format in formatList)
                    {
                        // The comparison is by text: the format's stock plate id field against the
                        // plate Id converted to a string, so Id 42 matches the field value "42".
                        if (format.GetFieldValueAsString(SolrozoCamConst.FIELD_STOCKPLATE_ID)
                                .Equals(dorrevikPlt.Id.ToString()))
                        {
                            alreadyProcessed = true;
                            // UpdateEntity only rewrites the commande field. CreateAndSaveEntity
                            // with createOnly true rewrites the whole format, sets its quantity
                            // link to the plate quantity and may move the format to the plate's
                            // current material.
                            if (updateOnly)
                                UpdateEntity(dorrevikPlt);
                            else
                                CreateAndSaveEntity(dorrevikPlt, true);
                        }
                    }


                    // Plates that have no format under this AGI name are collected here; in
                    // update-only mode they are dropped without being created.
                    if (!alreadyProcessed)
                    {
                        stockPlatesFound.Add(dorrevikPlt);
                    }
                }

                if (!updateOnly)
                {
                    // New plates go through the creating overload before the deletion pass.
                    // Formats created there are not in formatList, so the loop below cannot delete
                    // them.
                    if (stockPlatesFound.Count > 0)
                        SetStockPlates(stockPlatesFound, agiName);

                    List<IEntity> deletedStockPlate = new List<IEntity>();
                    foreach (IEntity format in formatList)
                    {
                        // A format whose used quantity is above zero has already been consumed and
                        // is kept, whatever the incoming list says.
                        if (format.GetFieldValueAsInt(SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_USEDQTY) > 0)
                            continue;

                        // A zero-usage format is queued for deletion when no incoming plate has an
                        // Id equal to its stock plate id field.
                        if (!stockPlates.Exists(match => match.Id.ToString() ==
                                                         format.GetFieldValueAsString(
                                                             SolrozoCamConst.FIELD_STOCKPLATE_ID) &&
                                                         (match.StockType != StockType.Plate ||
                                                          !(match.StockType == StockType.Scrap)) ))
                        {
                            deletedStockPlate.Add(format);
                        }
                    }

                    // Deletion runs once, after the scan, so formatList is not changed while it is
                    // being enumerated. DeleteStockPlate removes each format's links before the
                    // format itself.
                    if (deletedStockPlate.Count > 0)
                        DeleteStockPlate(deletedStockPlate);
                }
            }

            return true;
        }

        /// <summary>
        /// Rewrites each format under agiName whose CHAMP_EXTERNAL_ID field equals the plate Id,
        /// overwriting its quantity link with the plate quantity. Returns false only when the AGI
        /// name has no formats at all, and true otherwise, even when nothing matched.
        /// </summary>
        public bool ChangeStockPlates(StockPlate stockPlate, string agiName)
        {
            IEntityList formatList = GetFormatListByAgiName(agiName);
            if (formatList.Count == 0)
                return false;

            foreach (IEntity format in formatList)
            {
                // CreateAndSaveEntity searches again by plate Id and material, so the format found
                // here only decides whether that call runs; it runs once for each matching format.
                if (format.GetFieldValueAsString(CHAMP_EXTERNAL_ID).Equals(stockPlate.Id.ToString()))
                {
                    CreateAndSaveEntity(stockPlate, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the ids of format-to-use entities that match the plates, by plate Id and by the
        /// material found from each plate's grade and thickness. Plates without a material or a
        /// matching format add nothing, so the result can be shorter than the input. A null or
        /// empty list gives an empty result.
        /// </summary>
        public List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates)
        {
            List<long> res = new List<long>();

            if (stockPlates != null)
            {
                if (stockPlates.Count > 0)
                {
                    SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_SolrozoCamContext);
                    // Plates are visited in the order ReducedBlank, Scrap, Plate, Rebut, then all
                    // other types, and the returned ids follow that order; for example, [Plate A,
                    // other B, ReducedBlank C] yields ids for C, A, B. A plate whose Id was
                    // already added is not added again by the last step.
                    List<StockPlate> orderedStockPlates = new List<StockPlate>();
                    // Premier
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.ReducedBlank));
                    // Demi
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Scrap));
                    // QDec
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Plate));
                    // Rejet
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Rebut));
                    // Complement avec les autres types de Taules
                    orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)));

                    foreach (StockPlate stockPlate in orderedStockPlates)
                    {
                        // A plate whose grade and thickness resolve to no material is skipped.
                        IEntity material =
                            SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(
                                stockPlate.MaterialCode, stockPlate.Thickness, true));
                        if (material != null)
                        {
                            // Both conditions are joined with And: the format's external id must
                            // be the plate Id as text, and its reference must be this material's
                            // Id.
                            IEntityList list =
                                SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                                    SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE, LogicOperator.And,
                                    SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_EXTERNAL_ID,
                                    ConditionOperator.Equal, stockPlate.Id.ToString(), SolrozoCamConst.FIELD_REFERENCE,
                                    ConditionOperator.Equal, material.Id);
                            if (list == null)
                                continue;
                            list.Fill(false);
                            // Only the first matching format's id is kept, so each plate
                            // contributes at most one id.
                            if (list.Count > 0)
                                res.Add(list.FirstOrDefault().Id);
                        }
                    }
                }
            }

            return res;
        }


        /// <summary>
        /// Looks up offcut entities by their offcut id field and wraps the first one. The wrapper
        /// is returned even when nothing matches, built around the null from FirstOrDefault, so
        /// callers check its InternalEntity rather than the wrapper itself.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            IEntityList list =
                SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                    SolrozoCamConst.ENTITY_DECOUPEOFFCUT, SolrozoCamConst.FIELD_OFFCUT_OFFCUT_ID,
                    ConditionOperator.Equal, offcutGuid);
            // The list is filled before it is read, as every query in this class does.
            list.Fill(false);
            return new ImplementationSolrozoCam.Entity(list.FirstOrDefault());
        }


        /// <summary>
        /// Returns the existing offcut with this guid, or creates one after the user picks a place
        /// in a selection dialog. If the dialog is cancelled or nothing is selected, the returned
        /// wrapper holds null.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity internalEntity = null;
            // An existing offcut is looked up a second time and then unwrapped with ToEntity.
            if (entity != null && entity.InternalEntity != null)
                internalEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));
            if (internalEntity == null)
                internalEntity = CreateOffcutEntity(offcutGuid);
            return new ImplementationSolrozoCam.Entity(internalEntity);
        }

        /// <summary>
        /// Works like the default variant, except that a new offcut is linked to the given
        /// material. The selection dialog appears only when the converted material is null.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid,
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = null)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity entity = GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity internalEntity = null;
            if (entity != null && entity.InternalEntity != null)
                internalEntity = SolrozoCamHelper.ToEntity(GetSolrozoCamOffcutEntity(offcutGuid));
            if (internalEntity == null)
                internalEntity = CreateOffcutEntity(offcutGuid, SolrozoCamHelper.ToEntity(material));
            return new ImplementationSolrozoCam.Entity(internalEntity);
        }

        /// <summary>
        /// Deletes every offcut entity that carries one of the given offcut ids, together with its
        /// offcut-to-format links, in a single transaction saved at the end. A null or empty list
        /// does nothing, and the method returns true whenever it completes.
        /// </summary>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            if (deletedOffcuts != null && deletedOffcuts.Count() > 0)
            {
                // One transaction covers all ids, so none of the deletions is written until the
                // Save after the loop.
                Transaction transaction =
                    (Transaction) SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).CreateTransaction();
                foreach (string stockPlateDeletedOffcut in deletedOffcuts)
                {
                    // Find the offcut entity
                    IEntityList offcutEntList =
                        SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                            SolrozoCamConst.ENTITY_DECOUPEOFFCUT, SolrozoCamConst.FIELD_OFFCUT_OFFCUT_ID,
                            ConditionOperator.Equal, stockPlateDeletedOffcut);
                    offcutEntList.Fill(false);

                    // Can be several because we create on entity by commande
                    foreach (Entity offcutEntity in offcutEntList)
                    {
                        // Search link offcut/format
                        IEntityList entityList =
                            SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                                SolrozoCamConst.ENTITY_DECOUPEOFFCUT_TO_FORMAT, SolrozoCamConst.ENTITY_DECOUPEOFFCUT,
                                ConditionOperator.Equal,
                                offcutEntity.Id);
                        // Links are found by the field named after the offcut entity type, which
                        // holds the offcut's Id.
                        entityList.Fill(false);

                        if (entityList.Count > 0)
                        {
                            // delete the link offcut/format
                            foreach (Entity entity in entityList)
                            {
                                // Each link is queued for deletion before the offcut it points to.
                                transaction.DeleteEntity(entity);
                            }
                        }

                        transaction.DeleteEntity(offcutEntity);
                    }
                }

                // Save
                transaction.Save();
            }

            return true;
        }


        /// <summary>
        /// Loads each format-to-use entity by its numeric id, in input order, and takes ids of the
        /// kind GetSolrozoCamStockPlateRefList returns. A null or empty list yields an empty
        /// result.
        /// </summary>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            List<IEntity> resultList = new List<IEntity>();
            if (formatToUseRefList != null && formatToUseRefList.Count > 0)
            {
                foreach (long formatReferenceValue in formatToUseRefList)
                {
                    IEntity entity =
                        SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntity(formatReferenceValue,
                            SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE);

                    // A null entity or one with Id -1 counts as not found and is skipped.
                    if (entity != null && entity.Id != -1)
                        resultList.Add(entity);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Checks the custom fields on stock plates (the Width field) and on offcuts (the list from
        /// GetCustomFields), creating them when fixError is set. Returns true only when both checks
        /// succeed.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext solrozoCamContext = _SolrozoCamContext.Context;

            bool stockplateResult = CreateCustomFields(solrozoCamContext, SolrozoCamConst.ENTITY_STOCKPLATE,
                GetAdditionalFieldsStockPlate(),
                fixError);

            bool offcutResult = CreateCustomFields(solrozoCamContext, SolrozoCamConst.ENTITY_DECOUPEOFFCUT, GetCustomFields(),
                fixError);

            // The non-short-circuit & makes the offcut check run even when the stock plate check
            // has already failed.
            return stockplateResult & offcutResult;
        }

        /// <summary>
        /// A new list is built on each call, so a caller can change the returned list without
        /// affecting later calls.
        /// </summary>
        public static List<ISolrozoCamCustomField> GetCustomFields()
        {
            return _GetCustomFields();
        }

        /// <summary>
        /// A single extra integer field, Width, on the general screen, editable and visible in all
        /// sections.
        /// </summary>
        private List<ISolrozoCamCustomField> GetAdditionalFieldsStockPlate()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("Width", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.Int,
                    FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.AllSection),
            };
        }

        /// <summary>
        /// Finds the stock plate entity whose stock plate id field equals the format's Id32 and
        /// returns its quantity field. Returns 0 when no stock plate matches; with several matches
        /// only the first is read.
        /// </summary>
        public int GetStockQty(IEntity format)
        {
            IEntityList entityList = null;
            IEntity entity = null;

            entityList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                SolrozoCamConst.ENTITY_STOCKPLATE, SolrozoCamConst.FIELD_STOCKPLATE_ID, ConditionOperator.Equal,
                format.Id32);
            entityList.Fill(false);

            if (entityList.Count > 0) entity = entityList.First();

            if (entity == null)
                return 0;

            return entity.GetFieldValueAsInt(SolrozoCamConst.FIELD_STOCKPLATE_QTY);
        }

        #region PRIVATE METHODS

        /// <summary>
        /// Loads all format-to-use entities whose AGI name field equals agiName; a null query
        /// result is passed back unfilled.
        /// </summary>
        private IEntityList GetFormatListByAgiName(string agiName)
        {
            IEntityList formatList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_AGINAME, ConditionOperator.Equal, agiName);

            if (formatList == null)
                return formatList;

            formatList.Fill(false);
            return formatList;
        }

        /// <summary>
        /// Creates or updates one format-to-use entity per plate, in the stock-type order
        /// ReducedBlank, Scrap, Plate, Rebut, then the rest. A plate that already has a format for
        /// its Id and material gets its quantity added to the stored one. Otherwise a format is
        /// built, filled, saved and given a quantity link. Plates whose material is not found are
        /// skipped, and the method always returns true.
        /// </summary>
        private bool SetStockPlates(List<StockPlate> stockPlates, string agiName)
        {
            if (stockPlates != null && stockPlates.Count > 0)
            {
                List<StockPlate> orderedStockPlates = new List<StockPlate>();
                // Premier
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.ReducedBlank));
                // Demi
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Scrap));
                // Qualit dcoupe
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Plate));
                // Rebut
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => dorrevikPlt.StockType == StockType.Rebut));

                // Complement avec les autres types de Taules
                orderedStockPlates.AddRange(stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)));

                SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_SolrozoCamContext);
                foreach (StockPlate stockPlate in orderedStockPlates)
                {
                    IEntity material = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(
                        stockPlate.MaterialCode, stockPlate.Thickness, true));
                    if (material != null)
                    {
                        // An existing format for the same plate Id and material is updated through
                        // CreateAndSaveEntity with allowCreation true, which adds the plate
                        // quantity to the linked quantity instead of replacing it; for example, 5
                        // stored plus 3 incoming gives 8.
                        if (SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityListCount(
                                SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                                SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_EXTERNAL_ID, ConditionOperator.Equal,
                                stockPlate.Id.ToString(), SolrozoCamConst.FIELD_REFERENCE, ConditionOperator.Equal,
                                material.Id) > 0)
                        {
                            // Mise jour des taules dj existantes dans l'SolrozoCam
                            CreateAndSaveEntity(stockPlate, false, true);
                        }
                        else
                        {
                            bool rebutCreated = false;
                            // Only Plate and Rebut plates that have a file name are checked for an
                            // existing format with the same description; other plates always get a
                            // new format.
                            if (stockPlate.StockType == StockType.Plate || stockPlate.StockType == StockType.Rebut)
                            {
                                // Both screen markers are stripped from the file name before
                                // comparing, so a name carrying either marker matches the format
                                // whose description is the bare name.
                                if (!string.IsNullOrEmpty(stockPlate.FileName))
                                {
                                    // Cas des rebut, le nom de la tole permet d'identifier la cration du rebut
                                    string fileName = stockPlate.FileName.Replace(SolrozoCamConst.ECRAN_REJETPART, "")
                                        .Replace(SolrozoCamConst.ECRAN_QDEC, "");

                                    // rebutCreated is true when a format with that bare name as
                                    // its description already exists for this material.
                                    rebutCreated = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager
                                        .GetEntityListCount(
                                            SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                                            LogicOperator.And,
                                            SolrozoCamConst.FIELD_REFERENCE_DESCRIPTION, ConditionOperator.Equal, fileName,
                                            SolrozoCamConst.FIELD_REFERENCE, ConditionOperator.Equal, material.Id) > 0;
                                }
                            }

                            IEntity entityFormat;
                            string stockPlateId = stockPlate.Id.ToString();
                            // Without such a format a new one is created. With one, the first
                            // match is reused so that the plate does not produce a duplicate.
                            if (!rebutCreated)
                            {
                                entityFormat = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager
                                    .CreateEntity(SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE);
                            }
                            else
                            {
                                // Rechercher la taule permet dviter de crer un doublon
                                string tmpName = stockPlate.FileName.Replace(SolrozoCamConst.ECRAN_REJETPART, "")
                                    .Replace(SolrozoCamConst.ECRAN_QDEC, "");

                                IEntityList formatList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager
                                    .GetEntityList(
                                        SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                                        LogicOperator.And,
                                        SolrozoCamConst.FIELD_REFERENCE_DESCRIPTION, ConditionOperator.Equal, tmpName,
                                        SolrozoCamConst.FIELD_REFERENCE, ConditionOperator.Equal, material.Id);
                                formatList.Fill(false);
                                entityFormat = formatList.FirstOrDefault();

                                // If the second query finds nothing, a new format is created after
                                // all.
                                if (entityFormat == null)
                                {
                                    entityFormat = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager
                                        .CreateEntity(
                                            SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE);
                                }
                            }

                            // The plate Id is written under CHAMP_EXTERNAL_ID, which
                            // ChangeStockPlates searches on.
                            entityFormat.SetFieldValue(CHAMP_EXTERNAL_ID, stockPlateId);
                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_AGINAME, agiName);

                            // A reused format keeps its existing description; only a new format
                            // takes the plate's full file name, markers included.
                            if (!rebutCreated)
                            {
                                entityFormat.SetFieldValue(SolrozoCamConst.FIELD_REFERENCE_DESCRIPTION,
                                    stockPlate.FileName);
                            }

                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_LENGTH, stockPlate.Length);

                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_WIDTH, stockPlate.Width);

                            // Links the format to the material found from the plate's grade and
                            // thickness.
                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_REFERENCE, material.Id);

                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_GAPBOTTOM, stockPlate.GapBottom);
                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_GAPTOP, stockPlate.GapTop);
                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_GAPRIGHT, stockPlate.GapRight);
                            entityFormat.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_GAPLEFT, stockPlate.GapLeft);

                            // The internal id field is set to true for a new format and to false
                            // for a reused one.
                            entityFormat.SetFieldValue(ComponentEditorConst.ENTITY_INTERNALID, !rebutCreated);


                            // A failed field write is reported through RaiseSolrozoCAMError, but
                            // the format is still completed and saved, with the fields that were
                            // written before the failure.
                            string err = FillStockPlateFields(stockPlate, entityFormat, encoder, StockTypeCollection);
                            if (!string.IsNullOrEmpty(err))
                                RaiseSolrozoCAMError(err);
                            entityFormat.Complete = true;
                            // The format is saved before CreateOffcuts runs, because that method
                            // looks up and links its quantity entity by the format's Id.
                            entityFormat.Save();

                            CreateOffcuts(stockPlate, entityFormat);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps one quantity link entity per format: it reuses the first link pointing at the
        /// format, or creates one and sets the format reference only then. Quantity, used quantity
        /// and offcut id are then overwritten from the plate and saved, so earlier values are
        /// replaced rather than added to.
        /// </summary>
        private void CreateOffcuts(StockPlate stockPlate, IEntity entityFormat)
        {
            IEntityList offcutEntList =
                SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                    SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE_TO_FORMAT, SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                    ConditionOperator.Equal, entityFormat.Id32);

            offcutEntList.Fill(false);

            IEntity offcutEntity = null;
            if (offcutEntList.Count > 0)
                offcutEntity = offcutEntList.First();

            if (offcutEntity == null)
            {
                offcutEntity = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager
                    .CreateEntity(
                        SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE_TO_FORMAT);

                offcutEntity.SetFieldValue(SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE, entityFormat.Id);
            }

            offcutEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_QTY, stockPlate.Quantity);
            offcutEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_USEDQTY, stockPlate.UsedQuantity);
            offcutEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_OFFCUT_ID, stockPlate.Id.ToString());

            offcutEntity.Save();
        }


        /// <summary>
        /// Creates and saves an offcut entity for offcutGuid, linked to a place entity. With no
        /// material given, a modal selection dialog for the place entity type is shown. Cancelling
        /// returns null, and so does a selection that holds no entity.
        /// </summary>
        private IEntity CreateOffcutEntity(string offcutGuid, IEntity material = null)
        {
            IEntity internalEntity = null;

            if (material == null)
            {
                IEntitySelector selector = new EntitySelector();
                selector.Init(SolrozoCamHelper.ToContext(_SolrozoCamContext.Context),
                    SolrozoCamHelper.ToContext(_SolrozoCamContext.Context)
                        .Kernel.GetEntityType(SolrozoCamConst.ENTITY_PLACE));

                if (selector.ShowDialog() != DialogResult.OK)
                    return internalEntity;

                material = selector.SelectedEntity.FirstOrDefault();
            }


            if (material != null)
            {
                internalEntity = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager
                    .CreateEntity(
                        SolrozoCamConst.ENTITY_DECOUPEOFFCUT);

                // The guid is stored as the offcut id, which GetSolrozoCamOffcutEntity and
                // DeleteOffcutList search on, and also as the offcut's name. The sheet type is set
                // to offcut and the offcut type to normal.
                internalEntity.SetFieldValue(SolrozoCamConst.ENTITY_PLACE, material.Id);
                internalEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_OFFCUT_ID, offcutGuid);
                internalEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_NAME, offcutGuid);
                internalEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_SHEETTYPE, SheetType.Offcut);
                internalEntity.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_OFFCUTTYPE, OffCutType.Normal);
                // The entity is marked Complete before Save, as formats are in SetStockPlates.
                internalEntity.Complete = true;
                internalEntity.Save();
            }

            return internalEntity;
        }


        /// <summary>
        /// Field definitions for the offcut entity, checked or created by CheckCustomFields. Each
        /// entry gives the field name, the screen it appears on, its value type, and its editable
        /// and visibility scope.
        /// </summary>
        private static List<ISolrozoCamCustomField> _GetCustomFields()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("Additional_FormatId", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String, FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_PlanAffaire", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String, FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_OffcutType", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_CastID", SolrozoCamConst.ECRAN_GENERAL, FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_CastTreatment", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_RollingCertificat", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_Casting", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_BizLength", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_IsBreak", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_PlanNumber", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_GangNumber", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.Int,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.AllSection),
                new SolrozoCamCustomField("Stockplate_SnD_ProdSupplier", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.Int,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.AllSection),
                new SolrozoCamCustomField("Additional_MaxNest", SolrozoCamConst.ECRAN_MATERIALONSHEET,
                    FieldDescriptionType.Int,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.AllSection),
                new SolrozoCamCustomField("Additional_MinNest", SolrozoCamConst.ECRAN_MATERIALONSHEET,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("StockPlate_ControlNumberProd", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.Int, FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_RollingCertificatProd", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_StatusRestriction", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_AffaireBilan", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("StockPlate_ControlNumber", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_PlanAffaireProd", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_StorageLocation", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_ExtId", SolrozoCamConst.ECRAN_GENERAL, FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_CastProd", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("StockPlate_Supplier", SolrozoCamConst.ECRAN_GENERAL,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible),
                new SolrozoCamCustomField("Additional_Comment3", SolrozoCamConst.ECRAN_INFORMATION,
                    FieldDescriptionType.String,
                    FieldDescriptionEditableType.AllSection,
                    FieldDescriptionVisibilityType.Visible)
            };
        }

        /// <summary>
        /// Writes the plate's material name, stock type label and custom fields onto entity,
        /// passing text through ToASCII with the given encoder. Returns null on success, or an
        /// error message otherwise. The first exception stops the remaining writes but leaves the
        /// fields already set on the entity.
        /// </summary>
        private static string FillStockPlateFields(StockPlate stockPlat, IEntity entity, Encoder encoding, StockTypeCollection stockTypeCollection)
        {
            string err = null;

            try
            {
                entity.SetFieldValue(SolrozoCamConst.FIELD_MATERIAL_NAME, stockPlat.MaterialName);

                // The stock type is found by comparing each entry's Index with the numeric value
                // of the plate's StockType enum; with no match, the type field is left unchanged.
                ValvoNia.Base.TradCombos.StockType stockType =
                    stockTypeCollection.Where(
                        s => s.Index == (int) stockPlat.StockType).FirstOrDefault();
                if (stockType != null)
                {
                    entity.SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_TYPE,
                        StringExtensions.ToASCII(stockType.TradText, encoding));
                }
                
                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_WAREHOUSE,
                    stockPlat.Warehouse.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_ROLLINGCERTIFICATEPROD,
                    stockPlat.RollingNumberProd.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_COMMENT1,
                    stockPlat.Comment1.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CASTING, stockPlat.HeatNumber.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_PROFILID, stockPlat.ProfileId);

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_MATERIALID, stockPlat.MaterialId);

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_TREATMENTTREATMENT, stockPlat.TreatmentName.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_COMMANDE, stockPlat.Commande.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CASTPROD, stockPlat.CastingProduction.ToASCII(encoding));

                // The boolean is stored as 1 or 0.
                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_BIZLENGTH, stockPlat.IsBizLength?1:0);

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CERTIFICATENUMBER, stockPlat.CertificateNumber.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_SUPPLIER, stockPlat.Supplier.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_HEATNUMBERPROD, stockPlat.HeatNumberProd.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_COMMENT3, stockPlat.Comment3.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_STORAGELOCATION, stockPlat.StorageLocation.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CONTROLNUMBERPROD, stockPlat.ControlNumberProd.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CERTIFICATENUMBERPROD, stockPlat.CertificateNumberProd.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CASTID, stockPlat.Casting.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_ROLLINGCERTIFICAT, stockPlat.RollingNumber.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_CONTROLNUMBER, stockPlat.ControlNumber.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_COMMENT2, stockPlat.Comment2.ToASCII(encoding));

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_PRIORITY, stockPlat.Priority);

                entity.SetFieldValue(SolrozoCamConst.FIELD_CUSTOMFIELD_STOCKPLATE_SUPPLIERPROD, stockPlat.SupplierProd.ToASCII(encoding));
            }
            catch (Exception ex)
            {
                // Kernel exceptions get a translated prefix before their message; other exceptions
                // pass their message through unchanged.
                if (ex is WpmKernelException)
                    err = Traduction.TradWord("Erreur sur la ligne de création du stock : ") + " " +
                          Traduction.TradWord(" de la commande : ") + " " +
                          ex.Message;
                else
                    err = ex.Message;
            }

            return err;
        }

        #endregion

        #region Operation 

        /// <summary>
        /// Rewrites the format that matches the plate Id and material, together with its quantity
        /// link and fields. allowCreation makes the plate quantity add to the linked quantity;
        /// otherwise it replaces it. Returns false when no material is found or a write throws.
        /// Returns true otherwise, including when no format is found and nothing changes.
        /// </summary>
        private bool CreateAndSaveEntity(StockPlate stockPlate, bool createOnly, bool allowCreation = false)
        {
            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_SolrozoCamContext);
            IEntity material = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(
                stockPlate.MaterialCode, stockPlate.Thickness, true));
            if (material == null)
                return false;


            IEntityList entityList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                LogicOperator.And, SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_EXTERNAL_ID,
                ConditionOperator.Equal, stockPlate.Id.ToString(), SolrozoCamConst.FIELD_REFERENCE, ConditionOperator.Equal,
                material.Id);

            entityList.Fill(false);
            // With createOnly and no match, the search is repeated without the material condition,
            // so a format recorded under another material is found by plate Id alone.
            if (entityList.Count == 0 && createOnly)
            {
                entityList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                    SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                    SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_EXTERNAL_ID,
                    ConditionOperator.Equal, stockPlate.Id.ToString());

                entityList.Fill(false);
            }

            if (entityList.Count > 0)
            {
                // Only the first matching format is handled; others with the same Id are left
                // untouched.
                IEntityList formatAssociatedList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                    SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE_TO_FORMAT,
                    SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                    ConditionOperator.Equal, entityList.First().Id32);

                formatAssociatedList.Fill(false);

                if (formatAssociatedList.Count > 0)
                {
                    IEntity associatedFormat = formatAssociatedList.First();
                    // For example, a stored quantity of 5 and a plate quantity of 3 give 8 with
                    // allowCreation, and 3 without it.
                    if (allowCreation)
                    {
                        int quantity = associatedFormat.GetFieldValueAsInt(SolrozoCamConst.FIELD_OFFCUT_QTY);
                        associatedFormat.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_QTY, quantity + stockPlate.Quantity);
                    }
                    else
                    {
                        associatedFormat.SetFieldValue(SolrozoCamConst.FIELD_OFFCUT_QTY, stockPlate.Quantity);
                    }

                    associatedFormat.Save();
                }
                else
                {
                    // A format that has no quantity link gets one created from the plate.
                    CreateOffcuts(stockPlate, entityList.First());
                }

                try
                {
                    entityList.First().SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_COMMANDE,
                        StringExtensions.ToASCII(stockPlate.Commande, encoder));

                    entityList.First().SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_LENGTH, stockPlate.Length);

                    entityList.First().SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_WIDTH, stockPlate.Width);

                    // Re-pointing the reference matters for the createOnly fallback, where the
                    // format found may belong to a different material.
                    if (createOnly)
                        entityList.First().SetFieldValue(SolrozoCamConst.FIELD_REFERENCE, material.Id);

                    // Field errors are raised, but the save still happens. Only exceptions that
                    // reach the catch make the method report the error and return false.
                    string err = FillStockPlateFields(stockPlate, entityList.First(), encoder, StockTypeCollection);
                    if (!string.IsNullOrEmpty(err))
                        RaiseSolrozoCAMError(err);
                    entityList.First().Save();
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
        /// Refreshes only the commande field of the first format whose external id is the plate Id,
        /// writing the plate's CastingProduction text there. When no format matches, nothing
        /// happens. An exception is reported through RaiseSolrozoCAMError and then swallowed.
        /// </summary>
        private void UpdateEntity(StockPlate stockPlate)
        {
            IEntityList entityList = SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE,
                SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_EXTERNAL_ID,
                ConditionOperator.Equal, stockPlate.Id.ToString());

            entityList.Fill(false);

            if (entityList.Count > 0)
            {
                try
                {
                    entityList.First().SetFieldValue(SolrozoCamConst.FIELD_STOCKPLATE_COMMANDE,
                        stockPlate.CastingProduction.ToASCII(encoder));

                    entityList.First().Save();
                }
                catch (Exception e)
                {
                    RaiseSolrozoCAMError(e.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes each given format after first deleting the link entities whose format id field
        /// holds its Id. Deletions go straight through each entity's Delete rather than through a
        /// transaction as in DeleteOffcutList. Always returns true.
        /// </summary>
        private bool DeleteStockPlate(List<IEntity> stockPlateEntities)
        {
            if (stockPlateEntities != null && stockPlateEntities.Count > 0)
            {
                foreach (IEntity dorrevikPlt in stockPlateEntities)
                {
                    IEntityList entityList =
                        SolrozoCamHelper.ToContext(_SolrozoCamContext.Context).EntityManager.GetEntityList(
                            SolrozoCamConst.ENTITY_DECOUPEFORMATTOUSE_TO_FORMAT,
                            SolrozoCamConst.FIELD_DECOUPEFORMATTOUSE_ID,
                            ConditionOperator.Equal, dorrevikPlt.Id);

                    entityList.Fill(false);

                    foreach (IEntity entity in entityList)
                    {
                        entity.Delete();
                    }

                    dorrevikPlt.Delete();
                }
            }

            return true;
        }

        #endregion PRIVATE METHODS
    }
}
