/*
 * Holds a typed table of nesting stock rows and adds revision bookkeeping, check-quantity setup,
 * storage detection, display-unit switching and a row list for the 3D CAM layer. Before a save,
 * when revision management is on, OnBeforeSave compares the revision of each really modified or
 * deleted row with a target revision and writes history rows into a revision table created on
 * first need and registered with the same Database. GoFactorySave then hands the whole table to
 * Neststk_Factory. The target revision comes from NoRevision when it is positive; otherwise it is
 * the owning nesting's revision count, fetched again only when NES_ID changes from one row to the
 * next. The Cam3D manager built in each constructor, together with GetItemRows, exposes the rows
 * to the 3D side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Neststk_Rev;
using NormeLin.Base.Location;
using Jalvavel.Logic.Objects;
using NormeLin;

namespace NormeLin.Plm.Neststk
{
    /// <summary>
    /// The row type is Neststk_Row, and the two interfaces are met by the Managers, Type and
    /// GetItemRows members in the region at the end.
    /// </summary>
    public class Neststk_Table : Table<Neststk_Row>, SOLVEVAN_Cam3DTableItem, SOLVEVAN_Cam3DManagerItem
    {
        // The stock filter the production manager selects rows with (other-version name); nothing shows it, so it is
        // named after itself (chosen).
        public const string IS_FIELD = "IS_FIELD";

        /// <summary>
        /// Holds the database table name and the column names as string constants, so code can
        /// address columns without literals, as OnBeforeSave does when it reads the original values
        /// of deleted rows.
        /// </summary>
        public static class Description
        {
            public const string Name = "NESTSTK";
            public static class Fields
            {
                    public const string NST_ID = "NST_ID";
                    public const string NES_ID = "NES_ID";
                    public const string PRF_ID = "PRF_ID";
                    public const string MAT_ID = "MAT_ID";
                    public const string TRT_ID = "TRT_ID";
                    public const string COM_ID = "COM_ID";
                    public const string DWG_ID = "DWG_ID";
                    public const string NST_LOC = "NST_LOC";
                    public const string NST_STR = "NST_STR";
                    public const string NST_CST = "NST_CST";
                    public const string NST_CMT1 = "NST_CMT1";
                    public const string NST_CMT2 = "NST_CMT2";
                    public const string NST_CMT3 = "NST_CMT3";
                    public const string NST_IMP = "NST_IMP";
                    public const string NST_LEN = "NST_LEN";
                    public const string NST_WDT = "NST_WDT";
                    public const string NST_TYP = "NST_TYP";
                    public const string NST_QTY = "NST_QTY";
                    public const string NST_LCK = "NST_LCK";
                    public const string NST_UNI = "NST_UNI";
                    public const string NST_CTL = "NST_CTL";
                    public const string NST_TOL = "NST_TOL";
                    public const string NST_REV = "NST_REV";
                    public const string LNK_ID = "LNK_ID";
                    public const string NST_CLEIMP = "NST_CLEIMP"; 
                    public const string STR_ID = "STR_ID";
                    public const string LOC_ID = "LOC_ID";
                    public const string NST_STD_GAP = "NST_STD_GAP";
                    public const string NST_GAP_TOP = "NST_GAP_TOP";
                    public const string NST_GAP_BOTTOM = "NST_GAP_BOTTOM";
                    public const string NST_GAP_LEFT = "NST_GAP_LEFT";
                    public const string NST_GAP_RIGHT = "NST_GAP_RIGHT";
                    public const string NST_GUID = "NST_GUID";
                    public const string BDN_ID = "BDN_ID";
                    public const string BDS_ID = "BDS_ID";
                    public const string NST_DATE_LIV = "NST_DATE_LIV";
                    public const string NST_NEXT_DATE_LIV = "NST_NEXT_DATE_LIV";
                    public const string NST_FILENAME = "NST_FILENAME";
                    public const string NST_ORD = "NST_ORD";
                    public const string NST_SUP = "NST_SUP";
                    public const string NST_CER = "NST_CER";
                    public const string NST_REF = "NST_REF";
                    public const string NST_DRE = "NST_DRE";
                    public const string CTY_ID = "CTY_ID";
                    public const string NST_LEX = "NST_LEX";                   
                    public const string NST_ROT = "NST_ROT";
                    public const string PLO_ID = "PLO_ID";
                    public const string NST_PRI = "NST_PRI";
                    public const string NST_FORMAT = "NST_FORMAT";
                    public const string CNT_ID = "CNT_ID";
            }
        }

        /// <summary>
        /// Revision forced onto saved rows; the default -1, like any value of zero or below, means
        /// the revision is read from the nesting instead.
        /// </summary>
        private int noRevision = -1;

        public int NoRevision
        {
            get { return noRevision; }
            set { noRevision = value; }
        }
        private Neststk_Rev_Table neststkRevTable;
        private Cam3DTableItemManager cam3DManager;
        /// <summary>
        /// Loaded on the first read of ProfileTable unless a table is set first; setting null makes
        /// the next read load all profiles again.
        /// </summary>
        private NormeLin.Base.Profile.Profile_Table profileTable;
        public NormeLin.Base.Profile.Profile_Table ProfileTable
        {
            get {
                if (profileTable == null)
                    profileTable = Profile_Factory.GetAll();
                return profileTable;
            }
            set { profileTable = value; }
        }

        /// <summary>
        /// Starts as -1 cast to Unite, so the first ChangeDisplayUnit call with any other value
        /// updates all rows.
        /// </summary>
        Unite displayUnit = (Unite)(-1);
        public Unite DisplayUnit
        {
            get
            {
                return displayUnit;
            }
        }

        private Storage_Table storageTable;

        public Storage_Table StorageTable
        {
            get { return storageTable; }
            set { storageTable = value; }
        }private Location_Table locationTable;
        public Location_Table LocationTable
        {
            get { return locationTable; }
            set { locationTable = value; }
        }



        public Neststk_Table(SP_DataTable dt)
            : base(dt)
        {
            // The manager is given this table and must exist in every constructor, because
            // Managers returns it without a null check.
            cam3DManager = new Cam3DTableItemManager(this);

        }

        public Neststk_Table():base()
        {
            cam3DManager = new Cam3DTableItemManager(this);
        }

        protected override void SetDescription()
        {
            // The table name, key column and column headers all come from text lookups by key; the
            // inline comments give the field each lookup belongs to.
            nomTable = lm.Txt("5000"); //NESTSTK
            CreateKey(lm.Txt("2722"));
            // The id field uses the same text as the key column, so the key column is also the id
            // field.
            sChampId = lm.Txt("2722");
            // Columns are created in the same order as the Fields constants that follow NST_ID,
            // which is already the key column.
            CreateColumn(
            /*NES_ID*/ lm.Txt("2752"), /*PRF_ID*/ lm.Txt("2756"), /*MAT_ID*/ lm.Txt("2755"), /*TRT_ID*/ lm.Txt("2744"), /*COM_ID*/ lm.Txt("2730"), /*DWG_ID*/ lm.Txt("2870"), /*NST_LOC*/ lm.Txt("2873"), /*NST_STR*/ lm.Txt("2948"), /*NST_CST*/ lm.Txt("2920"), /*NST_CMT1*/ lm.Txt("2927"), /*NST_CMT2*/ lm.Txt("2921"), /*NST_CMT3*/ lm.Txt("2925"), /*NST_IMP*/ lm.Txt("2953"), /*NST_LEN*/ lm.Txt("2900"), /*NST_WDT*/ lm.Txt("2798"), /*NST_TYP*/ lm.Txt("2793"), /*NST_QTY*/ lm.Txt("2799"), /*NST_LCK*/ lm.Txt("2797"), /*NST_UNI*/ lm.Txt("2768"), /*NST_CTL*/ lm.Txt("2807"), /*NST_TOL*/ lm.Txt("2792"), /*NST_REV*/ lm.Txt("2765"), /*LNK_ID*/ lm.Txt("2802"), /*NST_CLEIMP*/ lm.Txt("2972"), /*STR_ID*/ lm.Txt("2822"), /*LOC_ID*/ lm.Txt("2818"), /*NST_STD_GAP*/ lm.Txt("3061"), /*NST_GAP_TOP*/ lm.Txt("3101"), /*NST_GAP_BOTTOM*/ lm.Txt("3096"), /*NST_GAP_LEFT*/ lm.Txt("3098"), /*NST_GAP_RIGHT*/ lm.Txt("3107"), /*NST_GUID*/ lm.Txt("3061"), /*BDN_ID*/ lm.Txt("5588"), /*BDS_ID*/ lm.Txt("5595"), /*NST_DATE_LIV*/ lm.Txt("3322"), /*NST_NEXT_DATE_LIV*/ lm.Txt("3299"), /*NST_FILENAME*/ lm.Txt("3293"), /*NST_ORD*/ lm.Txt("3291"), /*NST_SUP*/ lm.Txt("3333"), /*NST_CER*/ lm.Txt("3302"), /*NST_REF*/ lm.Txt("3301"), /*NST_DRE*/ lm.Txt("3315"), /*CTY_ID*/ lm.Txt("3308"), /*NST_LEX*/ lm.Txt("3287"), /*NST_ROT*/ lm.Txt("4558"),
            /*PLO_ID*/ lm.Txt("3289"), /*NST_PRI*/ lm.Txt("4548"), /*NST_FORMAT*/ lm.Txt("4579"), /*CNT_ID*/ lm.Txt("5408"));
            // Standard columns are added after the table-specific ones.
            CreateAllStandardColumn();
        }

        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            // Only delegates to the base class, so new rows get no defaults here.
            base.OnAddingNew(e);
        }
            

        protected override void GoFactorySave()
        {
            // Saving is delegated to the factory, which receives the whole table.
            Neststk_Factory.Save(this);
        }
        /// <summary>
        /// No create revision when add a new neststk without nes_id!
        /// </summary>
        protected override void OnBeforeSave()
        {
            // The base step runs first, and nothing further happens unless MefGestionRevision is
            // set.
            base.OnBeforeSave();

            if (ValvoNia.Base.Param.MefGestionRevision)
            {
                // nes holds the target revision and nesId holds the NES_ID it was fetched for.
                // Both carry over from row to row and from the modified loop into the deleted
                // loop, so a nesting is queried again only when a row's NES_ID differs from the
                // previous one.
                int nes = -1;
                int nesId = -1;

                for (int i = 0; i < Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        // Rows marked Modified that IsRowReallyUpdate rejects are skipped, so they
                        // get neither a history row nor a new revision.
                        if (IsRowReallyUpdate(this[i].DataRow))
                        {

                            if (noRevision > 0)
                                nes = noRevision;
                            else if (this[i].NES_ID.ToInt32(0) != nesId)
                            {
                                nes = (Nesting.Nesting_Factory.GetById(this[i].NES_ID.ToInt32(0)).GetFirst().NES_NB_REV).ToInt32(0);
                                nesId = this[i].NES_ID.ToInt32(0);
                            }

                            // For example, NST_REV 2 with a target of 5 gives a history row with
                            // NST_REV_DEB 2 and NST_REV_FIN 4, and the row then moves to revision
                            // 5. A row already at 5 or above is left as it is.
                            if (this[i].NST_REV.ToInt32(0) < nes)
                            {
                                // The revision table is created empty on first need and added to
                                // Database when there is one, so its rows are saved with this
                                // table; later rows reuse the same table.
                                if (neststkRevTable == null)
                                {
                                    neststkRevTable = Neststk_Rev_Factory.GetNestDorrevikRevEmpty();
                                    if (this.Database != null)
                                        this.Database.Add(neststkRevTable);
                                }

                                // The history row is built from the row's DataRow before NST_REV
                                // is raised below, and it takes its starting revision from the old
                                // NST_REV.
                                Neststk_Rev_Row row = new Neststk_Rev_Row(neststkRevTable.GetTable(), this[i].DataRow);
                                row.NST_REV_FIN = nes - 1;
                                row.NST_REV_DEB = this[i].NST_REV;
                                neststkRevTable.NewRow(row);

                                this[i].NST_REV = nes;
                            }
                        }

                    }
                }
                //deleted nesstk

                DataRow[] rows = base.SelectDataRows("", "", DataViewRowState.Deleted);

                // Deleted rows only expose their Original version, so NES_ID and NST_REV are read
                // from it. These rows get a history row but no revision change.
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow nstRow = rows[i];
                    if (noRevision > 0)
                        nes = noRevision;
                    else if (nstRow[NormeLin.Plm.Neststk.Neststk_Table.Description.Fields.NES_ID, DataRowVersion.Original].ToInt32(0) != nesId)
                    {
                        nes = (Nesting.Nesting_Factory.GetById(nstRow[NormeLin.Plm.Neststk.Neststk_Table.Description.Fields.NES_ID, DataRowVersion.Original].ToInt32(0)).GetFirst().NES_NB_REV).ToInt32(0);
                        nesId = nstRow[NormeLin.Plm.Neststk.Neststk_Table.Description.Fields.NES_ID, DataRowVersion.Original].ToInt32(0);
                    }

                    // The same rule as for modified rows applies: a history row is added only when
                    // the stored revision is below the target.
                    if (nstRow[NormeLin.Plm.Neststk.Neststk_Table.Description.Fields.NST_REV, DataRowVersion.Original].ToInt32(0) < nes)
                    {
                        if (neststkRevTable == null)
                        {
                            neststkRevTable = Neststk_Rev_Factory.GetNestDorrevikRevEmpty();
                            if (this.Database != null)
                                this.Database.Add(neststkRevTable);
                        }

                        Neststk_Rev_Row row = new Neststk_Rev_Row(neststkRevTable.GetTable(), nstRow);
                        row.NST_REV_FIN = nes - 1;
                        row.NST_REV_DEB = nstRow[NormeLin.Plm.Neststk.Neststk_Table.Description.Fields.NST_REV, DataRowVersion.Original];
                        neststkRevTable.NewRow(row);
                    }
                }
            }
        }
        /// <summary>
        /// Asign the neststk on piece with bloc and id
        /// </summary>
        public void InitCheck(int lnkId)
        {
            // NST_CHK takes NST_QTY for block-type rows and for rows whose LNK_ID equals lnkId,
            // and every other row gets 0. For example, with lnkId 7, a non-block row with LNK_ID 3
            // gets 0, while a row with LNK_ID 7 and NST_QTY 4 gets 4.
            foreach (Neststk_Row row in this)
            {
                if (row.NST_TYP.ToInt32(0) != (int)NestTypeVolume.Block 
                    && row.LNK_ID.ToInt32(0) != lnkId)
                    row.NST_CHK = 0;
                else
                    row.NST_CHK = row.NST_QTY;
            }
        }

        public bool WithStorageTable()
        {
            // An empty table counts as true.
            if (Count == 0)
                return true;
            bool b = true;
            foreach (Neststk_Row row in this)
            {
                // A row with STR_ID set ends the scan at once with false, and non-blank NST_STR or
                // NST_LOC text also gives false. True therefore means no row has a storage id or
                // any storage or location text.
                if (row.STR_ID != DBNull.Value)
                    return false;
                else if (row.NST_STR != DBNull.Value)
                    if (row.NST_STR.ToString().Trim() != string.Empty)
                    {
                        b = false;
                        break;
                    }
                if (row.NST_LOC != DBNull.Value)
                    if (row.NST_LOC.ToString().Trim() != string.Empty)
                    {
                        b = false;
                        break;
                    }
            }
            return b;
        }

        public void ChangeDisplayUnit(Unite displayUnit)
        {
            // Passing the current unit again does nothing. Otherwise the field is set before the
            // loop, so each row's UpdateDisplayUnit runs after DisplayUnit already returns the new
            // unit.
            if (this.displayUnit != displayUnit)
            {
                this.displayUnit = displayUnit;
                foreach (Neststk_Row row in this)
                {
                    row.UpdateDisplayUnit();
                }
            } 
        }

        #region SOLVEVAN_Cam3DTableItem
        public Cam3DTableItemManager Managers
        {
            get { return cam3DManager; }
        }
        public Cam3DItemType Type
        {
            // Always Profil for this table, whatever the rows hold.
            get { return Cam3DItemType.Profil; }
        }

        public List<SOLVEVAN_Cam3DRowItem> GetItemRows()
        {
            // Walks the underlying table's rows and keeps only those whose Row is a
            // Neststk_Base_Row; all other rows are skipped.
            List<SOLVEVAN_Cam3DRowItem> list = new List<SOLVEVAN_Cam3DRowItem>();
            var table = base.GetTable();
            if (table != null)
            {
                foreach (SP_DataRow r in table.Rows)
                {
                    if (r.Row != null)
                        if (r.Row is Neststk_Base_Row)
                        {
                            list.Add((Neststk_Base_Row)r.Row);
                        }
                }
                return list;
            }
            // Returns null rather than an empty list when there is no underlying table, so callers
            // must check for null.
            return null;
        }
        #endregion
    }
}
