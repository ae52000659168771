/*
 * Wraps the nesting-detail rows of one data table and adds lookups, cached reference tables and
 * derived state on top of the base table. The totals of NED_QTY and QTY_USE are kept in step by
 * adding on insert, subtracting before delete and recomputing after a reject, but only after
 * UseSumAuto has switched them on. Before saving, and only when revision management is on, each
 * changed or deleted row with an older revision is copied into a revision table, and changed rows
 * are then stamped with the current revision. Delete commands can be rewritten to run a different
 * query in place of a plain delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using ZalneBex.Enums;
using Jalvavel.Fnc;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.Production;
using NormeLin.Plm.Nestdet_Rev;
using NormeLin.Base.Company;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Fabdet;
using DataRowState = System.Data.DataRowState;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Table : Table<Nestdet_Row>, SOLVEVAN_Cam3DTableItem, SOLVEVAN_Cam3DManagerItem
    {
        // Columns the production pieces read detail rows by (other-version names); nothing shows their values, so each is
        // named after itself (chosen).
        public const string IDX_QTY = "IDX_QTY";
        public const string IDX_ORIGINE_OBJ_ID = "IDX_ORIGINE_OBJ_ID";

        public const string Name = "NESTDET";

        Lazy<NormeLin.Base.ToolMill.ToolMill_Table> toolmillTable;
        Dictionary<int, DataTable> macroTables;
        Profile_Table profileTable;
        NormeLin.Plm.WSPARAM.WSPARAM_Table wsParamTable;
        int partCount;
        int nestedPartCount;
        bool computeSumAuto;
        int noRevision;
        NormeLin.Plm.Nestdet_Rev.Nestdet_Rev_Table nestdetRevTable;
        bool readOnlyWs;
        NormeLin.Plm.Nestwspart.Nestwspart_Table nestwsPartTable;
        bool disableEvent;
        NormeLin.Plm.Ws.Ws_Table wsTable;
        Cam3DTableItemManager cam3DManager;
        DataTable wsMacroTable;
        bool qtyEditionAllowed;
        DataTable standardEdgeGapTable;
        bool setLmfModOnDeleting;
        Unite displayUnit;
        NormeLin.Base.ProfileEquality.ProfileEquality_Table profileEqualityTable;
        RatInfoManager ratInfoManager;
        bool canDeleteCutParts;

        public Profile_Table ProfileTable
        {
            get
            {
                if (profileTable == null)
                {
                    // Loaded once on first read and then reused for the life of this table.
                    profileTable = Profile_Factory.GetAll();
                }
                return profileTable;
            }
        }

        public NormeLin.Plm.Ws.Ws_Table WsTable
        {
            get
            {
                return this.wsTable;
            }
            set
            {
                this.wsTable = value;
            }
        }

        public NormeLin.Plm.WSPARAM.WSPARAM_Table WsParamTable
        {
            get
            {
                if (this.wsParamTable == null)
                {
                    // Loaded on first read for the current company; the two-column key lets rows
                    // be found by workstation and parameter code together.
                    this.wsParamTable = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
                    this.wsParamTable.SetPrimaryKey("WS_ID", "WSPAR_CODE");
                }
                return this.wsParamTable;
            }
            set
            {
                this.wsParamTable = value;
                // Assigning a new parameter table makes every row re-evaluate its authorisations;
                // the lazy load in the getter does not do this.
                this.RefreshAutorisation();
            }
        }

        public NormeLin.Base.ToolMill.ToolMill_Table ToolmillTable
        {
            get
            {
                // The factory query runs only on the first read, using the filter chosen by
                // whichever constructor built this table.
                return this.toolmillTable.Value;
            }
        }

        public bool ComputeSumAuto
        {
            get
            {
                return this.computeSumAuto;
            }
        }

        public int PartCount
        {
            get
            {
                return this.partCount;
            }
            internal set
            {
                // Writes are dropped until UseSumAuto has run, so the total stays at its last
                // value while automatic sums are off.
                if (this.computeSumAuto == false)
                {
                    return;
                }
                // The event fires only on a real change, so setting the same total again raises
                // nothing.
                if (this.partCount == value)
                {
                    return;
                }
                this.partCount = value;
                if (this.PartCountChanged != null)
                {
                    this.PartCountChanged(this, new EventArgs());
                }
            }
        }

        public int NestedPartCount
        {
            get
            {
                return this.nestedPartCount;
            }
            internal set
            {
                // Same rules as PartCount: ignored while automatic sums are off, and the event
                // fires only when the value really changes.
                if (this.computeSumAuto == false)
                {
                    return;
                }
                if (this.nestedPartCount == value)
                {
                    return;
                }
                this.nestedPartCount = value;
                if (this.NestedPartCountChanged != null)
                {
                    this.NestedPartCountChanged(this, new EventArgs());
                }
            }
        }

        public int NoRevision
        {
            get
            {
                return noRevision;
            }
            set
            {
                noRevision = value;
            }
        }

        public bool ReadOnlyWs
        {
            get
            {
                return this.readOnlyWs;
            }
            set
            {
                this.readOnlyWs = value;
            }
        }

        public NormeLin.Plm.Nestwspart.Nestwspart_Table NestwsPartTable
        {
            get
            {
                return this.nestwsPartTable;
            }
            set
            {
                this.nestwsPartTable = value;
            }
        }

        public bool DisableEvent
        {
            get
            {
                return this.disableEvent;
            }
            set
            {
                this.disableEvent = value;
            }
        }

        public DataTable WsMacroTable
        {
            get
            {
                if (this.wsMacroTable == null)
                {
                    this.wsMacroTable = NormeLin.Plm.WsTool.WsTool_Factory.GetWsMacro();
                }
                return this.wsMacroTable;
            }
        }

        public DataTable StandardEdgeGapTable
        {
            get
            {
                if (this.standardEdgeGapTable == null)
                {
                    // Distinct NED_ID values of the loaded rows are gathered so that one factory
                    // query returns the edge gaps for all of them.
                    HashSet<int> nedIds = new HashSet<int>();
                    foreach (Nestdet_Row row in this)
                    {
                        int nedId = row.NED_ID.ToInt32(-1);
                        if (nedId != 0)
                        {
                            if (nedIds.Contains(nedId) == false)
                            {
                                nedIds.Add(nedId);
                            }
                        }
                    }
                    // With no usable id the cache stays null, so the next read scans the rows
                    // again instead of keeping an empty result.
                    if (nedIds.Count > 0)
                    {
                        this.standardEdgeGapTable = Nestdet_Factory.GetNestDetStandartEdgeGap(nedIds);
                    }
                }
                return this.standardEdgeGapTable;
            }
        }

        public void InitStandardEdgeGapTable()
        {
            // Clearing the cache makes the next read of StandardEdgeGapTable query again for the
            // rows loaded at that point.
            this.standardEdgeGapTable = null;
        }

        public bool CanDeleteCutParts
        {
            get
            {
                return this.canDeleteCutParts;
            }
            set
            {
                this.canDeleteCutParts = value;
            }
        }

        public bool QtyEditionAllowed
        {
            get
            {
                return this.qtyEditionAllowed;
            }
            set
            {
                this.qtyEditionAllowed = value;
            }
        }

        internal bool SetLmfModOnDeleting
        {
            get
            {
                return this.setLmfModOnDeleting;
            }
            set
            {
                this.setLmfModOnDeleting = value;
            }
        }

        public Unite DisplayUnit
        {
            get
            {
                return this.displayUnit;
            }
        }

        public NormeLin.Base.ProfileEquality.ProfileEquality_Table ProfileEqualityTable
        {
            get
            {
                if (profileEqualityTable == null)
                {
                    profileEqualityTable = NormeLin.Base.ProfileEquality.ProfileEquality_Factory.GetAll();
                }
                return profileEqualityTable;
            }
            set
            {
                profileEqualityTable = value;
            }
        }

        public Nestdet_Table(SP_DataTable dt)
            : base(dt)
        {
            // This constructor and the parameterless one differ only in the tool-machine filter
            // given to the lazy toolmill load.
            this.toolmillTable = new Lazy<NormeLin.Base.ToolMill.ToolMill_Table>(() => { return NormeLin.Base.ToolMill.ToolMill_Factory.GetForCpy(ValvoNia.Base.CurrentCompany.ID, null, "NOM_TOOLMACH = '70'"); });
            this.macroTables = new Dictionary<int, DataTable>();
            // A value of -1 makes OnBeforeSave take the target revision from each row's nesting
            // instead of from NoRevision.
            this.noRevision = -1;
            this.displayUnit = Unite.Unknown;
            this.canDeleteCutParts = true;
            this.cam3DManager = new Cam3DTableItemManager(this);
            this.ratInfoManager = new RatInfoManager(this);
        }

        public Nestdet_Table()
        {
            this.toolmillTable = new Lazy<NormeLin.Base.ToolMill.ToolMill_Table>(() => { return NormeLin.Base.ToolMill.ToolMill_Factory.GetForCpy(ValvoNia.Base.CurrentCompany.ID, null, "NOM_TOOLMACH in ('51', '60', '61')"); });
            this.macroTables = new Dictionary<int, DataTable>();
            this.noRevision = -1;
            this.displayUnit = Unite.Unknown;
            this.canDeleteCutParts = true;
            this.cam3DManager = new Cam3DTableItemManager(this);
            this.ratInfoManager = new RatInfoManager(this);
        }

        public Nestdet_Row FindByDwgAssPce(int dwgId, int assId, int pceId)
        {
            // Only the first match is returned when several rows share the same drawing, assembly
            // and piece ids; no match gives null.
            DataRow[] rows = base.SelectDataRows("DWG_ID = " + dwgId.ToString() + " And ASS_ID = " + assId.ToString() + " And PCE_ID = " + pceId.ToString());
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as Nestdet_Row;
            }
            return null;
        }

        public Nestdet_Row FindByGuid(string guid)
        {
            // Single quotes are doubled so the guid stays one literal inside the filter
            // expression, and a null guid is searched as an empty string.
            DataRow[] rows = base.SelectDataRows(@"CR_UID = '" + (guid ?? string.Empty).Replace("'", "''") + @"'");
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as Nestdet_Row;
            }
            return null;
        }

        public Nestdet_Row FindById(int nedId)
        {
            // When NED_ID is the primary key the keyed lookup is used; otherwise the rows are
            // searched with a filter expression.
            if (this.IsPrimaryKey("NED_ID"))
            {
                return this.FindPrimaryKey(nedId);
            }
            DataRow[] rows = base.SelectDataRows(string.Format("NED_ID = {0}", nedId));
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow<Nestdet_Row>();
            }
            return null;
        }

        protected override void SetDescription()
        {
            this.nomTable = "NESTDET";
            this.CreateStandardColumn("NED_ID", "NED_MODE", "NED_CREAT", "CR_UID");
            this.sChampId = "NED_ID";
            // Making NED_ID the key lets FindById take its keyed lookup path.
            this.CreateKey("NED_ID");
            this.CreateColumn("NED_POSX", "NED_POSY", "NED_QTY", "NED_ANG", "NED_LGSUP", "NED_CONTRSP", "NED_PLUNGE", "NED_CONTOUR", "NED_ALWAYS1", "NED_MINPALP", "NED_STEP1", "ND1_ORDASS", "NED_BDSENS", "NED_FINTRIG", "NED_X1", "NED_Y1", "NED_RAY1", "NED_START", "NED_INDEPPRG", "NED_DBORDCONTOUR", "NED_IDZONPERS", "REV_NEDID");
        }

        protected override void GoFactorySave()
        {
            Nestdet_Factory.Save(this);
        }

        protected override void NotifyBeforeDeleteRow(SPDeleteRowEventArgs e)
        {
            base.NotifyBeforeDeleteRow(e);
            // A delete that an earlier handler cancelled must not change the totals.
            if (e.Cancel)
            {
                return;
            }
            if (this.computeSumAuto == false)
            {
                return;
            }
            Nestdet_Row workRow = e.Row as Nestdet_Row;
            // Removing a row takes its quantities off the running totals, so the sums stay correct
            // without a full recompute.
            this.PartCount -= workRow.NED_QTY.ToInt32(0);
            this.NestedPartCount -= workRow.QTY_USE.ToInt32(0);
        }

        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();
            if (ValvoNia.Base.Param.MefGestionRevision == true)
            {
                int revNesid = -1;
                int iNesId = -1;
                // Rows that are not really updated or not in the Modified state are skipped, so
                // only true edits are archived.
                for (int i = 0; i < this.Count; i++)
                {
                    if (IsRowReallyUpdate(this[i].DataRow) == false)
                    {
                        continue;
                    }
                    if (this[i].State != System.Data.DataRowState.Modified)
                    {
                        continue;
                    }
                    // A positive NoRevision forces one target revision for every row; otherwise it
                    // is read from the row's nesting.
                    if (noRevision > 0)
                    {
                        revNesid = noRevision;
                    }
                    else
                    {
                        // The nesting revision is fetched again only when NES_ID differs from the
                        // previous one, so runs of rows from one nesting cost a single query.
                        if (this[i].NES_ID.ToInt32(0) != iNesId)
                        {
                            revNesid = NormeLin.Plm.Nesting.Nesting_Factory.GetById(this[i].NES_ID.ToInt32(0)).GetFirst().NES_NB_REV.ToInt32(0);
                            iNesId = this[i].NES_ID.ToInt32(0);
                        }
                    }
                    // Example: a row at revision 2 with a target of 5 is archived covering
                    // revisions 2 to 4, and the live row is then stamped 5.
                    if (this[i].NED_REV.ToInt32(0) < revNesid)
                    {
                        // The revision table is created on first need and added to the same
                        // Database, so the archived rows are saved together with this table.
                        if (nestdetRevTable == null)
                        {
                            nestdetRevTable = NormeLin.Plm.Nestdet_Rev.Nestdet_Rev_Factory.GetNestdetRevEmpty();
                            if (Database != null)
                            {
                                Database.Add(nestdetRevTable);
                            }
                        }
                        Nestdet_Rev_Row newRevRow = new Nestdet_Rev_Row(this.nestdetRevTable.GetTable(), this[i].DataRow);
                        newRevRow.NED_REV_DEB = this[i].NED_REV;
                        newRevRow.NED_REV_FIN = revNesid - 1;
                        this.nestdetRevTable.NewRow(newRevRow);
                        this[i].NED_REV = revNesid;
                    }
                }
                // Deleted rows are archived only when the table carries REV_NEDID.
                if (((DataTable)this.GetTable()).Columns.Contains("REV_NEDID") == true)
                {
                    DataRow[] delRows = this.SelectDataRows("", "", DataViewRowState.Deleted);
                    if (delRows != null)
                    {
                        foreach (DataRow delRow in delRows)
                        {
                            // Deleted rows expose only their Original values, so every field here
                            // is read from that version; rows without a positive REV_NEDID are
                            // skipped.
                            if (delRow["REV_NEDID", DataRowVersion.Original].ToInt32(0) <= 0)
                            {
                                continue;
                            }
                            if (noRevision > 0)
                            {
                                revNesid = noRevision;
                            }
                            else
                            {
                                // The cached nesting id and revision carry over from the loop over
                                // modified rows, so a matching NES_ID reuses the revision already
                                // fetched.
                                if (delRow["NES_ID", DataRowVersion.Original].ToInt32(0) != iNesId)
                                {
                                    revNesid = NormeLin.Plm.Nesting.Nesting_Factory.GetById(delRow["NES_ID", DataRowVersion.Original].ToInt32(0)).GetFirst().NES_NB_REV.ToInt32(0);
                                    iNesId = delRow["NES_ID", DataRowVersion.Original].ToInt32(0);
                                }
                            }
                            if (delRow["NED_REV", DataRowVersion.Original].ToInt32(0) < revNesid)
                            {
                                if (nestdetRevTable == null)
                                {
                                    nestdetRevTable = NormeLin.Plm.Nestdet_Rev.Nestdet_Rev_Factory.GetNestdetRevEmpty();
                                    if (Database != null)
                                    {
                                        Database.Add(nestdetRevTable);
                                    }
                                }
                                // The deleted row is archived up to the revision before the target
                                // but is not stamped, because it will not be saved as a live row.
                                Nestdet_Rev_Row newRevRow = new Nestdet_Rev_Row(this.nestdetRevTable.GetTable(), delRow);
                                newRevRow.NED_REV_DEB = delRow["NED_REV", DataRowVersion.Original];
                                newRevRow.NED_REV_FIN = revNesid - 1;
                                this.nestdetRevTable.NewRow(newRevRow);
                            }
                        }
                    }
                }
            }
        }

        protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            Nestdet_Base_Row workRow = row.Row as Nestdet_Base_Row;
            // A row-level zero-on-delete flag is checked first; the command from the base class is
            // kept and only its text is replaced.
            if (workRow.SetZeroOnDeleting == true)
            {
                string sCmd = CitUpdQuery.query_del_to_zero + Environment.NewLine;
                System.Data.Common.DbCommand cmd = base.BuildDeleteCommand(row);
                cmd.CommandText = sCmd;
                return cmd;
            }
            else if (setLmfModOnDeleting == true || (workRow != null && workRow.SetLmfModOnDeleting == true))
            {
                // When the table-level or row-level flag asks for it, the delete runs a
                // tag-deleted query built with the fabrication-detail join condition in place of a
                // plain delete.
                string sCmd = string.Format(CitUpdQuery.query_set_tag_deleted, 2,  2, NormeLin.Base.Nesting.JoinCondition.GetJoinFabdetNestdet(true)) + Environment.NewLine;
                System.Data.Common.DbCommand cmd = base.BuildDeleteCommand(row);
                cmd.CommandText = sCmd;
                return cmd;
            }
            return base.BuildDeleteCommand(row);
        }

        private void ComputePartCount()
        {
            if (computeSumAuto == true)
            {
                // A full recompute from the column sum replaces the running total, with an empty
                // or null sum counting as 0.
                this.PartCount = ((DataTable)this.GetTable()).Compute("sum(NED_QTY)","").ToInt32(0);
            }
        }

        private void ComputeNestedPartCount()
        {
            if (this.computeSumAuto == true)
            {
                this.NestedPartCount = ((DataTable)this.GetTable()).Compute("sum(QTY_USE)", "").ToInt32(0);
            }
        }

        public DataTable GetMacroDataTable(int wsId)
        {
            DataTable dt = null;
            // Results are cached per workstation id, including a null result, so the factory is
            // asked at most once for each workstation.
            if (this.macroTables.ContainsKey(wsId) == true)
            {
                dt = this.macroTables[wsId];
            }
            else
            {
                dt = NormeLin.Plm.WsMacro.WsMacro_Factory.GetDeltaForWs(wsId, null);
                this.macroTables.Add(wsId, dt);

            }
            return dt;
        }

        public bool GetDeltaForMacro(int wsId, string macroName, Profile_Category profileCategory)
        {
            DataTable dt = this.GetMacroDataTable(wsId);
            if (dt != null)
            {
                // The lookup relies on the macro table's key being macro name then category code,
                // in that order.
                DataRow workRow = dt.Rows.Find(new object[] { macroName, profileCategory.ToFnc() });
                if (workRow != null)
                {
                    // Only an ISDELTA value of 1 counts as true; a missing table or row also gives
                    // false.
                    return workRow["ISDELTA"].ToInt32(0) == 1;
                }
            }
            return false;
        }

        public bool IsRat(Nestdet_Row row)
        {
            return ratInfoManager.IsRat(row);
        }

        public Nestdet_Row[] ToBeRemoved(Nestdet_Row row, out HashSet<int> notInTable, Action<int> restoreNestdet)
        {
            return ratInfoManager.ToBeRemoved(row, out notInTable, restoreNestdet);
        }

        internal RatInfoValue GetRatInfo(Nestdet_Row row)
        {
            // Rows with no RAT_NED_ID return null straight away without asking the manager.
            if (row.RAT_NED_ID.IsNullOrDbNull() == true)
            {
                return null;
            }
            return ratInfoManager.GetRatInfo(row);
        }

        public void UseSumAuto()
        {
            // The flag is set before recomputing because both setters ignore writes while it is
            // off.
            this.computeSumAuto = true;
            this.ComputeNestedPartCount();
            this.ComputePartCount();
        }

        public override void NewRow(Row row, bool bAddInTable, int index = -1)
        {
            // The base insert runs first; the new row's quantities are then added to the totals,
            // with null or DBNull counting as 0.
            base.NewRow(row, bAddInTable, index);
            if (this.computeSumAuto == true)
            {
                this.PartCount += ((object)row["NED_QTY"]).ToInt32(0);
                this.NestedPartCount += ((object)row["QTY_USE"]).ToInt32(0);
            }
        }

        public override void RejectChanges()
        {
            // Rejecting changes can bring back deleted rows or drop added ones, so both totals are
            // recomputed from the restored data.
            base.RejectChanges();
            if (this.computeSumAuto == true)
            {
                this.ComputePartCount();
                this.ComputeNestedPartCount();
            }
        }

        public void RefreshAutorisation()
        {
            foreach (Nestdet_Row row in this)
            {
                row.RefreshAutorisation();
            }
        }

        public void SetWorkstationFromGrpFab(NormeLin.Plm.GrpFab.GrpFab_Table grpFabTable)
        {
            // A null table leaves every row as it is.
            if (grpFabTable == null)
            {
                return;
            }
            // Wrapping the table lets both overloads share one path.
            this.SetWorkstationFromGrpFab(new Lazy<NormeLin.Plm.GrpFab.GrpFab_Table>(() => { return grpFabTable; }));
        }

        public void SetWorkstationFromGrpFab(Lazy<NormeLin.Plm.GrpFab.GrpFab_Table> grpFabTable)
        {
            // Only rows without a workstation are filled, so any WS_ID already set is kept.
            foreach (Nestdet_Row row in this.Items.Where(r => (r.WS_ID is DBNull)))
            {
                // Reading Value here means the lazy group table is loaded only when at least one
                // row lacks a workstation.
                NormeLin.Plm.GrpFab.GrpFab_Row grpRow = grpFabTable.Value.FirstOrDefault(g => g.GRP_ID.ToInt32(0) == row.GRP_ID.ToInt32(0));
                if (grpRow == null)
                {
                    continue;
                }
                row.WS_ID = grpRow.WS_ID;
                row.WS_ID_SEC = grpRow.WS_ID_SEC;
                row.NED_WS_SEC_LEN = grpRow.GRP_WS_SEC_LEN;
                // Example: with a secondary length of 500, a piece of 300 gets mode 1 and a piece
                // of 800 gets mode 0; a secondary length of 0 or less always gives mode 0.
                if (grpRow.GRP_WS_SEC_LEN.ToDouble(0) > 0)
                {
                    if (row.PCE_LEN.ToDouble(0) < grpRow.GRP_WS_SEC_LEN.ToDouble(0))
                    {
                        row.NED_WS_SEC_MODE = 1;
                    }
                    else
                    {
                        row.NED_WS_SEC_MODE = 0;
                    }
                }
                else
                {
                    row.NED_WS_SEC_MODE = 0;
                }
            }
        }

        public void ChangeDisplayUnit(Unite displayUnit)
        {
            // Setting the same unit again skips the pass over the rows.
            if (this.displayUnit == displayUnit)
            {
                return;
            }
            this.displayUnit = displayUnit;
            foreach (Nestdet_Row row in this.Items)
            {
                row.UpdateDisplayUnit();
            }
        }

        public void UpdateNestDetTableSubstitutions(NormeLin.Base.Material.Material_Table materialTable)
        {
            // Only rows with a substitute material or profile are visited; an absent one is passed
            // on as null.
            foreach (Nestdet_Row ned in from ned in this where ned.MAT_ID_SBT != System.DBNull.Value || ned.PRF_ID_SBT != System.DBNull.Value select ned)
            {
                int? matIdSbtGetted = null;
                if (ned.MAT_ID_SBT != null && ned.MAT_ID_SBT != System.DBNull.Value)
                {
                    matIdSbtGetted = ned.MAT_ID_SBT.ToInt32(0);
                }
                int? prfIdSbtGetted = null;
                if (ned.PRF_ID_SBT != null && ned.PRF_ID_SBT != System.DBNull.Value)
                {
                    prfIdSbtGetted = ned.PRF_ID_SBT.ToInt32(0);
                }
                ned.SetNestDetRowSubstitutions(matIdSbtGetted, prfIdSbtGetted, materialTable, true);
            }
        }

        #region SOLVEVAN_Cam3DTableItem Members
        public Cam3DTableItemManager Managers
        {
            get
            {
                return this.cam3DManager;
            }
        }

        public Cam3DItemType Type
        {
            get
            {
                return Cam3DItemType.Nestdet;
            }
        }

        public List<SOLVEVAN_Cam3DRowItem> GetItemRows()
        {
            List<SOLVEVAN_Cam3DRowItem> bradavan = new List<SOLVEVAN_Cam3DRowItem>();
            // A missing underlying table returns null rather than an empty list.
            SP_DataTable table = this.GetTable();
            if (table == null)
            {
                return null;
            }
            foreach (SP_DataRow item in (table as DataTable).Rows)
            {
                if (item == null)
                {
                    continue;
                }
                if (item.Row == null)
                {
                    continue;
                }
                // Rows whose wrapped object is not a nesting-detail row are left out of the list.
                if (!(item.Row is Nestdet_Base_Row))
                {
                    continue;
                }
                bradavan.Add(item.Row as Nestdet_Base_Row);
            }
            return bradavan;
        }
        #endregion

        public event EventHandler PartCountChanged;
        public event EventHandler NestedPartCountChanged;
    }
}
