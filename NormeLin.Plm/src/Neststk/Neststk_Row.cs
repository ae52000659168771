/*
 * Wraps one nesting stock row in typed accessors. Many columns are optional: when the row lacks a
 * column, reads return DBNull, null or 0 and writes are silently dropped. Store name, location
 * name and profile are resolved through lookup tables held by the owning Neststk_Table when the
 * row does not carry them. The IDataErrorInfo members, together with IsMandatoryField, enforce a
 * profile and a positive length, and all of them report one shared translated message. Explode
 * splits a multi-quantity row into quantity-one rows in the same table, Copy pulls fields from
 * another row, and ToCam3D projects the row into a NestingStock for the CAM layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Services.Cad;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Ws_Storage;

namespace NormeLin.Plm.Neststk {
    [DebuggerDisplay("NST_ID={NST_ID}, PRF_ID={PRF_ID}, NST_QTY={NST_QTY}, NST_USED_QTY={NST_USED_QTY}, NST_LEN={NST_LEN}, NST_WDT={NST_WDT}, NST_STD_GAP={NST_STD_GAP}, EdgeGap=(L={NST_GAP_LEFT}, R={NST_GAP_RIGHT}, T={NST_GAP_TOP}, B={NST_GAP_BOTTOM}), WS_ID={WS_ID}, PRF_A={PRF_A}, MAT_COD_NAM={MAT_COD_NAM}, RowInternalState={RowInternalState}")]
    public partial class Neststk_Row : Neststk_Base_Row, IMandatoryPropertyObject, IDataErrorInfo, SOLVEVAN_Cam3DItem {
        /// <summary>
        /// Runs once per type, so every row reports the same profile-required message, already
        /// passed through Traduction.TradWord.
        /// </summary>
        static Neststk_Row() {
            msgNeststkErrPrf="Profil obligatoire";
            msgNeststkErrPrf=ValvoNia.Base.Traduction.TradWord(msgNeststkErrPrf);
        }

        /// <summary>
        /// Set only by the static constructor and returned by both IDataErrorInfo members.
        /// </summary>
        private static string msgNeststkErrPrf;

        /// <summary>
        /// Lazy cache for ProfileRow. It is assigned only in that getter, which skips the lookup
        /// once the field holds a row.
        /// </summary>
        private Profile_Row profileRow;
        /// <summary>
        /// Kept in memory beside the DataRow rather than in a column, so it is not part of the
        /// row's data. It starts as DBNull and is exposed through NumBonOri.
        /// </summary>
        private object NestBonOri = DBNull.Value;
        /// <summary>
        /// Backing fields for NST_SUR and NST_ERR. They live outside the DataRow and start as null.
        /// </summary>
        private object neststkSurface;
        private object neststkError;

        public Neststk_Row(DataRow dtRow) : base(dtRow) { }

        public Neststk_Row(DataTable dt) : base(dt) { }

        public new object NST_REV {
            get { return this["NST_REV"]; }
            set { this["NST_REV"] = value; }
        }

        /// <summary>
        /// The property name differs from its column: LNK_ID reads and writes NST_PARENT_NST_ID.
        /// </summary>
        public new object LNK_ID {
            get { return this["NST_PARENT_NST_ID"]; }
            set { this["NST_PARENT_NST_ID"] = value; }
        }

        /// <summary>
        /// Reads column NESID1 directly from the DataRow at the current DataRowVersion. The setter
        /// writes the default version of the same column.
        /// </summary>
        public new object NST_CLEIMP {
            get { return this.DataRow["NESID1", DataRowVersion]; }
            set { this.DataRow["NESID1"] = value; }
        }

        public new object BDN_ID {
            get { return this["BDN_ID"]; }
            set { this["BDN_ID"] = value; }
        }

        public new object BDS_ID {
            get { return this["BDS_ID"]; }
            set { this["BDS_ID"] = value; }
        }

        public new object NST_DATE_LIV {
            get { return this["NST_DATE_LIV"]; }
            set { this["NST_DATE_LIV"] = value; }
        }

        public new object NST_NEXT_DATE_LIV {
            get { return this["NST_NEXT_DATE_LIV"]; }
            set { this["NST_NEXT_DATE_LIV"] = value; }
        }

        public new object NST_ROT {
            get { return this[Neststk_Cols.NST_ROT]; }
            set { this[Neststk_Cols.NST_ROT] = value; }
        }

        public new object NST_FORMAT {
            get { return this[Neststk_Cols.NST_FORMAT]; }
            set { this[Neststk_Cols.NST_FORMAT] = value; }
        }

        /// <summary>
        /// Qté utilisé du stock par les besoins des N basqués sur lui
        /// </summary>
        public new object NST_USED_QTY {
            get { return this[Neststk_Cols.NST_USED_QTY]; }
            set { this[Neststk_Cols.NST_USED_QTY] = value; }
        }

        /// <summary>
        /// The getter takes the category from the resolved profile row, not from this row's column.
        /// The setter writes the row's own PRF_CAT column only when it exists. So after a set, the
        /// getter still returns the profile's value, or DBNull when no profile resolves.
        /// </summary>
        public new object PRF_CAT {
            get {
                if (ProfileRow != null)
                    return ProfileRow.PRF_CAT;
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty(Storage_Cols.PRF_CAT))
                    this[Storage_Cols.PRF_CAT] = value;
            }
        }
        /// <summary>
        /// Unlike most optional columns here, a missing NST_CHK reads as integer 0 rather than
        /// DBNull.
        /// </summary>
        public new object NST_CHK {
            get {
                if (this.ContainProperty("NST_CHK"))
                    return this["NST_CHK"];
                return 0;
            }
            set {
                if (this.ContainProperty("NST_CHK"))
                    this["NST_CHK"] = value;
            }
        }
        /// <summary>
        /// Resolution order: the row's own STR_NAM value, then a lookup of STR_ID in the table's
        /// StorageTable. Example: STR_NAM is DBNull and STR_ID is 5, so the getter returns
        /// StorageTable.FindPrimaryKey(5).STR_NAM. If there is no StorageTable or no matching row,
        /// it returns DBNull. If the row has no STR_NAM column at all, no lookup is attempted.
        /// </summary>
        public new object STR_NAM {
            get {
                if (!ContainProperty("STR_NAM"))
                    return DBNull.Value;

                if (this["STR_NAM"] != DBNull.Value)
                    return this["STR_NAM"];
                else if (this["STR_ID"] != DBNull.Value) {
                    if (((Neststk_Table)this.Table).StorageTable != null) {
                        Storage_Row storageRow = ((Neststk_Table)this.Table).StorageTable.FindPrimaryKey(this["STR_ID"]);
                        if (storageRow != null)
                            return storageRow.STR_NAM;
                        else
                            return DBNull.Value;
                    }
                    else
                        return DBNull.Value;
                }
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("STR_NAM"))
                    this["STR_NAM"] = value;
            }
        }
        /// <summary>
        /// Same resolution as STR_NAM. It tries the LOC_NAM column first, then LOC_ID in the
        /// table's LocationTable, and falls back to DBNull. The lookup also needs the LOC_NAM
        /// column to exist.
        /// </summary>
        public new object LOC_NAM {
            get {
                if (!ContainProperty("LOC_NAM"))
                    return DBNull.Value;

                if (this["LOC_NAM"] != DBNull.Value)
                    return this["LOC_NAM"];
                else if (this["LOC_ID"] != DBNull.Value) {
                    if (((Neststk_Table)this.Table).LocationTable != null) {
                        Location_Row locRow = ((Neststk_Table)this.Table).LocationTable.FindPrimaryKey(this["LOC_ID"]);
                        if (locRow != null)
                            return locRow.LOC_NAM;
                        else
                            return DBNull.Value;
                    }
                    else
                        return DBNull.Value;
                }
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("LOC_NAM"))
                    this["LOC_NAM"] = value;
            }
        }

        /// <summary>
        /// Read-only here; a missing WS_ID column reads as DBNull.
        /// </summary>
        public new object WS_ID {
            get {
                if (ContainProperty("WS_ID"))
                    return this["WS_ID"];
                return DBNull.Value;
            }
        }

        public new object PRF_A {
            get {
                if (this.ContainProperty("PRF_A"))
                    return this["PRF_A"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("PRF_A"))
                    this["PRF_A"] = value;
            }
        }

        public new object PRF_H {
            get {
                if (this.ContainProperty("PRF_H"))
                    return this["PRF_H"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("PRF_H"))
                    this["PRF_H"] = value;
            }
        }

        public new object MAT_COD_NAM {
            get {
                if (this.ContainProperty("MAT_COD_NAM"))
                    return this["MAT_COD_NAM"];
                return DBNull.Value;
            }
        }

        public new object MAT_NAM {
            get {
                if (this.ContainProperty("MAT_NAM"))
                    return this["MAT_NAM"];
                return DBNull.Value;
            }
        }

        public new object MAT_DENS {
            get {
                if (this.ContainProperty("MAT_DENS"))
                    return this["MAT_DENS"];
                return DBNull.Value;
            }
        }

        public new object PRF_NAM {
            get {
                if (this.ContainProperty("PRF_NAM"))
                    return this["PRF_NAM"];
                return DBNull.Value;
            }
        }

        public new object PRF_PDS {
            get {
                if (this.ContainProperty("PRF_PDS"))
                    return this["PRF_PDS"];
                return DBNull.Value;
            }
        }

        public new object CNT_NAM {
            get {
                if (this.ContainProperty("CNT_NAM"))
                    return this["CNT_NAM"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("CNT_NAM"))
                    this["CNT_NAM"] = value;
            }
        }
        public new object COM_NAM {
            get {
                if (this.ContainProperty("COM_NAM"))
                    return this["COM_NAM"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("COM_NAM"))
                    this["COM_NAM"] = value;
            }
        }

        public new object DWG_NAM {
            get {
                if (this.ContainProperty("DWG_NAM"))
                    return this["DWG_NAM"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("DWG_NAM"))
                    this["DWG_NAM"] = value;
            }
        }


        /// <summary>
        /// Child rows come through the DataSet relation named "nestDorrevik_NestBar" and are
        /// wrapped as NestBar_Row objects.
        /// </summary>
        public NestBar_Row[] ChildNestBarRow => this.DataRow.GetChildRows("nestDorrevik_NestBar").ToSpRow<NestBar_Row>();
        /// <summary>
        /// This accessor and the ones down to RAB_ORD and PLO_PDS return null, not DBNull, when the
        /// column is missing. Callers comparing with DBNull.Value must also handle null.
        /// </summary>
        public new object TRT_NOM {
            get {
                if (this.ContainProperty("TRT_NOM"))
                    return this["TRT_NOM"];
                return null;
            }
        }
        public new object PNT_NOM {
            get {
                if (this.ContainProperty("PNT_NOM"))
                    return this["PNT_NOM"];
                return null;
            }
        }
        public new object FREE_QTY {
            get {
                if (this.ContainProperty("FREE_QTY"))
                    return this["FREE_QTY"];
                return null;
            }
        }

        public new object RAB_ID {
            get {
                if (this.ContainProperty("RAB_ID"))
                    return this["RAB_ID"];
                return null;
            }
        }
        public new object RAB_ORD {
            get {
                if (this.ContainProperty("RAB_ORD"))
                    return this["RAB_ORD"];
                return null;
            }
        }
        public new object PLO_PDS {
            get {
                if (this.ContainProperty("PLO_PDS"))
                    return this["PLO_PDS"];
                return null;
            }
            set {
                if (this.ContainProperty("PLO_PDS"))
                    this["PLO_PDS"] = value;
            }
        }

        /// <summary>
        /// Reads and writes the in-memory NestBonOri field, not a DataRow column.
        /// </summary>
        public object NumBonOri {
            get => NestBonOri;
            set => NestBonOri = value;
        }

        public new object OTHER_CNT_ID {
            get {
                if (this.ContainProperty("OTHER_CNT_ID"))
                    return this["OTHER_CNT_ID"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_CNT_ID"))
                    this["OTHER_CNT_ID"] = value;
            }
        }

        public new object OTHER_COM_ID {
            get {
                if (this.ContainProperty("OTHER_COM_ID"))
                    return this["OTHER_COM_ID"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_COM_ID"))
                    this["OTHER_COM_ID"] = value;
            }
        }

        public new object OTHER_NES_ID {
            get {
                if (this.ContainProperty("OTHER_NES_ID"))
                    return this["OTHER_NES_ID"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_NES_ID"))
                    this["OTHER_NES_ID"] = value;
            }
        }

        public new object OTHER_NES_BON {
            get {
                if (this.ContainProperty("OTHER_NES_BON"))
                    return this["OTHER_NES_BON"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_NES_BON"))
                    this["OTHER_NES_BON"] = value;
            }
        }
        public new object OTHER_NES_STA {
            get {
                if (this.ContainProperty("OTHER_NES_STA"))
                    return this["OTHER_NES_STA"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_NES_STA"))
                    this["OTHER_NES_STA"] = value;
            }
        }

        public new object OTHER_NES_MEF_DAT_PROD {
            get {
                if (this.ContainProperty("OTHER_NES_MEF_DAT_PROD"))
                    return this["OTHER_NES_MEF_DAT_PROD"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_NES_MEF_DAT_PROD"))
                    this["OTHER_NES_MEF_DAT_PROD"] = value;
            }
        }
        public new object OTHER_CPY_ID {
            get {
                if (this.ContainProperty("OTHER_CPY_ID"))
                    return this["OTHER_CPY_ID"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_CPY_ID"))
                    this["OTHER_CPY_ID"] = value;
            }
        }

        public new object OTHER_CPY_NAM {
            get {
                if (this.ContainProperty("OTHER_CPY_NAM"))
                    return this["OTHER_CPY_NAM"];
                return DBNull.Value;
            }
            set {
                if (this.ContainProperty("OTHER_CPY_NAM"))
                    this["OTHER_CPY_NAM"] = value;
            }
        }

        /// <summary>
        /// Resolves the profile by looking up PRF_ID in the owning table's ProfileTable and caches
        /// the first match. It returns null when PRF_ID is DBNull or null, when the row has no
        /// table, when the table has no ProfileTable, or when nothing matches. PRF_CAT, IsI and IsT
        /// depend on this lookup.
        /// </summary>
        public Profile_Row ProfileRow {
            get {
                if (profileRow == null && this["PRF_ID"] != DBNull.Value) {
                    if (this["PRF_ID"] != null) {
                        if (this.Table != null) {
                            if ((Neststk_Table)this.Table != null && ((Neststk_Table)this.Table).ProfileTable != null)
                                profileRow = ((Neststk_Table)this.Table).ProfileTable.FindPrimaryKey(this["PRF_ID"]);
                        }
                    }
                }
                return profileRow;
            }
        }

        /// <summary>
        /// In-memory values only; setting them does not touch the DataRow.
        /// </summary>
        public object NST_SUR {
            get => neststkSurface;
            set => neststkSurface = value;
        }

        public object NST_ERR {
            get => neststkError;
            set => neststkError = value;
        }

        /// <summary>
        /// Builds a key that distinguishes rotations of the same stock. Example: with GUID g and
        /// NST_ROT converting to 0, the result is "g"; with NST_ROT 90, it is "g.90".
        /// </summary>
        public string NST_GUID_ROT => NST_ROT.ToInt32(0) == 0 ? NST_GUID.ToString() : string.Format("{0}.{1}", NST_GUID.ToString(), NST_ROT);

        /// <summary>
        /// Exposes the optional NumBars column, or DBNull when the row has no such column.
        /// </summary>
        public object BarsQuantity {
            get {
                if(!ContainProperty("NumBars"))
                    return DBNull.Value;

                return this["NumBars"];    
            }
        }

        /// <summary>
        /// Fills a fresh row with defaults: zero quantities and dimensions, type 2, NES_ID -1, the
        /// unit from Param.Unite and a standard gap of 1. NST_USED_QTY is guarded because that
        /// column is optional.
        /// </summary>
        public override void SetDefaultValue() {
            NST_QTY = 0;
            NST_REV = 0;
            NST_CTL = 0;
            NST_IMP = 0;
            NST_LEN = 0d;
            NST_WDT = 0d;
            NST_LCK = 0;
            NST_TYP = 2;
            NST_ROT = 0;

            NES_ID = -1;

            NST_UNI = (int)Param.Unite;
            NST_LCK = 0;
            if (this.ContainProperty("NST_USED_QTY"))
                NST_USED_QTY = 0;
            NST_STD_GAP = 1;
        }

        #region IMandatoryPropertyObject Membres

        /// <summary>
        /// Lists the same two columns that the IDataErrorInfo members validate: PRF_ID and NST_LEN.
        /// </summary>
        public bool IsMandatoryField(string columnName) {

            switch (columnName) {
                case "PRF_ID":
                case "NST_LEN":
                    return true;
            }

            return false;
        }

        #endregion

        #region Fonctions

        /// <summary>
        /// True when the profile category starts with 'B' or 'C'. Because PRF_CAT comes from
        /// ProfileRow, this is false whenever no profile resolves.
        /// </summary>
        public bool IsI() {
            return PRF_CAT != DBNull.Value && (PRF_CAT.ToString()[0] == 'B' || PRF_CAT.ToString()[0] == 'C');
        }

        /// <summary>
        /// Same test as IsI, but for categories starting with 'U' or 'Z'.
        /// </summary>
        public bool IsT() {
            return PRF_CAT != DBNull.Value && (PRF_CAT.ToString()[0] == 'U' || PRF_CAT.ToString()[0] == 'Z');
        }

        public string GetNstTypIconStringNumber(StockViewRowType stockType) {
            return Neststk_Factory.GetNstTypIconStringNumber(stockType, this["NST_TYP"]);
        }

        /// <summary>
        /// Finds the WSQ_ID of the first Ws_Storage row matching this row's store, preferring an
        /// exact store-and-location match. Example: STR_ID 3 and LOC_ID 7 first give the filter
        /// "STR_ID=3 AND LOC_ID=7". If that matches nothing, the method retries with "STR_ID=3"
        /// alone. It returns -1 when STR_ID is DBNull or neither filter matches.
        /// </summary>
        public int GetWsStorage(Ws_Storage_Table wsStorageTable) {
            string filter;
            int result = -1;
            System.Data.DataRow[] rowsWsStorage = null;

            if (STR_ID != DBNull.Value)
            {
                filter = "STR_ID=" + STR_ID.ToString();
                if (LOC_ID != DBNull.Value)
                    filter = filter + " AND LOC_ID=" + LOC_ID.ToString();
                rowsWsStorage = wsStorageTable.SelectDataRows(filter);

                // The fallback to store-only matching keeps a result when the location has no
                // entry of its own.
                if ((rowsWsStorage == null) || (rowsWsStorage.Length == 0)) {
                    rowsWsStorage = wsStorageTable.SelectDataRows(string.Format("STR_ID={0}",STR_ID));
                }

                if (rowsWsStorage != null) {
                    if (rowsWsStorage.Length > 0) {
                        result = rowsWsStorage[0]["WSQ_ID"].ToInt32(0);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splits a row of quantity N into N rows of quantity 1, all in the same table. Example:
        /// NST_QTY 4 leaves this row at 1 and appends three new rows, each with quantity 1. The
        /// returned list holds only the new rows. Because the quantity must exceed 1, the loop
        /// always runs and the list is never null. It throws when the row has no table or the
        /// quantity is 1 or less.
        /// </summary>
        public List<Neststk_Row> Explode() {
            if(this.Table == null)
                throw new ArgumentNullException("this.Table");
            int quantity = NST_QTY.ToInt32(0);
            if( quantity <= 1 )
                throw new InvalidOperationException("Old quantity should be greater than 1");

            List<Neststk_Row> nsts = null;
            // Must come before the loop, because each clone copies NST_QTY from this row and so
            // receives 1.
            NST_QTY = 1;
            for(int i = 0;  i < quantity - 1; i++) {
                // Each clone is built against the table's DataTable and gets only the columns
                // assigned below. For example, NST_GUID, NST_ROT and NST_USED_QTY are not copied.
                Neststk_Row newNst = new Neststk_Row(this.Table.GetTable());
                
                newNst.OTHER_NES_BON = this.OTHER_NES_BON;
                newNst.NST_CTL = this.NST_CTL;
                newNst.NST_STD_GAP = this.NST_STD_GAP;
                newNst.NST_IMP = this.NST_IMP;
                newNst.NST_TYP = this.NST_TYP;
                newNst.NST_TOL = this.NST_TOL;
                newNst.NST_WDT = this.NST_WDT;
                newNst.NST_GAP_TOP = this.NST_GAP_TOP;
                newNst.NST_GAP_BOTTOM = this.NST_GAP_BOTTOM;
                newNst.NST_CTL = this.NST_CTL;
                newNst.COM_ID = this.COM_ID;
                newNst.NST_UNI = this.NST_UNI;
                newNst.NST_LOC = this.NST_LOC;
                newNst.NST_STR = this.NST_STR;
                newNst.BDN_ID = this.BDN_ID;
                newNst.BDS_ID = this.BDS_ID;
                newNst.MAT_ID = this.MAT_ID;
                newNst.TRT_ID = this.TRT_ID;
                newNst.NST_LCK = this.NST_LCK;
                newNst.NST_CST = this.NST_CST;
                newNst.LOC_ID = this.LOC_ID;
                newNst.NST_QTY = this.NST_QTY;
                newNst.PRF_ID = this.PRF_ID;
                newNst.STR_ID = this.STR_ID;
                newNst.NST_GAP_LEFT = this.NST_GAP_LEFT;
                newNst.NST_GAP_RIGHT = this.NST_GAP_RIGHT;
                newNst.OTHER_COM_ID = this.OTHER_COM_ID;
                newNst.NST_CMT3 = this.NST_CMT3;
                newNst.NES_ID = this.NES_ID;
                newNst.NST_CMT2 = this.NST_CMT2;
                newNst.CNT_ID = this.CNT_ID;
                newNst.NST_CMT1 = this.NST_CMT1;
                newNst.OTHER_NES_ID = this.OTHER_NES_ID;
                newNst.NST_LEN = this.NST_LEN;
                newNst.OTHER_NES_STA = this.OTHER_NES_STA;
                newNst.OTHER_CNT_ID = this.OTHER_CNT_ID;
                newNst.OTHER_NES_MEF_DAT_PROD = this.OTHER_NES_MEF_DAT_PROD;

                // Adds the clone to the table so it is tracked with the original row.
                this.Table.NewRow(newNst);
                if(nsts == null)
                    nsts = new List<Neststk_Row>();
                nsts.Add(newNst);
            }
            return nsts;
        }

        /// <summary>
        /// Copies the listed fields from another row through the property setters. Optional-column
        /// setters such as PRF_CAT, STR_NAM, LOC_NAM, PRF_A and the OTHER_* fields silently skip
        /// when this row lacks the column. PRF_CAT is read from the source's profile, and STR_NAM
        /// and LOC_NAM may come from the source's lookups rather than its columns.
        /// </summary>
        public void Copy(Neststk_Row nestDorrevikRow) {
            this.NES_ID = nestDorrevikRow.NES_ID;
            this.PRF_CAT = nestDorrevikRow.PRF_CAT;
            this.STR_NAM = nestDorrevikRow.STR_NAM;
            this.NST_TOL = nestDorrevikRow.NST_TOL;
            this.STR_ID = nestDorrevikRow.STR_ID;
            this.NST_QTY = nestDorrevikRow.NST_QTY;
            this.OTHER_CNT_ID = nestDorrevikRow.OTHER_CNT_ID;
            this.OTHER_COM_ID = nestDorrevikRow.OTHER_COM_ID;
            this.PRF_ID = nestDorrevikRow.PRF_ID;
            this.NST_STD_GAP = nestDorrevikRow.NST_STD_GAP;
            this.NST_LOC = nestDorrevikRow.NST_LOC;
            this.MAT_ID = nestDorrevikRow.MAT_ID;
            this.NST_CMT3 = nestDorrevikRow.NST_CMT3;
            this.NST_CTL = nestDorrevikRow.NST_CTL;
            this.NST_IMP = nestDorrevikRow.NST_IMP;
            this.NST_STR = nestDorrevikRow.NST_STR;
            this.NST_LCK = nestDorrevikRow.NST_LCK;
            this.NST_CST = nestDorrevikRow.NST_CST;
            this.LOC_ID = nestDorrevikRow.LOC_ID;
            this.NST_CMT1 = nestDorrevikRow.NST_CMT1;
            this.NST_CMT2 = nestDorrevikRow.NST_CMT2;
            this.NST_UNI = nestDorrevikRow.NST_UNI;
            this.BDN_ID = nestDorrevikRow.BDN_ID;
            this.NST_TYP = nestDorrevikRow.NST_TYP;
            this.LNK_ID = nestDorrevikRow.LNK_ID;
            this.CNT_ID = nestDorrevikRow.CNT_ID;
            this.NST_LEN = nestDorrevikRow.NST_LEN;
            this.PRF_A = nestDorrevikRow.PRF_A;
            this.OTHER_NES_STA = nestDorrevikRow.OTHER_NES_STA;
            this.LOC_NAM = nestDorrevikRow.LOC_NAM;
            this.NST_GAP_TOP = nestDorrevikRow.NST_GAP_TOP;
            this.OTHER_NES_MEF_DAT_PROD = nestDorrevikRow.OTHER_NES_MEF_DAT_PROD;
            this.TRT_ID = nestDorrevikRow.TRT_ID;
            this.COM_ID = nestDorrevikRow.COM_ID;
            this.NST_GAP_LEFT = nestDorrevikRow.NST_GAP_LEFT;
            this.NST_GAP_RIGHT = nestDorrevikRow.NST_GAP_RIGHT;
            this.BDS_ID = nestDorrevikRow.BDS_ID;
            this.NST_GAP_BOTTOM = nestDorrevikRow.NST_GAP_BOTTOM;
            this.OTHER_NES_ID = nestDorrevikRow.OTHER_NES_ID;
            this.OTHER_NES_BON = nestDorrevikRow.OTHER_NES_BON;
            this.NST_WDT = nestDorrevikRow.NST_WDT;
        }
        #endregion

        /// <summary>
        /// Example: NST_LEN 6000, NST_WDT 0 and NST_QTY 2 give "&lt;type&gt; L:6000 W: Q:2". A
        /// width of 125 would print "W:125.0". Store, location, profile name and material name are
        /// appended, space-separated, only when they are non-blank.
        /// </summary>
        public override string ToString() {
            string nestStockString = string.Format("{0} L:{1} W:{2} Q:{3}", NST_TYP.ToEnumType(default(StockType)), NST_LEN.ToDouble(0), NST_WDT.ToDouble(0) > 0 ? string.Format("{0:0.0}", NST_WDT.ToDouble(0)) : string.Empty, NST_QTY.ToInt32(0));
            var components = new List<string> { nestStockString };
            if (!string.IsNullOrWhiteSpace(NST_STR.ToStringValue()))
                components.Add(NST_STR.ToStringValue());

            if (!string.IsNullOrWhiteSpace(NST_LOC.ToStringValue()))
                components.Add(NST_LOC.ToStringValue());

            if (!string.IsNullOrWhiteSpace(PRF_NAM.ToStringValue()))
                components.Add(PRF_NAM.ToStringValue());

            if ((!string.IsNullOrWhiteSpace(MAT_NAM.ToStringValue())))
                components.Add(MAT_NAM.ToStringValue());

            // The list always holds the base string, so the join always runs.
            if (components.Count > 0)
                nestStockString = string.Join(" ", components);
            return (nestStockString.Trim());
            
        }

        #region IDataErrorInfo Members

        string IDataErrorInfo.Error {
            get {
                if (PRF_ID == DBNull.Value || NST_LEN == DBNull.Value || Convert.ToDouble(NST_LEN) <= 0)
                    return msgNeststkErrPrf;
                else
                    return null;
            }
        }

        /// <summary>
        /// Per-column version of the same rules. Only PRF_ID and NST_LEN can return the message,
        /// and every other column returns null.
        /// </summary>
        string IDataErrorInfo.this[string columnName] {
            get {
                if (columnName == "PRF_ID" || columnName == "NST_LEN") {
                    if ((columnName == "PRF_ID" && PRF_ID == DBNull.Value) || (columnName == "NST_LEN" && (NST_LEN == DBNull.Value || Convert.ToDouble(NST_LEN) <= 0)))
                        return msgNeststkErrPrf;

                }
                return null;
            }
        }

        #endregion

        #region SOLVEVAN_Cam3DItem
        /// <summary>
        /// All ids are sent as -1, and args is not read. NST_UNI must hold a string that Enum.Parse
        /// can map to a Unite name or number, otherwise the call throws. Null or DBNull comments,
        /// GUID, filename and NST_CST become empty strings.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args) {
            
            NestingStock nestingStock = new NestingStock() {
                NestingId =-1,
                ProfileItemId = -1,
                Quantity = this.NST_QTY.ToInt32(0),
                Unit = (Unite)Enum.Parse(typeof(Unite), this.NST_UNI.ToString()),
                MaterialId = -1,
                TreatmentId = -1,
                Comment1 = !CompareFunctions.NullOrDbNull(NST_CMT1) ? this.NST_CMT1.ToString() : String.Empty,
                Comment2 = !CompareFunctions.NullOrDbNull(NST_CMT2) ? this.NST_CMT2.ToString() : String.Empty,
                Guid = !CompareFunctions.NullOrDbNull(NST_GUID)? this.NST_GUID.ToString() : string.Empty,
                Filename = !CompareFunctions.NullOrDbNull(NST_FILENAME) ? NST_FILENAME.ToString() : string.Empty,
                TrackingID = !CompareFunctions.NullOrDbNull(NST_CST) ? NST_CST.ToString() : string.Empty,
            };
            return nestingStock;
        }

        #endregion

        /// <summary>
        /// Raises a change notification for NST_UNI without changing its value, so bound views
        /// re-read and re-format it.
        /// </summary>
        public void UpdateDisplayUnit() 
        {
            this.NotifyPropertyChanged("NST_UNI");
        }
    }
}
