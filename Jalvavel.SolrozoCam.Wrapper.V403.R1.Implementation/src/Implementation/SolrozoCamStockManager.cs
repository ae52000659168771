/*
 * Synchronises an external list of stock plates with the sheet records of the CAM database for one
 * machine, and manages offcut bar/tube records and the custom field definitions those tables need.
 * SetStockPlates drives the sync: it loads the records assigned to the machine through
 * GetAffectedEntities, then creates sheets with AddFormats, rewrites matched ones with UpdateStock
 * or UpdateFormat, and removes empty unmatched ones with OutdatedStockPlate. A sheet is tied to a
 * plate by storing the plate Id as a string in an external id field, and to a material that
 * SolrozoCamMaterialManager finds from grade and thickness. Quantities are kept in a separate
 * usage record linked to the sheet, which UpdateStockInUsed or UpdateStock writes. The context
 * must be set, by constructor or property, before any database method runs.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using SolrozoCamConstants = Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants;
using SolrozoCamCaptions = Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamCaptions;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Holds only the context and a lazily loaded stock type list; every query and write goes
    /// through the entity manager of the context.
    /// </summary>
    public class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        #region constants

        /// <summary>
        /// Local table and field names. Methods mix them with same-named members of
        /// SolrozoCamConstants, so editing one of these changes only the queries that name the
        /// local constant.
        /// </summary>
        private const string TABLENAME_SHEET = "_SHEET";
        private const string TABLENAME_BARTUBE = "_BARTUBE";
        private const string FIELDNAME_SHEET_REFERENCE = "_REFERENCE";
        private const string FIELDNAME_SHEET_NAME = "_NAME";
        private const string FIELDNAME_SHEET_STOCK = "_STOCK";
        private const string FIELDNAME_SHEET_EXTERNAL_ID = "_EXTERNAL_ID";
        private const string FIELDNAME_SHEET_MATERIAL = "_MATERIAL";

        #endregion

        #region variables

        /// <summary>
        /// Null after the parameterless constructor; each database method dereferences it, so
        /// calling one before it is set throws a NullReferenceException.
        /// </summary>
        private Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext _SolrozoCamContext;
        /// <summary>
        /// Backing cache for StockTypeCollection; null until the first read.
        /// </summary>
        private StockTypeCollection _StockType;

        #endregion

        #region properties

        /// <summary>
        /// Setting a new context affects later calls only; the cached stock type list is not
        /// reloaded.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext SolrozoCamContext
        {
            set { this._SolrozoCamContext = value; }
            get { return this._SolrozoCamContext; }
        }

        #endregion

        #region constructeur/destructeur

        /// <summary>
        /// Leaves the context unset; assign SolrozoCamContext before calling any method.
        /// </summary>
        public SolrozoCamStockManager()
            : base()
        {
        }

        public SolrozoCamStockManager(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext solrozoCamContext)
            : this()
        {
            this._SolrozoCamContext = solrozoCamContext;
        }

        #endregion

        /// <summary>
        /// Loads all stock types and translates their captions on first access, then returns the
        /// same collection on every later read. FormatSheet uses it to turn a plate's stock type
        /// into a label.
        /// </summary>
        protected StockTypeCollection StockTypeCollection
        {
            get
            {
                if (this._StockType == null)
                {
                    this._StockType = StockTypeCollection.GetAll();
                    this._StockType.DoTrad();
                }
                return this._StockType;
            }
        }

        #region methods

        /// <summary>
        /// Brings the machine's sheets in line with stockPlates. When the machine has no sheets and
        /// updateOnly is false, everything is created through AddFormats and its result returned.
        /// With updateOnly, matched plates only go through UpdateFormat and nothing is added or
        /// removed. Otherwise matched plates go through UpdateStock with forceUpdate, unmatched
        /// plates are created, and unmatched sheets with no quantity are deleted. For example, with
        /// sheets 10 and 11 and plates 10 and 12: 10 is updated, 12 is added, and 11 is deleted if
        /// its quantity is zero or less. An empty stockPlates list changes nothing and returns
        /// true.
        /// </summary>
        public bool SetStockPlates(List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            // les feuilles de la table sont elles présentes??
            IEntityList flatSheets = this.GetAffectedEntities(agiName);
            if (flatSheets.Count == 0 && !updateOnly)
            {
                return this.AddFormats(stockPlates, agiName);
            }

            // S'il y a des stocks à mettre à jour
            if (stockPlates.Count > 0)
            {
                // Récupération des stocks à ajouter
                List<Jalvavel.Solrozo.Base.Model.StockPlate> plateToAdd = new List<Jalvavel.Solrozo.Base.Model.StockPlate>();

                // Mise à jour du stock dans la table
                foreach (Jalvavel.Solrozo.Base.Model.StockPlate format in stockPlates)
                {
                    // Set when any machine sheet carries this plate's Id; a plate left unmatched
                    // is queued for creation.
                    bool delete = false;
                    // The loop does not stop at the first match, so if several sheets carry the
                    // same external id the update runs once per such sheet; UpdateStock looks the
                    // sheet up again itself and works on the first one it finds.
                    foreach (IEntity flatmatch in flatSheets)
                    {
                        if (flatmatch.GetFieldValueAsString(SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_EXTERNAL_ENTITY_ID).Equals(format.Id.ToString()))
                        {
                            delete = true;
                            if (updateOnly)
                                this.UpdateFormat(format);
                            else
                                this.UpdateStock(format, true);
                        }
                    }
                    if (!delete)
                        plateToAdd.Add(format);
                }

                // Update-only mode ends here: plates queued in plateToAdd are not created and no
                // sheet is deleted.
                if (updateOnly)
                    return true;

                // On ajoute les feuilles pas déjà existantes dans la table
                if (plateToAdd.Count > 0)
                    this.AddFormats(plateToAdd, agiName);

                // suppression des feuilles à netoyer
                List<IEntity> listFlatToOutdated = new List<IEntity>();
                // Only sheets that no incoming plate claims are considered, and of those only ones
                // whose quantity field is zero or below are collected; a sheet still holding stock
                // is kept even without a matching plate. flatSheets was loaded before AddFormats
                // ran, so sheets created above never appear in this pass.
                foreach (IEntity flatmatch in flatSheets)
                {
                    // flatmatch exists in storehouse table knowing wpm id
                    if (stockPlates.Exists(match => match.Id.ToString() == flatmatch.GetFieldValueAsString(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_EXTERNAL_ENTITY_ID)
                       && (match.StockType != ValvoNia.Base.Enums.StockType.Plate || !(match.StockType == ValvoNia.Base.Enums.StockType.Scrap))))
                    {
                        continue;
                    }

                    if (flatmatch.GetFieldValueAsInt(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_QUANTITY) > 0)
                        continue;

                    listFlatToOutdated.Add(flatmatch);
                }

                if (listFlatToOutdated.Count > 0)
                {
                    // Deletion runs after all updates and additions, and removes each collected
                    // sheet together with its usage records.
                    this.OutdatedStockPlate(listFlatToOutdated);
                }
            }
            return true;
        }

        /// <summary>
        /// Updates every machine sheet whose external id equals the plate Id, replacing its
        /// quantity, without the fallback lookup by id alone and without rewriting the material,
        /// since forceUpdate is false. Returns false only when the machine has no sheets at all,
        /// and true even when none of them matched.
        /// </summary>
        public bool ChangeStockPlates(Jalvavel.Solrozo.Base.Model.StockPlate stockPlate, string agiName)
        {
            // les feuilles de la table sont elles présentes??
            IEntityList affectedEntities = this.GetAffectedEntities(agiName);

            if (affectedEntities.Count == 0)
                return false;

            foreach (IEntity entity in affectedEntities)
            {
                if (entity.GetFieldValueAsString(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_EXTERNAL_ENTITY_ID).Equals(stockPlate.Id.ToString()))
                {
                    this.UpdateStock(stockPlate,false);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns, for each plate, the id of the first sheet holding that plate's external id and
        /// its resolved material; nothing is created here. Plates whose material does not resolve,
        /// or that have no such sheet, add nothing, so the result can be shorter than the input and
        /// its positions do not line up with it. A null list gives an empty result.
        /// </summary>
        public List<long> GetSolrozoCamStockPlateRefList(List<Jalvavel.Solrozo.Base.Model.StockPlate> stockPlates)
        {
            SolrozoCamMaterialManager materialManag = null;
            List<long> the_refs = new List<long>();
            if (stockPlates != null)
            {
                // The material manager is created once for the whole list.
                materialManag = new SolrozoCamMaterialManager(this._SolrozoCamContext);
                foreach (StockPlate stock in stockPlates)
                {
                    // Recherche de la matière dans la matière.
                    IEntity matiere = SolrozoCamHelper.ToEntity(materialManag.FindMaterialFromGradeAndThickness(stock.MaterialCode, stock.Thickness, true, false));
                    // Plates whose grade and thickness resolve to no material are skipped.
                    if (matiere != null)
                    {
                        IEntityList test = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(
                            TABLENAME_SHEET,
                            LogicOperator.AND,
                            FIELDNAME_SHEET_EXTERNAL_ID,
                            ConditionOperator.EQUAL,
                            stock.Id.ToString(),
                            FIELDNAME_SHEET_MATERIAL,
                            ConditionOperator.EQUAL,
                            matiere.Id);
                        // A null query result is skipped like an empty one.
                        if (test != null)
                        {
                            test.Fill(false);
                            if (test.Count > 0)
                                the_refs.Add(test.FirstOrDefault().Id);
                        }
                    }
                }
            }
            return the_refs;
        }

        /// <summary>
        /// Looks up the article item whose part GUID field equals offcutGuid and wraps the first
        /// match. A new wrapper is returned even when nothing matched, so callers cannot test the
        /// result for null; the create methods check its InternalEntity instead.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            IEntityList offcuts = SolrozoCamHelper.ToContext(this._SolrozoCamContext.Context).EntityManager.GetEntityList(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.AZARTUBE_ARTITEM, SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_PART_GUID, ConditionOperator.EQUAL, offcutGuid);
            offcuts.Fill(false);

            return new ImplementationSolrozoCam.Entity(offcuts.FirstOrDefault());
        }

        /// <summary>
        /// Returns the existing offcut for the GUID or, when none exists, creates one through
        /// AddOffcutTube with no material, which opens the material selection dialog. If the dialog
        /// is cancelled the returned wrapper holds null.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity offcutSolrozoCam = this.GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity solrozo = null;
            if (offcutSolrozoCam != null)
            {
                if (offcutSolrozoCam.InternalEntity != null)
                {
                    // Unwraps the existing record through a second lookup with the same GUID.
                    solrozo = SolrozoCamHelper.ToEntity(this.GetSolrozoCamOffcutEntity(offcutGuid));
                }
            }
            if (solrozo == null)
            {
                solrozo = this.AddOffcutTube(offcutGuid);
            }
            return new ImplementationSolrozoCam.Entity(solrozo);
        }

        /// <summary>
        /// Same as CreateSolrozoCamOffcutEntityDefault, but the material is passed in. A null material
        /// falls back to the selection dialog.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = null)
        {
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity offcutSolrozoCam = this.GetSolrozoCamOffcutEntity(offcutGuid);
            IEntity solrozo = null;
            if (offcutSolrozoCam != null)
            {
                if (offcutSolrozoCam.InternalEntity != null)
                {
                    solrozo = SolrozoCamHelper.ToEntity(this.GetSolrozoCamOffcutEntity(offcutGuid));
                }
            }
            if (solrozo == null)
            {
                // An existing offcut is returned unchanged even when its material differs from the
                // one passed in; the material only matters when a record has to be created.
                solrozo = this.AddOffcutTube(offcutGuid, SolrozoCamHelper.ToEntity(material));
            }
            return new ImplementationSolrozoCam.Entity(solrozo);
        }

        /// <summary>
        /// Deletes the offcut list.
        /// </summary>
        /// <param name="deletedOffcuts">The deleted offcuts.</param>
        /// <returns></returns>
        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            // All deletions are queued on one transaction that is created once and saved once
            // after every GUID has been processed; a null or empty list skips it, and every path
            // returns true.
            IEntityList offcuts = null;
            if (deletedOffcuts != null && deletedOffcuts.Count() > 0)
            {
                // The cast requires the context's transaction to be the concrete Wpm Transaction
                // type; otherwise an InvalidCastException is thrown before anything is deleted.
                Wpm.Implement.Manager.Transaction transaction = (Wpm.Implement.Manager.Transaction)SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction();
                foreach (string guid in deletedOffcuts)
                {
                    // on charge les offcuts en base de donnée
                    IEntityList tubeList = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.AZARTUBE_ARTITEM, SolrozoCamConstants.FIELDNAME_PART_GUID, ConditionOperator.EQUAL, guid);
                    tubeList.Fill(false);

                    // Every article item carrying the GUID is removed, not only the first.
                    foreach (Wpm.Implement.Manager.Entity item in tubeList)
                    {
                        // on charge les utilisations si il exists pour les supprimer car offcut 
                        offcuts = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.FIELDNAME_USE_IN_REF_TABLE_NAME, SolrozoCamConstants.AZARTUBE_ARTITEM, ConditionOperator.EQUAL, item.Id);
                        offcuts.Fill(false);
                        if (offcuts.Count > 0)
                        {
                            foreach (Wpm.Implement.Manager.Entity use in offcuts)
                            {
                                transaction.DeleteEntity(use);
                            }
                        }
                        // On supprime les offcuts
                        transaction.DeleteEntity(item);
                    }
                }
                transaction.Save();
            }
            return true;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Gets the entity list from GUID.
        /// </summary>
        /// <param name="formatToUseRefList">The format to use reference list.</param>
        /// <returns></returns>
        internal IEnumerable<IEntity> GetEntityListFromGuid(List<long> formatToUseRefList)
        {
            // Fetches each id from the bar/tube table in input order; lookups that return null or
            // an entity with Id -1 are dropped, so the result may be shorter than the list. Null
            // or empty input gives an empty list.
            List<IEntity> retour = new List<IEntity>();
            if (formatToUseRefList != null && formatToUseRefList.Count > 0)
            {
                foreach (long item in formatToUseRefList)
                {
                    IEntity result = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntity(item, SolrozoCamConstants.TABLENAME_BARTUBE);
                    if (result != null && result.Id != -1)
                        retour.Add(result);
                }
            }
            return retour;
        }

        public bool CheckCustomFields(bool fixError)
        {
            // Both tables are processed before the results are combined, so a failure on the
            // bar/tube table does not stop the sheet table from being checked; the result is true
            // only when both succeed. fixError is passed through unchanged.
            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = this.SolrozoCamContext.Context;
            bool barTubeResult = this.CreateCustomFields(context, SolrozoCamConstants.TABLENAME_BARTUBE, this.GetCustomFields_BarTube(), fixError);
            bool sheetResult = this.CreateCustomFields(context, SolrozoCamConstants.TABLENAME_SHEET, GetCustomFields_Sheet(), fixError);
            return sheetResult && barTubeResult;
        }

        /// <summary>
        /// Gets the custom fields.
        /// </summary>
        /// <returns></returns>
        public static List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField> GetCustomFields()
        {
            // Only the sheet definitions are returned here; the bar/tube field list is not
            // included.
            return GetCustomFields_Sheet();
        }

        #endregion

        #region private methods

        private IEntityList GetAffectedEntities(string agiName)
        {
            // Selects flat-table records whose affected-machine field equals agiName and fills the
            // list; a null query result is returned as is, without filling.
            IEntityList flatSheets = SolrozoCamHelper.ToContext(this._SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.TABLENAME_FLAT, SolrozoCamConstants.FIELDNAME_AFFECTED_MACHINE, ConditionOperator.EQUAL, agiName);
            IEntityList listToReturn = flatSheets;
            if (listToReturn == null)
                return flatSheets;
            listToReturn.Fill(false);
            return flatSheets;
        }

        /// <summary>
        /// Creates or merges sheets for the given plates and always returns true. Plates whose
        /// material does not resolve from grade and thickness are skipped without an error. If a
        /// sheet with the plate's external id and material already exists, the plate goes to
        /// UpdateStock with forceAdd, so its quantity is added to that sheet and no second sheet is
        /// made. Otherwise a sheet is created, or, for plates and scraps with a file name, an
        /// existing sheet with the same recipe file and material is reused, and its usage record is
        /// then written.
        /// </summary>
        private bool AddFormats(List<Jalvavel.Solrozo.Base.Model.StockPlate> formats, string agiName)
        {
            SolrozoCamMaterialManager materialManag = null;
            if (formats != null && formats.Count > 0)
            {
                // on ordonne les type de stocks pour optimiser les chargements
                // Utilisé typiquement avec des physiques
                List<Jalvavel.Solrozo.Base.Model.StockPlate> orderedStockPlates = new List<StockPlate>();
                // Processing order is reduced blanks, scraps, plates, replaced sheets, then any
                // other type. For example, the plates [Plate id 1, other type id 2, ReducedBlank
                // id 3] are processed as 3, 1, 2.
                orderedStockPlates.AddRange(formats.Where(dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.ReducedBlank));
                orderedStockPlates.AddRange(formats.Where(dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.Scrap));
                orderedStockPlates.AddRange(formats.Where(dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.Plate));
                orderedStockPlates.AddRange(formats.Where(dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.ReplacedSheet));
                // The remaining plates are picked by Id, so a plate whose Id already appears in
                // the first four groups is not added again.
                orderedStockPlates.AddRange(formats.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)));

                materialManag = new SolrozoCamMaterialManager(this._SolrozoCamContext);
                foreach (StockPlate format in orderedStockPlates)
                {
                    // Recherche de la matière dans la matière.
                    IEntity matiere = SolrozoCamHelper.ToEntity(materialManag.FindMaterialFromGradeAndThickness(format.MaterialCode, format.Thickness, true, false));
                    if (matiere != null)
                    {
                        // Duplicate check by external id and material; a match adds the incoming
                        // quantity to the existing sheet and skips creation.
                        bool addGapDefault = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityListCount(SolrozoCamConstants.TABLENAME_SHEET, LogicOperator.AND, FIELDNAME_SHEET_EXTERNAL_ID, ConditionOperator.EQUAL, format.Id.ToString(), FIELDNAME_SHEET_MATERIAL, ConditionOperator.EQUAL, matiere.Id) > 0;
                        if (addGapDefault)
                        {
                            this.UpdateStock(format, false, true);
                            continue;
                        }

                        // Set when another sheet already uses the same recipe file name with this
                        // material; that sheet is then reused and no new one is created.
                        bool checkDuplicated = false;
                        // on vérifie les doublons si la feuille est un laser ou un autogen
                        // pour éviter de créer plusier fois le même format
                        if ((format.StockType == ValvoNia.Base.Enums.StockType.Plate
                                || format.StockType == ValvoNia.Base.Enums.StockType.Scrap)
                                && !string.IsNullOrEmpty(format.FileName))
                        {
                            // on enleve les extensions
                            string recFilename = format.FileName.Replace(SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FILE_NC_EXTENSION, "").Replace(SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FILE_IMG_EXTENSION, "");
                            checkDuplicated = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityListCount(SolrozoCamConstants.TABLENAME_SHEET, LogicOperator.AND, SolrozoCamConstants.FIELDNAME_FILE_RECIPE, ConditionOperator.EQUAL, recFilename, FIELDNAME_SHEET_MATERIAL, ConditionOperator.EQUAL, matiere.Id) > 0;
                        }
                        if (!addGapDefault)
                        {
                            IEntity sheetCreate;
                            // A new sheet's recipe name is the plate Id as a string.
                            string recipeName = format.Id.ToString();
                            if (!checkDuplicated)
                            {
                                sheetCreate = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.CreateEntity(SolrozoCamConstants.TABLENAME_SHEET);
                            }
                            else
                            {
                                string fileName = format.FileName.Replace(SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FILE_NC_EXTENSION, "").Replace(SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FILE_IMG_EXTENSION, "");
                                // on recherche la recette qui correspond
                                IEntityList recipeList = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.TABLENAME_SHEET, LogicOperator.AND, SolrozoCamConstants.FIELDNAME_FILE_RECIPE,
                                    ConditionOperator.EQUAL, fileName, FIELDNAME_SHEET_MATERIAL, ConditionOperator.EQUAL, matiere.Id);
                                recipeList.Fill(false);
                                // The count above found at least one match, so this takes the
                                // first sheet with that recipe and material.
                                sheetCreate = recipeList.First();
                                if (sheetCreate == null)
                                    continue;
                            }
                            // These two fields are written on reused sheets too, so a shared
                            // recipe sheet ends up carrying the Id and machine of the last plate
                            // that reused it.
                            sheetCreate.SetFieldValue(FIELDNAME_SHEET_EXTERNAL_ID, format.Id.ToString());
                            sheetCreate.SetFieldValue(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_AFFECTED_MACHINE, agiName);
                            // A reused sheet keeps its recipe, dimensions and material; only new
                            // sheets take them from the plate.
                            if (!checkDuplicated)
                            {
                                sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_FILE_RECIPE, recipeName);
                                sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_LENGTH, format.Length);
                                sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_WIDTH, format.Width);
                                sheetCreate.SetFieldValue(FIELDNAME_SHEET_MATERIAL, matiere.Id);
                            }
                            // Gaps come from the plate for new and reused sheets alike.
                            sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_GAP_BOTTOM, format.GapBottom);
                            sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_GAP_TOP, format.GapTop);
                            sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_GAP_LEFT, format.GapLeft);
                            sheetCreate.SetFieldValue(SolrozoCamConstants.FIELDNAME_GAP_RIGHT, format.GapRight);

                            // The external metadata in FormatSheet is written only on new sheets;
                            // an error is reported, but the sheet is still saved.
                            if (!checkDuplicated)
                            {
                                string error = FormatSheet(format, sheetCreate, encoder, StockTypeCollection);
                                if (!string.IsNullOrEmpty(error))
                                    this.RaiseSolrozoCAMError(error);
                            }

                            // The sheet is marked complete and saved before its usage record is
                            // written, so UpdateStockInUsed links the record to the saved sheet.
                            sheetCreate.Complete = true;
                            sheetCreate.Save();

                            UpdateStockInUsed(format, sheetCreate);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the plate's initial quantity, used quantity and Id string into the usage record
        /// of a sheet, reusing the first existing record found by the sheet's Id32 or creating one.
        /// Values are replaced, not added: a record holding 5 with an incoming quantity of 3 ends
        /// at 3. The record is saved here.
        /// </summary>
        private void UpdateStockInUsed(StockPlate stock, IEntity sheet)
        {
            IEntity stockInUsed = null;
            IEntityList stocks = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.TABLENAME_USE_IN_REF,
                    SolrozoCamConstants.FIELDNAME_USE_IN_REF_SHEET, ConditionOperator.EQUAL, sheet.Id32);
            stocks.Fill(false);

            if (stocks.Count > 0)
            {
                stockInUsed = stocks.First();
            }
            else
            {
                // A new usage record is linked to the sheet by its Id.
                stockInUsed = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.CreateEntity(SolrozoCamConstants.TABLENAME_USE_IN_REF);
                stockInUsed.SetFieldValue(SolrozoCamConstants.FIELDNAME_USE_IN_REF_SHEET, sheet.Id);
            }

            stockInUsed.SetFieldValue(SolrozoCamConstants.FIELDNAME_USE_IN_REF_INIT, stock.Quantity);
            stockInUsed.SetFieldValue(SolrozoCamConstants.FIELDNAME_USE_IN_REF_ID, stock.Id.ToString());
            stockInUsed.SetFieldValue(SolrozoCamConstants.FIELDNAME_USE_IN_REF_USEDINIT, stock.UsedQuantity);
            stockInUsed.Save();
        }

        /// <summary>
        /// Creates an offcut bar/tube record for the GUID. With no material passed, the user picks
        /// one from a dialog over the bar/tube material type; cancelling, or confirming with no
        /// selection, creates nothing and returns null. The GUID is written to both the item id and
        /// the part GUID fields, and the bar type and sheet type are fixed to Normal and Offcut.
        /// </summary>
        private IEntity AddOffcutTube(string offcutGuid, IEntity material = null)
        {
            IEntity offcutTube = null;
            IEntity ent;
            if (material == null)
            {
                // on doit trouver une matière tube
                IEntitySelector entitySel = new EntitySelector();
                entitySel.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).Kernel.GetEntityType(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_BARTUBE_MATERIAL));
                if (entitySel.ShowDialog() != DialogResult.OK)
                    return null;
                // Only the first selected entity is used when several are chosen.
                ent = entitySel.SelectedEntity.FirstOrDefault();
            }
            else
                ent = material;

            if (ent != null)
            {
                // Création du barTube associé
                offcutTube = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.CreateEntity(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.TABLENAME_BARTUBE);
                offcutTube.SetFieldValue(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_BARTUBE_ITEM_ID, offcutGuid);
                offcutTube.SetFieldValue(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_PART_GUID, offcutGuid);
                offcutTube.SetFieldValue(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_BARTUBE_MATERIAL, ent.Id);
                offcutTube.SetFieldValue(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_BARTUBE_BARTYPE, OffCutType.Normal);
                offcutTube.SetFieldValue(Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_BARTUBE_SHEETTYPE, SheetType.Offcut);
                offcutTube.Complete = true;
                offcutTube.Save();
            }
            return offcutTube;
        }

        #endregion

        /// <summary>
        /// Definitions of the custom fields the sheet table needs, each with a field name, a second
        /// name constant, a data type, editability and visibility. It is static so that the static
        /// GetCustomFields can return it; CheckCustomFields passes it along with the sheet table
        /// name. Each call builds a new list.
        /// </summary>
        private static List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField> GetCustomFields_Sheet()
        {
            return new List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField>
                {
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_SUPP, SolrozoCamConstants.FIELDNAME_PART_SUPP_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_GUID, SolrozoCamConstants.FIELDNAME_PART_GUID_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_HGHT, SolrozoCamConstants.FIELDNAME_PART_HGHT_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_WTH, SolrozoCamConstants.FIELDNAME_PART_WTH_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_QTE, SolrozoCamConstants.FIELDNAME_PART_QTE_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CODE_MATER, SolrozoCamConstants.FIELDNAME_PART_CODE_MATER_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_TRAIT_VALUE, SolrozoCamConstants.FIELDNAME_PART_TRAIT_VALUE_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_LENGTH_BIZ, SolrozoCamConstants.FIELDNAME_PART_LENGTH_BIZ_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CMDE, SolrozoCamConstants.FIELDNAME_PART_CMDE_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_FUZZY, SolrozoCamConstants.FIELDNAME_PART_FUZZY_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_GAPLEFT_REMN, SolrozoCamConstants.FIELDNAME_GAPLEFT, FieldDescriptionType.Int, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_SUPP_PROD, SolrozoCamConstants.FIELDNAME_PART_SUPP_TADEF, FieldDescriptionType.Int, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_GAPTOP_REMN, SolrozoCamConstants.FIELDNAME_GAPTOP, FieldDescriptionType.Int, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_GAPRIGHT_REMN, SolrozoCamConstants.FIELDNAME_GAPRIGHT, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_GAPBOTTOM_REMN, SolrozoCamConstants.FIELDNAME_GAPBOTTOM, FieldDescriptionType.Int, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CAST_NUM, SolrozoCamConstants.FIELDNAME_PART_CAST_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CERTI_NUM, SolrozoCamConstants.FIELDNAME_PART_CERTI_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CD_NUM, SolrozoCamConstants.FIELDNAME_PART_CD_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_HEAT_NUM, SolrozoCamConstants.FIELDNAME_PART_HEAT_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_NUM_ROLL, SolrozoCamConstants.FIELDNAME_PART_NUM_ROLL_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CAST_PROD, SolrozoCamConstants.FIELDNAME_PART_CAST_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CERTI_PROD, SolrozoCamConstants.FIELDNAME_PART_CERTI_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_CD_PROD, SolrozoCamConstants.FIELDNAME_PART_CD_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_HEAT_PROD, SolrozoCamConstants.FIELDNAME_PART_HEAT_NUM_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                    new SolrozoCamCustomField(SolrozoCamConstants.FIELDNAME_PART_NUM_ROLL_PROD, SolrozoCamConstants.FIELDNAME_PART_NUM_ROLL_TADEF, FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null),
                };
        }

        /// <summary>
        /// The bar/tube table needs a single custom field, the part GUID, declared as Int and
        /// visible.
        /// </summary>
        private List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField> GetCustomFields_BarTube()
        {
            return new List<Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamCustomField>
                {
                    new SolrozoCamCustomField (SolrozoCamConstants.FIELDNAME_PART_GUID, SolrozoCamConstants.FIELDNAME_PART_GUID_TADEF, FieldDescriptionType.Int, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                };
        }

        /// <summary>
        /// Writes the plate's external metadata fields onto a sheet and returns null on success or
        /// an error message otherwise. Text values go through ToASCII with the given encoder. Any
        /// exception stops the writes at that field and leaves the earlier fields set on the
        /// entity; the caller decides whether to report the message and still save.
        /// </summary>
        private static string FormatSheet(Jalvavel.Solrozo.Base.Model.StockPlate plate, IEntity flatAZ, Encoder encoder, StockTypeCollection bradavanAltypes)
        {
            string error = null;
            try
            {
                // Métha-valeurs utilisées par les rebuts
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_MATERIAL_CODE, plate.MaterialName);

                // Récupération de l'indice du type d'article
                ValvoNia.Base.TradCombos.StockType dorrevik = bradavanAltypes.Where(s => s.Index == (int)plate.StockType).FirstOrDefault();
                if (dorrevik != null)
                {
                    flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_TYPEID, dorrevik.TradText.ToASCII(encoder));
                }
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_WAREHOUSE, plate.Warehouse.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_COMMENTRY1, plate.Comment1.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_COMMENTRY2, plate.Comment2.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_COMMENTRY3, plate.Comment3.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_STORAGE_LOCATION, plate.StorageLocation.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CAST_NUM, plate.Casting.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CERTI_NUM, plate.CertificateNumber.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CD_NUM, plate.ControlNumber.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_HEAT_NUM, plate.HeatNumber.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CODE_MATER, plate.MaterialId);
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_NUM_ROLL, plate.RollingNumber.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CAST_PROD, plate.CastingProduction.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CERTI_PROD, plate.CertificateNumberProd.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CD_PROD, plate.ControlNumberProd.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_HEAT_PROD, plate.HeatNumberProd.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_NUM_ROLL_PROD, plate.RollingNumberProd.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_SUPP_PROD, plate.SupplierProd.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_SUPP, plate.Supplier.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_TRAIT_VALUE, plate.TreatmentName.ToASCII(encoder));
                // IsBizLength is stored as 1 for true and 0 for false.
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_LENGTH_BIZ, plate.IsBizLength ? 1 : 0);
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CMDE, plate.Commande.ToASCII(encoder));
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PROFILE, plate.ProfileId);
                flatAZ.SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PRIO, plate.Priority);
            }
            catch (Exception ex)
            {
                // Only kernel exceptions get the two translated captions, each followed by a new
                // line, before the exception message; other exceptions return their message alone.
                if (ex is WpmKernelException)
                    error = $"{ValvoNia.Base.Traduction.TradWord(SolrozoCamCaptions.OTM_ALMAMAN_CANTUPDATEFIELD)}{Environment.NewLine}{ValvoNia.Base.Traduction.TradWord(SolrozoCamCaptions.OTM_ALMAMAN_CHECKCUSTOMFIELD)}{Environment.NewLine}{ex.Message}";
                else
                    error = ex.Message;
            }
            return error;
        }

        /// <summary>
        /// Rewrites a sheet's stock quantity and fields from the plate. With forceAdd, the plate
        /// quantity is added to the existing initial quantity; for example, 5 existing plus 3
        /// incoming gives 8. Without it the quantity is replaced. Returns false when no material
        /// resolves for the plate or when writing the sheet's fields fails.
        /// </summary>
        private bool UpdateStock(Jalvavel.Solrozo.Base.Model.StockPlate stockPlate, bool forceUpdate = false, bool forceAdd = false)
        {
            // A new material manager is created on every call, so each updated plate repeats the
            // material lookup.
            SolrozoCamMaterialManager materialManag = new SolrozoCamMaterialManager(this._SolrozoCamContext);
            IEntity matiere = SolrozoCamHelper.ToEntity(materialManag.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true, false));
            if (matiere == null)
                return false;

            // Only the first sheet matching both the external id and the material is updated.
            IEntityList list = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(TABLENAME_SHEET, LogicOperator.AND, FIELDNAME_SHEET_EXTERNAL_ID, ConditionOperator.EQUAL, stockPlate.Id.ToString(), FIELDNAME_SHEET_MATERIAL, ConditionOperator.EQUAL, matiere.Id);
            list.Fill(false);

            // With forceUpdate, a sheet with the same external id but another material is
            // accepted, and its material is rewritten further down. For example, a plate with Id 7
            // whose thickness now resolves to material B still updates the sheet stored with
            // material A, which then gets material B.
            if (list.Count == 0 && forceUpdate)
            {
                // on a peut-être était indisponible précédemment
                list = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(TABLENAME_SHEET, FIELDNAME_SHEET_EXTERNAL_ID, ConditionOperator.EQUAL, stockPlate.Id.ToString());
                list.Fill(false);
            }

            if (list.Count > 0)
            {
                // on récupère les quantités utilisées de la feuille
                IEntityList sheet = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.TABLENAME_USE_IN_REF, TABLENAME_SHEET,
                       ConditionOperator.EQUAL, list.First().Id32);
                sheet.Fill(false);

                // With an existing usage record only its initial quantity changes; the used
                // quantity and the id stay as stored.
                if (sheet.Count > 0)
                {
                    // on va ajouter le stock disponible avec le stock disponible existant pour mise à jour
                    if (forceAdd)
                    {
                        int quantiteNow = sheet.First().GetFieldValueAsInt(SolrozoCamConstants.FIELDNAME_USE_IN_REF_INIT);
                        sheet.First().SetFieldValue(SolrozoCamConstants.FIELDNAME_USE_IN_REF_INIT, quantiteNow + stockPlate.Quantity);
                    }
                    else
                    {
                        sheet.First().SetFieldValue(SolrozoCamConstants.FIELDNAME_USE_IN_REF_INIT, stockPlate.Quantity);
                    }

                    sheet.First().Save();
                }
                else
                {
                    // With no usage record, UpdateStockInUsed creates one and sets the quantity to
                    // the plate's value even when forceAdd is true.
                    this.UpdateStockInUsed(stockPlate, list.First());
                }

                // Errors while writing the fields are reported and do not stop the caller's loop.
                // The quantity saved above is kept.
                try
                {
                    list.First().SetFieldValue(SolrozoCam.Wrapper.V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CMDE, stockPlate.Commande.ToASCII(encoder));
                    list.First().SetFieldValue(SolrozoCamConstants.FIELDNAME_WIDTH, stockPlate.Width);
                    list.First().SetFieldValue(SolrozoCamConstants.FIELDNAME_LENGTH, stockPlate.Length);
                    if (forceUpdate)
                    {
                        list.First().SetFieldValue(FIELDNAME_SHEET_MATERIAL, matiere.Id);
                    }

                    // Metadata errors from FormatSheet are reported, but the sheet is still saved;
                    // only an exception thrown outside FormatSheet reaches the catch and returns
                    // false.
                    string error = FormatSheet(stockPlate, list.First(), encoder, this.StockTypeCollection);
                    if (!string.IsNullOrEmpty(error))
                        this.RaiseSolrozoCAMError(error);

                    list.First().Save();
                }
                catch (Exception e)
                {
                    this.RaiseSolrozoCAMError(e.Message);
                    return false;
                }
            }
            // Also returns true when no sheet matched, so true does not mean a sheet was changed.
            return true;
        }

        /// <summary>
        /// Used in update-only mode: only the production casting field of the first sheet with this
        /// external id is rewritten. Errors are reported.
        /// </summary>
        private void UpdateFormat(Jalvavel.Solrozo.Base.Model.StockPlate stockPlate)
        {
            // Matching uses SolrozoCamConstants.FIELDNAME_EXTERNAL_ENTITY_ID without a material
            // filter; no quantity or usage record is touched.
            IEntityList list = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(TABLENAME_SHEET, SolrozoCamConstants.FIELDNAME_EXTERNAL_ENTITY_ID, ConditionOperator.EQUAL, stockPlate.Id.ToString());
            list.Fill(false);
            if (list.Count > 0)
            {
                try
                {
                    list.First().SetFieldValue(SolrozoCamConstants.FIELDNAME_EXTERNAL_PART_CAST_PROD, stockPlate.CastingProduction.ToASCII(encoder));

                    list.First().Save();
                }
                catch (Exception e)
                {
                    this.RaiseSolrozoCAMError(e.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the outdated plates and their usages
        /// </summary>
        /// <param name="platetoOutdated"></param>
        /// <returns></returns>
        private bool OutdatedStockPlate(List<IEntity> platetoOutdated)
        {
            // Each sheet's usage records, found by its Id32, are deleted before the sheet itself.
            // Null or empty input does nothing, and the method always returns true.
            if (platetoOutdated != null && platetoOutdated.Count > 0)
            {
                foreach (IEntity platetmp in platetoOutdated)
                {
                    IEntityList Used = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamConstants.TABLENAME_USE_IN_REF
                                                          , SolrozoCamConstants.FIELDNAME_USE_IN_REF_SHEET, ConditionOperator.EQUAL, platetmp.Id32);
                    Used.Fill(false);
                    foreach (IEntity sheetUsed in Used)
                    {
                        sheetUsed.Delete();
                    }
                    platetmp.Delete();
                }
            }
            return true;
        }
    }
}
