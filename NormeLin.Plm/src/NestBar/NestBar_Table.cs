/*
 * Keeps a nesting's bar rows as a table. It declares their columns and key, looks bars up by id,
 * numbers bars that share a GUID, and exposes the rows to the Cam3D manager. Before a save, when
 * revision management is on in Param, a modified or deleted bar whose revision is below the target
 * revision is copied into a NestBar_Rev table that is created on first need. Modified bars then
 * take the new revision number. The write itself goes to NestBar_Factory.Save, and column names
 * come from the nested Description.Fields constants.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;
using System.Linq;
using static NormeLin.Plm.Nesting.Nesting_Table;
using static NormeLin.Plm.NestBar.NestBar_Table;

namespace NormeLin.Plm.NestBar
{
    public partial class NestBar_Table : Table<NestBar_Row>,SOLVEVAN_Cam3DTableItem, SOLVEVAN_Cam3DManagerItem
    {
        // Column names the production pieces read bar rows by (other-version names); each is the column of its own name,
        // an X_FIELD the column X; NamChargement is named after itself (chosen).
        public const string BAR_EXP = "BAR_EXP";
        public const string BAR_ID = "BAR_ID";
        public const string BAR_LEN = "BAR_LEN";
        public const string BAR_PDE = "BAR_PDE";
        public const string BAR_PDS = "BAR_PDS";
        public const string BAR_PER = "BAR_PER";
        public const string BAR_QTY = "BAR_QTY";
        public const string BDL_ID = "BDL_ID";
        public const string NES_ID = "NES_ID";
        public const string PCE_PDS = "PCE_PDS";
        public const string BAR_ID_FIELD = "BAR_ID";
        public const string BAR_QTY_FIELD = "BAR_QTY";
        public const string BDL_ID_FIELD = "BDL_ID";
        public const string NST_ID_FIELD = "NST_ID";
        public const string NamChargement = "NamChargement";

        /// <summary>
        /// A value above zero makes OnBeforeSave use that number as the target revision for every
        /// bar; the default of -1, or zero, makes it read the revision from each bar's nesting
        /// instead.
        /// </summary>
        public int NoRevision { get => norevision; set => norevision = value; }
        // Release column of the bar view; named after itself (chosen).
        public const string cste_PBN_Release = "PBN_Release";
        private int norevision = -1;
        /// <summary>
        /// Both constructors attach a Cam3DTableItemManager built on this table; this one also
        /// hands the given SP_DataTable to the base constructor.
        /// </summary>
        public NestBar_Table(SP_DataTable dt) : base(dt) { Managers = new Cam3DTableItemManager((SOLVEVAN_Cam3DTableItem)this); }
        public NestBar_Table() { Managers = new Cam3DTableItemManager((SOLVEVAN_Cam3DTableItem)this); }

        /// <summary>
        /// Returns the bar with the given BAR_ID, or null when no row matches.
        /// </summary>
        public NestBar_Row FindById(int barId)
        {
            // When NES_ID is the table key, the id goes through the key lookup; otherwise a row
            // filter on BAR_ID runs and only its first match is returned.
            if (IsPrimaryKey(Description.Fields.NES_ID))
                return FindPrimaryKey(barId);
            else
            {
                var b = SelectDataRows($"BAR_ID={barId}");
                if (b.Length > 0)
                    return b[0].ToSpRow<NestBar_Row>();
            }
            return null;
        }

        /// <summary>
        /// Gives rows that share a non-blank BAR_GUID a running BAR_IDX and clears BAR_AMP on each
        /// of them; rows with a blank GUID are not touched.
        /// </summary>
        public void SetPlatesIndex()
        {
            var bars = this.Where(nbr => !string.IsNullOrWhiteSpace(nbr.BAR_GUID.ToStringValue())).ToArray();
            if (bars.Any())
            {
                string lastGuid = null;
                int id = 0;
                // Sorting by GUID puts equal GUIDs next to each other, so comparing each row with
                // the previous row's GUID is enough to find a group.
                foreach (var b in bars.OrderBy(oc => oc.BAR_GUID))
                {
                    b.BAR_AMP = 0;
                    if (!string.IsNullOrWhiteSpace(b.BAR_GUID.ToStringValue()))
                    {
                        // For GUIDs A, A, A, B, B, the first A resets the counter to 0 and keeps
                        // its BAR_IDX, the next two A rows get 0 and 1, the first B resets to 0
                        // and keeps its BAR_IDX, and the second B gets 0.
                        if (b.BAR_GUID.ToStringValue() == lastGuid)
                        {
                            b.BAR_IDX = id;
                            id++;
                        }
                        else
                            id = 0;
                        lastGuid = b.BAR_GUID.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Declares the table name, the data columns and the audit columns, and makes BAR_ID both
        /// the key and the id field held in sChampId.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;

            CreateColumn(Description.Fields.BAR_ID, Description.Fields.NES_ID, Description.Fields.BAR_IDT
                        , Description.Fields.NST_ID, Description.Fields.WS_ID
                        , Description.Fields.BAR_RMQ, Description.Fields.BAR_THK, Description.Fields.BAR_CHU
                        , Description.Fields.BAR_RIB_MAX, Description.Fields.BAR_SC, Description.Fields.BAR_SL
                        , Description.Fields.BAR_SRS, Description.Fields.BAR_SP, Description.Fields.BAR_ASL
                        , Description.Fields.BAR_TEC, Description.Fields.BAR_R90, Description.Fields.BAR_QTY
                        , Description.Fields.BDL_ID, Description.Fields.LOT_ORD, Description.Fields.BAR_CHK_ANG
                        , Description.Fields.BAR_ANG_MIN, Description.Fields.BAR_ANG_MAX, Description.Fields.BAR_NOTCH
                        , Description.Fields.BAR_SLN, Description.Fields.BAR_SLN_AUTO, Description.Fields.BAR_CAM
                        , Description.Fields.BAR_ISO, Description.Fields.BAR_IMA, Description.Fields.BAR_IMA_FMT
                        , Description.Fields.BAR_REV, Description.Fields.BAR_NEED_RECALC, Description.Fields.BAR_NO_VALID
                        , Description.Fields.BAR_ALLOW_BOTH_CUT, Description.Fields.BAR_STATE, Description.Fields.BAR_PRC
                        , Description.Fields.BAR_RUB, Description.Fields.BAR_SBUT, Description.Fields.BAR_LUR
                        , Description.Fields.BAR_DMINSTZ, Description.Fields.BAR_SUPN, Description.Fields.BAR_GUID
                        , Description.Fields.BAR_STAGE, Description.Fields.BAR_LOC
                        , Description.Fields.BAR_FRONT_WASTE, Description.Fields.BAR_TOTAL_WASTE, Description.Fields.BAR_LENGTH_USED
                        , Description.Fields.BAR_CTL, Description.Fields.BAR_FORC_PRM, Description.Fields.BAR_XID
                        , Description.Fields.BAR_CHK, Description.Fields.BAR_IMP_STATE, Description.Fields.BAR_AMP
                        , Description.Fields.BAR_TYP_ID, Description.Fields.BAR_U_MGT, Description.Fields.BAR_EXP, Description.Fields.BAR_TRIMCUT_MODE
                        , Description.Fields.BAR_EXPORT, Description.Fields.WS_ID_MAIN, Description.Fields.WS_ID_SEC
                        , Description.Fields.BAR_LEAD_NB);
            CreateStandardColumn(Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM);
            CreateKey(Description.Fields.BAR_ID);
            sChampId = Description.Fields.BAR_ID;
        }
        /// <summary>
        /// Saving is delegated to NestBar_Factory, which receives the whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            NestBar_Factory.Save(this);
        }

        #region Revision

        /// <summary>
        /// Revision archive shared by every OnBeforeSave call on this instance; it is created on
        /// first need and added to the Database, when one is attached, only at that moment.
        /// </summary>
        NestBar_Rev.NestBar_Rev_Table nestBarRevTable;

        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();

            // Nothing is archived unless revision management is switched on.
            if (Param.MefGestionRevision)
            {
                // rev and currId cache the target revision of the last nesting looked up, so
                // consecutive bars of one nesting cost a single Nesting_Factory query, while bars
                // alternating between nestings query again each time; both values carry over into
                // the deleted-rows loop.
                int rev = -1, currId = -1;
                for (int i = 0; i < Count; i++)
                {
                    // Only rows in Modified state that IsRowReallyUpdate also reports as changed
                    // are considered.
                    if (this[i].State==System.Data.DataRowState.Modified && IsRowReallyUpdate(this[i].DataRow))
                    {
                        if (NoRevision > 0)
                            rev = NoRevision;
                        else if (this[i].NES_ID.ToInt32(0) != currId)
                        {
                            // The target revision is NES_NB_REV of the first row Nesting_Factory
                            // returns for the bar's NES_ID, read as 0 when it has no value.
                            rev = Nesting.Nesting_Factory.GetById(this[i].NES_ID.ToInt32(0)).GetFirst().NES_NB_REV.ToInt32(0);
                            currId = this[i].NES_ID.ToInt32(0);
                        }

                        // A bar at revision 2 saved while its nesting is at 5 produces an archive
                        // row covering revisions 2 to 4, and the bar becomes revision 5; a bar
                        // already at 5 or above is left alone.
                        if (this[i].BAR_REV.ToInt32(0) < rev)
                        {
                            if (nestBarRevTable == null)
                            {
                                nestBarRevTable = NestBar_Rev.NestBar_Rev_Factory.GetNestBarRevEmpty();
                                if (Database != null)
                                    Database.Add(nestBarRevTable);
                            }
                            // The archive row is built from the bar's current DataRow, then
                            // stamped with the revision range it covered.
                            var rtc = new NestBar_Rev.NestBar_Rev_Row(nestBarRevTable.GetTable(), this[i].DataRow);
                            rtc.BAR_REV_DEB = this[i].BAR_REV;
                            rtc.BAR_REV_FIN = rev - 1;
                            nestBarRevTable.NewRow(rtc);
                            this[i].BAR_REV = rev;

                        }
                    }
                }
                //delete
                var drs = SelectDataRows("", "", System.Data.DataViewRowState.Deleted);
                // Deleted rows are archived the same way but read NES_ID and BAR_REV from their
                // Original version, because a deleted DataRow's current values cannot be read;
                // their BAR_REV is not raised.
                for (int i = 0; i < drs.Length; i++)
                {
                    if (NoRevision > 0)
                        rev = NoRevision;
                    else if (drs[i][Description.Fields.NES_ID, System.Data.DataRowVersion.Original].ToInt32(0) != currId)
                    {
                        rev = Nesting.Nesting_Factory.GetById(drs[i][Description.Fields.NES_ID, System.Data.DataRowVersion.Original].ToInt32(0)).GetFirst().NES_NB_REV.ToInt32(0);
                        currId = drs[i][Description.Fields.NES_ID, System.Data.DataRowVersion.Original].ToInt32(0);
                    }
                    if (drs[i][Description.Fields.BAR_REV, System.Data.DataRowVersion.Original].ToInt32(0) < rev)
                    {
                        if (nestBarRevTable == null)
                        {
                            nestBarRevTable = NestBar_Rev.NestBar_Rev_Factory.GetNestBarRevEmpty();
                            if (Database != null)
                                Database.Add(nestBarRevTable);
                        }
                        var rtc = new NestBar_Rev.NestBar_Rev_Row(nestBarRevTable.GetTable(), drs[i]);
                        rtc.BAR_REV_DEB = drs[i][Description.Fields.BAR_REV, System.Data.DataRowVersion.Original];
                        rtc.BAR_REV_FIN = rev - 1;

                        nestBarRevTable.NewRow(rtc);
                    }
                }
            }
        }
        #endregion
        #region SOLVEVAN_Cam3DItem
        public Cam3DTableItemManager Managers { get; }

        public Cam3DItemType Type => Cam3DItemType.Nestbar;

        /// <summary>
        /// Returns null when there is no underlying table, otherwise each row's Row cast to
        /// SOLVEVAN_Cam3DRowItem; the cast throws if a row's Row does not implement that interface.
        /// </summary>
        public List<SOLVEVAN_Cam3DRowItem> GetItemRows()
        {
            var retour = new List<SOLVEVAN_Cam3DRowItem>();
            if (GetTable() != null)
            {
                foreach (NestBar_Base_Row row in this)
                {
                    retour.Add((SOLVEVAN_Cam3DRowItem)row.Row);
                }
                return retour;
            }
            return null;
        }
        #endregion
        #region Descriptor
        /// <summary>
        /// Holds the table name NESTBAR, the alias BAR and the column names used by SetDescription
        /// and the revision logic, each constant holding its own name.
        /// </summary>
        public static class Description
        {
            public const string Name = "NESTBAR";
            public const string Alias = "BAR";
            public static class Fields
            {
                public const string BAR_ID = "BAR_ID";
                public const string NES_ID = "NES_ID";
                public const string BAR_IDT = "BAR_IDT";
                public const string NST_ID = "NST_ID";
                public const string WS_ID = "WS_ID";
                public const string BAR_RMQ = "BAR_RMQ";
                public const string BAR_THK = "BAR_THK";
                public const string BAR_CHU = "BAR_CHU";
                public const string BAR_RIB_MAX = "BAR_RIB_MAX";
                public const string BAR_SC = "BAR_SC";
                public const string BAR_SL = "BAR_SL";
                public const string BAR_SRS = "BAR_SRS";
                public const string BAR_SP = "BAR_SP";
                public const string BAR_ASL = "BAR_ASL";
                public const string BAR_TEC = "BAR_TEC";
                public const string BAR_R90 = "BAR_R90";
                public const string BAR_QTY = "BAR_QTY";
                public const string BDL_ID = "BDL_ID";
                public const string LOT_ORD = "LOT_ORD";
                public const string BAR_CHK_ANG = "BAR_CHK_ANG";
                public const string BAR_ANG_MIN = "BAR_ANG_MIN";
                public const string BAR_ANG_MAX = "BAR_ANG_MAX";
                public const string BAR_NOTCH = "BAR_NOTCH";
                public const string BAR_SLN = "BAR_SLN";
                public const string BAR_SLN_AUTO = "BAR_SLN_AUTO";
                public const string BAR_CAM = "BAR_CAM";
                public const string BAR_ISO = "BAR_ISO";
                public const string BAR_IMA = "BAR_IMA";
                public const string BAR_IMA_FMT = "BAR_IMA_FMT";
                public const string BAR_REV = "BAR_REV";
                public const string BAR_NEED_RECALC = "BAR_NEED_RECALC";
                public const string BAR_NO_VALID = "BAR_NO_VALID";
                public const string BAR_ALLOW_BOTH_CUT = "BAR_ALLOW_BOTH_CUT";
                public const string BAR_STATE = "BAR_STATE";
                public const string BAR_PRC = "BAR_PRC";
                public const string BAR_RUB = "BAR_RUB";
                public const string BAR_SBUT = "BAR_SBUT";
                public const string BAR_LUR = "BAR_LUR";
                public const string BAR_DMINSTZ = "BAR_DMINSTZ";
                public const string BAR_SUPN = "BAR_SUPN";
                public const string BAR_GUID = "BAR_GUID";
                public const string BAR_STAGE = "BAR_STAGE";
                public const string BAR_LOC = "BAR_LOC";
                public const string BAR_FRONT_WASTE = "BAR_FRONT_WASTE";
                public const string BAR_TOTAL_WASTE = "BAR_TOTAL_WASTE";
                public const string BAR_LENGTH_USED = "BAR_LENGTH_USED";
                public const string BAR_CTL = "BAR_CTL";
                public const string BAR_FORC_PRM = "BAR_FORC_PRM";
                public const string BAR_XID = "BAR_XID";
                public const string BAR_CHK = "BAR_CHK";
                public const string BAR_IMP_STATE = "BAR_IMP_STATE";
                public const string BAR_AMP = "BAR_AMP";
                public const string BAR_TYP_ID = "BAR_TYP_ID";
                public const string BAR_U_MGT = "BAR_U_MGT";
                public const string BAR_EXP = "BAR_EXP";                
                public const string BAR_TRIMCUT_MODE = "BAR_TRIMCUT_MODE";
                public const string BAR_EXPORT = "BAR_EXPORT";
                public const string WS_ID_MAIN = "WS_ID_MAIN";
                public const string WS_ID_SEC = "WS_ID_SEC";
                public const string BAR_LEAD_NB = "BAR_LEAD_NB";

                /// <summary>
                /// Audit columns, created through CreateStandardColumn rather than CreateColumn.
                /// </summary>
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }
        #endregion Descriptor
    }
}
