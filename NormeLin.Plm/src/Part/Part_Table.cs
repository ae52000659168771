/*
 * Holds part rows and, around each save, turns their edits into follow-up work. OnBeforeSave
 * computes weights, adds revision and log rows, and fills per-save collections: parts needing a
 * machining price recalculation, fabrication-detail change flags, production checks, production
 * alerts, selection updates and shipping updates. OnAfterSave then hands those collections to the
 * factories and to the PartUpdateProduction event, so both must run in that order on the same
 * instance. Selection listeners are notified from SPDatabase_OnSaveOK only once the database
 * reports a successful save. Edits to a row's diameter, tube length, nesting or width regroup the
 * part when AffecteGrpProfilAuto is set.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Base.EventClass;
using NormeLin.Base.Painting;
using NormeLin.Base.Tooling;
using NormeLin.Base.Tracking;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ship.Interaction;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace NormeLin.Plm.Part
{
    public partial class Part_Table : Part_Base_Table<Part_Row>
    {
        #region Properties

        /// <summary>
        /// Rows tracked for part checking. Under Param.PartChecking, OnBeforeSave turns each row
        /// into a command that runs after the save. RemoveItem drops a row from this list when it
        /// leaves the table, and AcceptChanges and RejectChanges empty it.
        /// </summary>
        internal List<Part_Row> InitChekedRowCollection
        {
            get { return this.intChekedRowCollection; }
            set { this.intChekedRowCollection = value; }
        }
        
        public const string Name = "PART";
        // Column names that another version's PartView pieces read on Part_Table; each is the column of the same name.
        public const string PRF_CAT = "PRF_CAT";
        public const string PRF_NAM = "PRF_NAM";
        public const string PRF_A = "PRF_A";
        public const string PRF_PRS = "PRF_PRS";
        public const string MAT_NOM = "MAT_NOM";
        public const string TRT_NOM = "TRT_NOM";
        public const string PNT_NOM = "PNT_NOM";
        public const string PCE_TYP_NAM = "PCE_TYP_NAM";
        public const string PRF_DES = "PRF_DES";
        // Another version's names of the part's name, reference and id columns (093's job import filters parts by them).
        public const string NAME_C = SCH.PCE_NAM;
        public const string REF_C = SCH.PCE_REF;
        public const string ID_C = SCH.PCE_ID;
        // Columns of a part's X drillings that 082's LinearAuto Algo reads (other-version members, named as the other constants here).
        public const string PUN_POS_X_FieldName = "PUN_POS_X";
        public const string PUN_MIN_X_FieldName = "PUN_MIN_X";
        public const string PUN_MAX_X_FieldName = "PUN_MAX_X";
        public const string PUN_TYP_FieldName = "PUN_TYP";
        public static class Cols
        {
            public const string PRF_PRS = "PRF_PRS";
            public const string IsPRF_PRS_Downloaded = "IsPRF_PRS_Downloaded"; // chosen: nothing shows the column
        }

        /// <summary>
        /// When set, OnBeforeSave adds a revision row for each modified part whose PCE_REV differs
        /// from ComNbRev. A non-null value also makes the per-row loop in OnBeforeSave run.
        /// </summary>
        public Part_Rev.Part_Rev_Table PartRevTable { get; set; } = null;

        /// <summary>
        /// When set, OnBeforeSave adds one log row for each modified part and each added part. A
        /// non-null value also makes the per-row loop run.
        /// </summary>
        public PartLog.PartLog_Table PartLogTable { get; set; } = null;

        /// <summary>
        /// Turns on regrouping in Part_PropertyChanged. It also makes the per-row loop in
        /// OnBeforeSave run, which sets PCE_MAN on rows whose GrpProfilForced is true.
        /// </summary>
        public bool AffecteGrpProfilAuto
        {
            get { return this.booAffecteGrpProfilAuto; }
            set { this.booAffecteGrpProfilAuto = value; }
        }

        public DataSet DsGrpProfilAuto
        {
            get { return this.dsGrpProfilAuto; }
            set { this.dsGrpProfilAuto = value; }
        }

        /// <summary>
        /// Read from the underlying DataColumn. ADO.NET reports -1 when the column has no length
        /// limit.
        /// </summary>
        public Int32 PCE_NAM_LENGTH
        {
            get
            {
                return this.GetTable().Columns["PCE_NAM"].MaxLength;
            }
        }

        /// <summary>
        /// Read from the underlying DataColumn. ADO.NET reports -1 when the column has no length
        /// limit.
        /// </summary>
        public Int32 PCE_DES_LENGTH
        {
            get
            {
                return this.GetTable().Columns["PCE_DES"].MaxLength;
            }
        }

        /// <summary>
        /// With a project module present, a changed PCE_FIN queues the part for a machining price
        /// recalculation.
        /// </summary>
        public Boolean UsinageStandard
        {
            get { return this.blnUsinageStandard; }
            set { this.blnUsinageStandard = value; }
        }

        /// <summary>
        /// Pairs with PNT_ID for the price recalculation and with PCE_TMO_ID for the Treatment
        /// fabrication flag.
        /// </summary>
        public Boolean UsinageTraitement
        {
            get { return this.blnUsinageTraitement; }
            set { this.blnUsinageTraitement = value; }
        }

        /// <summary>
        /// Pairs with PCE_COT for the price recalculation and with PNT_ID for the Painting
        /// fabrication flag.
        /// </summary>
        public Boolean UsinageFinition
        {
            get { return this.blnUsinageFinition; }
            set { this.blnUsinageFinition = value; }
        }

        /// <summary>
        /// When true, UpdatePartModifications is skipped, so the fabrication-detail dictionary
        /// stays empty and OnAfterSave makes no UpdateFabdetModify call.
        /// </summary>
        public Boolean NoUpdateFabdet
        {
            get { return this.blnNoUpdateFabdet; }
            set { this.blnNoUpdateFabdet = value; }
        }

        public NormeLin.Base.Tooling.Tooling_Table ToolingTableCod
        {
            get { return this.cod; }
            set { this.cod = value; }
        }

        public Boolean CalculateWeightPart
        {
            get => this.blnCalculateWeightPart;
            set => this.blnCalculateWeightPart = value;
        }

        #endregion

        #region Events

        /// <summary>
        /// Having any subscriber makes OnBeforeSave collect UpdateData for modified and deleted
        /// parts. Subscribers are called only from SPDatabase_OnSaveOK, after a successful save.
        /// </summary>
        public event NeedSelectionUpdateHandler NeedUpdateSelection
        {
            add
            {
                needSelectionUpdateHandler += value;
            }
            remove
            {
                needSelectionUpdateHandler -= value;
            }
        }

        /// <summary>
        /// Raised from OnAfterSave with the IDs of modified parts. It only has IDs to send when
        /// Param.AlertPartProduction is set and the per-row loop in OnBeforeSave ran.
        /// </summary>
        public event PartUpdateProductionEventHandler PartUpdateProduction
        {
            add { partUpdateProductionEventHandler += value; }
            remove { partUpdateProductionEventHandler -= value; }
        }

        #endregion

        #region Fields

        private bool booAffecteGrpProfilAuto;

        private DataSet dsGrpProfilAuto;

        /// <summary>
        /// Created on first need in OnBeforeSave, when shipping management sees a change to
        /// PCE_NB_ASS. Its Update call runs in OnAfterSave.
        /// </summary>
        private ShipInteractionManager shipInteractionManager;

        private NeedSelectionUpdateHandler needSelectionUpdateHandler;

        private PartUpdateProductionEventHandler partUpdateProductionEventHandler;

        /// <summary>
        /// OnBeforeSave replaces this with a fresh list on each save. SPDatabase_OnSaveOK reads it
        /// to raise NeedUpdateSelection.
        /// </summary>
        private List<UpdateData> needSelectionUpdateEventDataCollection;

        private Boolean blnUsinageStandard;

        private Boolean blnUsinageTraitement;

        private Boolean blnUsinageFinition;

        /// <summary>
        /// Loaded once on first use by GetPaintingTable.
        /// </summary>
        private NormeLin.Base.Painting.Painting_Table paintingTable;

        private NormeLin.Base.Tooling.Tooling_Table cod;

        private Boolean blnNoUpdateFabdet;

        /// <summary>
        /// Part IDs filled in OnBeforeSave and passed to the fabrication-job price recalculation in
        /// OnAfterSave. It is cleared at the start of each OnBeforeSave.
        /// </summary>
        private List<int> intNeedCalculateUsinagePriceCollection = new List<int>();

        /// <summary>
        /// Maps a part ID to the OR of its fabrication-detail change flags. It is filled by
        /// UpdatePartModifications, sent in OnAfterSave and cleared at the start of each
        /// OnBeforeSave.
        /// </summary>
        private Dictionary<Int32, FadbdetDataRowModificationType> fadbdetPartPropertyCollection = 
            new Dictionary<Int32, FadbdetDataRowModificationType>();

        /// <summary>
        /// IDs of modified parts when Param.AlertPartProduction is set. OnAfterSave sends them
        /// through PartUpdateProduction.
        /// </summary>
        private List<int> intPartForMefCollection = new List<int>();

        /// <summary>
        /// IDs of parts whose PCE_CAM or PCE_FIN changed while the production manager module is
        /// present. OnAfterSave sends them to the fabrication-job production check.
        /// </summary>
        private List<int> intNeedCheckProductionCollection = new List<int>();

        private List<Part_Row> intChekedRowCollection = new List<Part_Row>();

        private Boolean blnCalculateWeightPart = true;

        #endregion

        public Part_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Part_Table()
        {
        }

        /// <summary>
        /// Declares the table name, the id column, the extra and standard columns, and PCE_ID as
        /// the primary key. FindID relies on that key to use the fast lookup.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "Part";
            this.sChampId = "PCE_ID";
            this.CreateColumn(new string[] {
                "PCE_PRF_ID",
                "PCE_CPT_SCR",
                "BM_ID",
                "PCE_LAB",
                "PCE_LAB_1",
                "PCE_RES_SRC_BM",
                "PCE_RES_SRC_ID",
                "PCE_OUT",
                "PCE_OUT_1",
                "PCE_HOLE_QUAN",
                "PCE_CLAM",
                "PCE_UCLA",
                "PCE_AMOU",
                "PCE_COT",
                "PCE_CMP",
                "PCE_CMP_1",
                "PCE_SPEC",
                "PCE_SYM_X",
                "PCE_SYM_X_1",
                "PCE_SYM_Y",
                "PCE_SYM_Y_1",
                "PCE_SYM_XY",
                "PCE_SYM_XY_1",
                "PCE_EXPORT",
                "PCE_EMPT",
                "PCE_EMPT_1",
                "PCE_USI_EDGE",
                "PCE_USI_EDGE_1",
                "PCE_USI_EDGE_2",
                "PCE_USI_EDGE_3",
                "PCE_USI_HOLD",
                "PCE_USI_HOLD_1",
                "PCE_USI_HOLD_2",
                "PCE_USI_HOLD_3",
                "PCE_USI_HOLE",
                "PCE_USI_HOLE_1",
                "PCE_USI_HOLE_2",
                "PCE_USI_HOLE_3",
                "PCE_PROD_SPEC_RES",
                "PCE_BEND_PLAT",
                "PCE_BEND_PLAT_1",
                "PCE_DRAW",
                "PCE_DRAW_1",
                "PCE_DRAW_2",
                "PCE_USI_PUNCH",
                "PCE_USI_PUNCH_1",
                "PCE_USI_PUNCH_2",
                "PCE_USI_PUNCH_3",
                "PCE_USI_FREE1",
                "PCE_USI_FREE1_1",
                "PCE_USI_FREE1_2",
                "PCE_USI_FREE1_3",
                "PCE_USI_FREE2"});

            this.CreateStandardColumn(new string[] {
                "PNT_VISIBILITY_BACK",
                "PNT_VISIBILITY_FRONT",
                "PNT_THICKNESS",
                "COS_CALCULATED"});

            this.CreateKey(new string[] {
                "PCE_ID"});
        }

        protected override void GoFactorySave()
        {
            Part_Factory.Save(this);
        }

        /// <summary>
        /// Subscribing here means every row added to the table reports its property edits to
        /// Part_PropertyChanged.
        /// </summary>
        protected override void OnRowAdded(Part_Row Row)
        {
            Row.PropertyChanged += new PropertyChangedEventHandler(this.Part_PropertyChanged);
            base.OnRowAdded(Row);
        }

        /// <summary>
        /// Runs before the rows are written. It only collects data and queues commands; the
        /// collected lists are consumed by OnAfterSave and SPDatabase_OnSaveOK.
        /// </summary>
        protected override void OnBeforeSave()
        {
            foreach (Part_Row row in this)
            {
                // Weights are computed first, so any value CalculateWeight sets is already in the
                // rows when the state and field checks below read them.
                row.CalculateWeight();
            }
            
            Boolean flag1 = false;
            HashSet<Int32> intUpdatableProductionCollection = new HashSet<Int32>();
            this.needSelectionUpdateEventDataCollection = new List<UpdateData>();

            Boolean usingProjectModule = false;
            // Either nesting or production management counts as a project module. Only then are
            // price, fabrication-detail and production-check changes gathered.
            if (ModuleManager.Manager.HaveModule(Features.AnyNesting)|| ModuleManager.Manager.HaveModule(Features.ProductionManager))
            {
                usingProjectModule = true;
            }

            // These per-save collections are emptied so that a second save does not resend the
            // first save's parts.
            this.fadbdetPartPropertyCollection.Clear();
            this.intNeedCalculateUsinagePriceCollection.Clear();
            this.intPartForMefCollection.Clear();

            List<FadbdetDataRowModificationType> fadbdetPartPropertyTypesToReset = new List<FadbdetDataRowModificationType>();
            if (!this.NoUpdateFabdet)
            {
                foreach (var type in Enum.GetValues(typeof(FadbdetDataRowModificationType)))
                {
                    FieldInfo fieldInfo = type.GetType().GetField(type.ToString());
                    DescriptionAttribute attribute = fieldInfo?.GetCustomAttribute<DescriptionAttribute>();
                    string description = attribute?.Description;

                    if (!string.IsNullOrEmpty(description))
                    {
                        fadbdetPartPropertyTypesToReset.Add((FadbdetDataRowModificationType)type);
                    }
                }
            }
            
            // The full per-row pass is needed only when a revision table, a log table, a project
            // module or auto-grouping is involved. Otherwise only selection updates are gathered,
            // in the else branch.
            if (this.PartRevTable != null || this.PartLogTable != null || usingProjectModule || this.AffecteGrpProfilAuto)
            {
                for (Int32 i = 0; i < base.Items.Count; ++i)
                {
                    if (this[i].GrpProfilForced)
                    {
                        // This applies whatever the row state, so added rows with a forced group
                        // are marked too.
                        this[i].PCE_MAN = (Object)1;
                    }

                    if (this[i].State == DataRowState.Modified)
                    {
                        if (Param.AlertPartProduction)
                        {
                            this.intPartForMefCollection.Add(this[i]["PCE_ID"].ToInt32(0));
                        }

                        if (this.needSelectionUpdateHandler != null)
                        {
                            this.SetNeedSelectionUpdateData(this.needSelectionUpdateEventDataCollection, this[i]);
                        }

                        // For example, with PCE_REV 2 and ComNbRev 4, the revision row gets
                        // PCE_REV_DEB 2 and PCE_REV_FIN 3, and the part then moves to revision 4.
                        // Equal values add no revision row.
                        if (this.PartRevTable != null && Convert.ToInt32(this[i].PCE_REV) != Convert.ToInt32(this[i].ComNbRev))
                        {
                            Part_Rev_Row row1 = new Part_Rev_Row((DataTable)this.PartRevTable.GetTable(), this[i]);

                            row1.PCE_REV_FIN = this[i].ComNbRev - 1;

                            // The Original version keeps the PCE_CAM value from before this edit,
                            // so the revision row records the state of the closed revision.
                            row1.PCE_CAM = this[i].DataRow["PCE_CAM", DataRowVersion.Original];
                            row1.PCE_REV_DEB = this[i].PCE_REV;
                            this.PartRevTable.NewRow(row1);

                            this[i].PCE_REV = this[i].ComNbRev;
                        }

                        if (usingProjectModule)
                        {
                            // A part is queued once per save for a price recalculation if any
                            // enabled flag's field changed. Traitement pairs with PNT_ID, Finition
                            // with PCE_COT and Standard with PCE_FIN.
                            if ((this.blnUsinageTraitement
                                    && base.IsFieldUpdate(this[i].DataRow, "PNT_ID"))
                                || (this.blnUsinageFinition
                                    && base.IsFieldUpdate(this[i].DataRow, "PCE_COT"))
                                || (this.blnUsinageStandard
                                    && base.IsFieldUpdate(this[i].DataRow, "PCE_FIN")))
                            {
                                this.intNeedCalculateUsinagePriceCollection.Add(this[i]["PCE_ID"].ToInt32(0));
                            }

                            if (!this.NoUpdateFabdet)
                            {
                                UpdatePartModifications(this.fadbdetPartPropertyCollection,
                                    this.blnUsinageTraitement,
                                    this.blnUsinageFinition,
                                    this.blnUsinageStandard,
                                    this[i]);
                            }

                            // PCE_CAM or PCE_FIN changes are tracked for the production check only
                            // when the production manager module is present, not for nesting
                            // alone.
                            if (ModuleManager.Manager.HaveModule(Features.ProductionManager) 
                                && (this.IsFieldUpdate(this[i].DataRow, "PCE_CAM")
                                    || this.IsFieldUpdate(this[i].DataRow, "PCE_FIN")))
                            {
                                intNeedCheckProductionCollection.Add(this[i]["PCE_ID"].ToInt32(0));
                            }
                        }

                        // A modified part is logged with user action 3 and a diff of its DataRow.
                        // When drawing mode is enabled, bit 2 is ORed into PLG_TYP_CHANGE, which
                        // keeps any bits BuildDiff already set.
                        if (this.PartLogTable != null)
                        {
                            PartLog_Row row2 = new PartLog_Row((DataTable)this.PartLogTable.GetTable());
                            row2.PCE_REV = this[i].PCE_REV;
                            row2.PLG_TRG = (Object)1;
                            row2.PLG_SRC_STATUS = (Object)0;
                            row2.PCE_NAM = this[i].PCE_NAM;
                            row2.PLG_NEW_STATUS = (Object)0;
                            row2.PLG_TRG_USER = (Object)CurrentUser.ID;
                            row2.COM_ID = this[i].COM_ID;
                            row2.PCE_ID = this[i].PCE_ID;
                            row2.PLG_TRG_USER_ACTION = (Object)3;
                            row2.BuildDiff(this[i].DataRow);
                            if (this.PartLogTable.IsDrawingModeEnabled)
                                row2.PLG_TYP_CHANGE = (Object)(row2.PLG_TYP_CHANGE.ToInt32(0) | 2);
                            this.PartLogTable.NewRow(row2);
                        }
                    }

                    // An added part is logged with user action 1 and never gets the drawing-mode
                    // bit. Added rows also get no revision row and no selection update.
                    if (this[i].State == DataRowState.Added && this.PartLogTable != null)
                    {
                        PartLog_Row row3 = new PartLog_Row((DataTable)this.PartLogTable.GetTable());
                        row3.PCE_REV = this[i].PCE_REV;
                        row3.PLG_TRG = (Object)1;
                        row3.PLG_SRC_STATUS = (Object)0;
                        row3.PCE_NAM = this[i].PCE_NAM;
                        row3.PLG_NEW_STATUS = (Object)0;
                        row3.PLG_TRG_USER = (Object)CurrentUser.ID;
                        row3.COM_ID = this[i].COM_ID;
                        row3.PCE_ID = this[i].PCE_ID;
                        row3.PLG_TRG_USER_ACTION = (Object)1;
                        row3.BuildDiff(this[i].DataRow);
                        this.PartLogTable.NewRow(row3);
                    }
                }
            }
            else
            {
                if (this.needSelectionUpdateHandler != null)
                {
                    for (Int32 i = 0; i < base.Items.Count; i++)
                    {
                        if (this[i].State == DataRowState.Modified)
                        {
                            this.SetNeedSelectionUpdateData(this.needSelectionUpdateEventDataCollection, this[i]);
                        }
                    }
                }
            }

            if (this.needSelectionUpdateHandler != null && this.Database != null)
            {
                // A deleted row has no Current version in ADO.NET, so its id is read from the
                // Original version. Each one becomes an update entry flagged for removal.
                DataRow[] deletedRows = this.SelectDataRows("", "", DataViewRowState.Deleted);
                for (Int32 i = 0; i < deletedRows.Length; i++)
                {
                    DataRow row = deletedRows[i];
                    UpdateData data = new UpdateData();
                    data.Level = Level.Logistic;
                    data.ID = row["PCE_ID", DataRowVersion.Original].ToInt32(0);
                    data.Remove = true;
                    this.needSelectionUpdateEventDataCollection.Add(data);
                }
            }

            if (this.needSelectionUpdateEventDataCollection != null && this.needSelectionUpdateEventDataCollection.Count > 0)
            {
                // The handler is attached only when there is something to report, and
                // SPDatabase_OnSaveOK detaches itself, so selection listeners hear about changes
                // only after the database reports a successful save. A failed save leaves the handler
                // attached, so it is removed before it is attached again.
                base.Database.OnSaveOK -= new SP_Database.SaveOK(SPDatabase_OnSaveOK);
                base.Database.OnSaveOK += new SP_Database.SaveOK(SPDatabase_OnSaveOK);
            }
            
            // The base save preparation runs after the revision and log rows are added, so those
            // rows already sit in their tables.
            base.OnBeforeSave();

            if (Param.PartChecking)
            {
                // Each checked row gives one command, which is queued to run after this table's
                // rows are written.
                foreach (Part_Row part in intChekedRowCollection)
                {
                    DbRowCommand cmd = Part_Factory.GetCommandForClearUncheckedPart(part);
                    this.dbRowCommandExecAfterCollection.Add(cmd);
                }
            }

            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
            {
                // Under shipping management, each modified part whose PCE_NB_ASS changed goes both
                // to the shipping manager and to the production update set.
                for (Int32 i = 0; i < base.Items.Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        if (this.IsFieldUpdate(this[i].DataRow, "PCE_NB_ASS"))
                        {
                            flag1 = true;
                            if (this.shipInteractionManager == null)
                            {
                                this.shipInteractionManager = new ShipInteractionManager(Level.Logistic);
                            }

                            this.shipInteractionManager.UpdatedData.Add(new UpdateData { Level = Level.Logistic, ID = this[i]["PCE_ID"].ToInt32(0) });
                            intUpdatableProductionCollection.Add(this[i]["PCE_ID"].ToInt32(0));
                        }
                    }
                }
            }

            // When shipping management found no change, this scan still queues PCE_NB_ASS changes
            // for the production update. When it did, the shipping loop already added every such
            // part; the HashSet would drop repeats in any case.
            if (!flag1)
            {
                for (Int32 i = 0; i < base.Items.Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        if (this.IsFieldUpdate(this[i].DataRow, "PCE_NB_ASS"))
                        {
                            intUpdatableProductionCollection.Add(this[i]["PCE_ID"].ToInt32(0));
                        }
                    }
                }
            }

            if (base.Database != null && intUpdatableProductionCollection.Count > 0)
            {
                // All collected IDs go into one command, which the database runs after its last
                // table.
                this.Database.dbcExecAfterLastTable.Add(Part_Factory.GetCommandToUpdateMefChkProd(intUpdatableProductionCollection));
            }
        }

        /// <summary>
        /// Runs after a successful write. It sends each collection filled by OnBeforeSave, in this
        /// order: price recalculation, fabrication-detail flags, production check, the production
        /// event, then the shipping update. Each empty collection is skipped.
        /// </summary>
        protected override void OnAfterSave()
        {
            if (this.intNeedCalculateUsinagePriceCollection.Count > 0)
            {
                Fabjob_Factory.UpdateFabjobNeedRecalcUsi(this.intNeedCalculateUsinagePriceCollection, Level.Logistic);
            }
            
            if (this.fadbdetPartPropertyCollection.Count > 0)
            {
                Fabdet.Fabdet_Factory.UpdateFabdetModify(this.fadbdetPartPropertyCollection, Level.Logistic, null);
            }

            if (this.intNeedCheckProductionCollection.Count > 0)
            {
                Fabjob_Factory.UpdateFabjobNeedCheckProduction(this.intNeedCheckProductionCollection, Level.Logistic);
            }

            if (this.intPartForMefCollection.Count > 0)
            {
                this.UpdateMefForPartUpdated(this.intPartForMefCollection);
            }

            if (this.shipInteractionManager != null)
            {
                this.shipInteractionManager.Update();
            }

            base.OnAfterSave();
        }

        protected override void RemoveItem(Int32 index)
        {
            // The row is removed from the checked list before it leaves the table, so no clear
            // command is later built for it.
            Part_Row row = this[index];
            Int32 num = this.intChekedRowCollection.IndexOf(row);
            if (num >= 0)
                this.intChekedRowCollection.RemoveAt(num);

            base.RemoveItem(index);
        }

        /// <summary>
        /// Attached by OnBeforeSave only when updates were collected. It raises the selection event
        /// and then detaches itself, so each attachment reports a single save.
        /// </summary>
        private void SPDatabase_OnSaveOK(object sender, EventArgs e)
        {
            if (this.needSelectionUpdateEventDataCollection != null && this.needSelectionUpdateEventDataCollection.Count > 0)
            {
                this.OnNeedSelectionUpdate(this.needSelectionUpdateEventDataCollection);
            }

            base.Database.OnSaveOK -= new SP_Database.SaveOK(SPDatabase_OnSaveOK);
        }

        /// <summary>
        /// Adds at most one entry per part and does nothing without a database. The checks go in
        /// priority order. Under PartChecking, a PCE_CAM change gives an export-flagged entry and
        /// stops. Otherwise a PCE_NAM or PCE_DES change gives an export-flagged entry and stops.
        /// Otherwise one entry carries each changed propagated column. For example, if PCE_COLOR
        /// and MAT_ID both changed, the entry carries PCE_COLOR with its new value and MAT_ID with
        /// null.
        /// </summary>
        private void SetNeedSelectionUpdateData(List<UpdateData> needSelectionUpdateEventDataCollection, Part_Row partRow)
        {
            if (this.Database != null)
            {
                UpdateData data = null;
                if (Param.PartChecking)
                {
                    if (this.IsFieldUpdate(partRow.DataRow, "PCE_CAM"))
                    {
                        data = GetSelectionUpdateData(partRow.PCE_ID.ToInt32(0));
                        data.NeedExport = true;
                        needSelectionUpdateEventDataCollection.Add(data);
                        return;
                    }
                }
                if (this.IsFieldUpdate(partRow.DataRow, "PCE_NAM")
                    || this.IsFieldUpdate(partRow.DataRow, "PCE_DES"))
                {
                    data = GetSelectionUpdateData(partRow.PCE_ID.ToInt32(0));
                    data.NeedExport = true;
                    needSelectionUpdateEventDataCollection.Add(data);
                    return;
                }

                // Liste des colonnes propagées pour pièces
                List<string> propagatorColumnNameCollection = new List<string>();
                propagatorColumnNameCollection.Add("PCE_DES");
                propagatorColumnNameCollection.Add("PCE_DIAM");
                propagatorColumnNameCollection.Add("PCE_DIAM_1");
                propagatorColumnNameCollection.Add("PCE_GRP_PROFIL");
                propagatorColumnNameCollection.Add("PCE_OP_SEQ");
                propagatorColumnNameCollection.Add("PCE_PACK");
                propagatorColumnNameCollection.Add("PCE_TUBE_SURFACE");
                propagatorColumnNameCollection.Add("PCE_COLOR");
                propagatorColumnNameCollection.Add("PCE_COMMENTS");
                List<string> propagatorColumnIDCollection = new List<string>
                {
                    "FGM_ID",
                    "MAT_ID",
                    "PCE_PRF_ID",
                };

                foreach (var propagatorColumnName in propagatorColumnNameCollection)
                {
                    if (IsFieldUpdate(partRow.DataRow, propagatorColumnName))
                    {
                        if (data == null)
                        {
                            data = GetSelectionUpdateData(partRow.PCE_ID.ToInt32(0));
                            needSelectionUpdateEventDataCollection.Add(data);
                        }
                        data.AddPropertyUpdate(propagatorColumnName, partRow.DataRow[propagatorColumnName]);
                    }
                }

                foreach (var propagatorColumnID in propagatorColumnIDCollection)
                {
                    if (IsFieldUpdate(partRow.DataRow, propagatorColumnID))
                    {
                        if (data == null)
                        {
                            data = GetSelectionUpdateData(partRow.PCE_ID.ToInt32(0));
                            needSelectionUpdateEventDataCollection.Add(data);
                        }
                        // The ID columns are sent with a null value, so the entry only names the
                        // column that changed.
                        data.AddPropertyUpdate(propagatorColumnID, null);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an entry at the logistic level for the given part id. Callers set the export flag
        /// or add property updates to it.
        /// </summary>
        private UpdateData GetSelectionUpdateData(Int32 pceId)
        {
            UpdateData data = new UpdateData();
            data.Level = Level.Logistic;
            data.ID = pceId;
            return data;
        }

        /// <summary>
        /// Called only after a successful save, with the list built in OnBeforeSave.
        /// </summary>
        private void OnNeedSelectionUpdate(List<UpdateData> needSelectionUpdateEventData)
        {
            this.needSelectionUpdateHandler?.Invoke(this, new NeedSelectionUpdateEventArgs(needSelectionUpdateEventData));
        }

        /// <summary>
        /// Sends the IDs of modified parts collected when Param.AlertPartProduction is set.
        /// </summary>
        private void UpdateMefForPartUpdated(List<Int32> intPartCollectionForMefUpdate)
        {
            this.partUpdateProductionEventHandler?.Invoke(this, new PartUpdateProductionEventArgs(intPartCollectionForMefUpdate));
        }

        /// <summary>
        /// Only diameter, tube length, nesting and width edits regroup the part. The regroup is
        /// skipped while the database is canceling, so values restored by a rollback do not trigger
        /// it.
        /// </summary>
        private void Part_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PCE_DIAM" 
                || e.PropertyName == "PCE_LGTH_TUBE" 
                || e.PropertyName == "PCE_NEST"
                || e.PropertyName == "PCE_WDTH")
            {
                Part_Row part = sender as Part_Row;
                if (part != null)
                {
                    if (this.AffecteGrpProfilAuto)
                    {
                        Boolean flag = false;
                        if (part.Table != null && part.Table.Database != null)
                        {
                            flag = part.Table.Database.Canceling;
                        }
                        if (!flag)
                        {
                            part.UpdateGrpFab(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the original and current PNT_ID, using -1 for a missing value, and returns
        /// false when they are equal. If the original painting is not found, it returns true when
        /// the new painting has any symmetry flag at 0. If the current one is not found, it applies
        /// the same test to the original. If both are found, it returns true only when SYMX differs
        /// while SYMY and SYMXY match. For example, (1,0,0) changing to (0,0,0) gives true.
        /// </summary>
        private bool IsPainted(Part_Row partRow)
        {
            if (partRow.DataRow["PNT_ID", DataRowVersion.Original].ToInt32(-1) != partRow.PNT_ID.ToInt32(-1))
            {
                var paintingOriginal = this.GetPaintingTable().FindPrimaryKey(new object[] { partRow.DataRow["PNT_ID", DataRowVersion.Original].ToInt32(-1) });
                var painting = this.GetPaintingTable().FindPrimaryKey(new object[] { partRow.PNT_ID });

                if (paintingOriginal == null)
                {
                    return painting.PNT_SYMX.ToInt32(0) == 0 || painting.PNT_SYMY.ToInt32(0) == 0 || painting.PNT_SYMXY.ToInt32(0) == 0;
                }

                if (painting == null)
                {
                    return paintingOriginal.PNT_SYMX.ToInt32(0) == 0 || paintingOriginal.PNT_SYMY.ToInt32(0) == 0 || paintingOriginal.PNT_SYMXY.ToInt32(0) == 0;
                }

                return paintingOriginal.PNT_SYMX != painting.PNT_SYMX
                && paintingOriginal.PNT_SYMY == painting.PNT_SYMY
                && paintingOriginal.PNT_SYMXY == painting.PNT_SYMXY;
            }
            return false;
        }

        /// <summary>
        /// The painting table is loaded once per table instance and reused. Paintings changed later
        /// are not seen by IsPainted.
        /// </summary>
        private NormeLin.Base.Painting.Painting_Table GetPaintingTable()
        {
            if (this.paintingTable == null)
            {
                this.paintingTable = NormeLin.Base.Painting.Painting_Factory.GetAll();
            }
            return this.paintingTable;
        }

        /// <summary>
        /// Builds the flags for one part. Material is set when MAT_ID changed. Treatment is set
        /// when PCE_TMO_ID changed and either one of the three treatment or alert parameters is on
        /// or usinageTraitement is true. Painting is set whenever Param.MebRegroupPainting is on,
        /// or IsPainted is true, or PNT_ID changed with usinageFinition. PartGroup is set when
        /// PCE_S_GHT_ID changed. The flags are ORed into any existing entry, so repeated calls add
        /// flags and never remove them. An entry is stored even when no flag is set.
        /// </summary>
        private void UpdatePartModifications(Dictionary<Int32, FadbdetDataRowModificationType> fadbdetPartPropertyCollection,
            bool usinageTraitement,
            bool usinageFinition,
            bool usinageStandard,
            Part_Row partRow)
        {
            DataRow currentRow = partRow.DataRow;

            Int32 pceId = partRow.PCE_ID.ToInt32(0);
            
            FadbdetDataRowModificationType typeToAdd = FadbdetDataRowModificationType.None;

            if (this.IsFieldUpdate(currentRow, "MAT_ID"))
            {
                typeToAdd |= FadbdetDataRowModificationType.Material;
            }

            Boolean usingAlertPartModeOrRegroupTreatment = false;
            if (Param.MebDistinctTreatment || Param.AlertPartProduction || Param.MebRegroupTreatment)
            {
                usingAlertPartModeOrRegroupTreatment = this.IsFieldUpdate(currentRow, "PCE_TMO_ID");
            }

            Boolean treatmentModified = usingAlertPartModeOrRegroupTreatment
                || (usinageTraitement && this.IsFieldUpdate(currentRow, "PCE_TMO_ID"));

            Boolean usingAlertPartModeOrRegroupPainting = Param.MebRegroupPainting
                || this.IsPainted(partRow)
                || (usinageFinition && this.IsFieldUpdate(currentRow, "PNT_ID"));

            Boolean partGroupModified = this.IsFieldUpdate(currentRow, "PCE_S_GHT_ID");

            if (usingAlertPartModeOrRegroupPainting)
            {
                typeToAdd |= FadbdetDataRowModificationType.Painting;
            }

            if (treatmentModified)
            {
                typeToAdd |= FadbdetDataRowModificationType.Treatment;
            }

            if (partGroupModified)
            {
                typeToAdd |= FadbdetDataRowModificationType.PartGroup;
            }

            FadbdetDataRowModificationType modificationTypeMemory = FadbdetDataRowModificationType.None;
            if (fadbdetPartPropertyCollection.ContainsKey(pceId))
            {
                modificationTypeMemory = fadbdetPartPropertyCollection[pceId];
            }

            modificationTypeMemory |= typeToAdd;
            fadbdetPartPropertyCollection[pceId] = modificationTypeMemory;
        }

        #region Autres Functions

        /// <summary>
        /// The checked list is emptied before changes are accepted, because accepted rows no longer
        /// need their clear commands.
        /// </summary>
        public override void AcceptChanges()
        {
            this.intChekedRowCollection.Clear();
            base.AcceptChanges();
        }

        /// <summary>
        /// Rejecting changes restores the rows, and the checked list is then emptied so no pending
        /// checks remain.
        /// </summary>
        public override void RejectChanges()
        {
            base.RejectChanges();
            this.intChekedRowCollection.Clear();
        }

        public Part_Row FindName(Int32 COM_ID, String PCE_NAM)
        {
            // The name is quoted in the filter expression. Only the first match is returned, and
            // null when there is none.
            DataRow[] rows = base.SelectDataRows("COM_ID = " + COM_ID.ToString() + " AND PCE_NAM = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(PCE_NAM) + "'");

            if (rows.Length == 0)
                return null;
            else
                return rows[0].ToSpRow() as Part_Row;
        }

        /// <summary>
        /// Uses the primary key lookup when PCE_ID is the key, as SetDescription declares.
        /// Otherwise it falls back to a filter expression and returns the first match, or null when
        /// nothing matches.
        /// </summary>
        public Part_Row FindID(Int32 pceId)
        {
            if (base.IsPrimaryKey(new string[] { "PCE_ID" }))
                return (Part_Row)base.FindPrimaryKey(new object[] { pceId });

            DataRow[] rows = SelectDataRows("PCE_ID = " + pceId.ToString() + "");

            if (rows.Length == 0)
                return null;
            else
                return rows[0].ToSpRow<Part_Row>();
        }

        #endregion
    }
}
