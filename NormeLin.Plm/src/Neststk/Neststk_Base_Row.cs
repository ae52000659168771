/*
 * Wraps one nesting-stock data row, exposing each column as an object-typed property that reads
 * and writes through the base Row indexer keyed by Res_Table_col. It lazily attaches a
 * Cam3DNeststkRowManager, which supplies the Cam3D and Graphics objects and the update-suspension
 * switch. GetManager creates the manager on first use and calls OnMetaDataLoaded on every call.
 * UpdateManager, RefreshManager and DisposeManager drive its lifetime, and DisposeMetaData tears
 * it down with the row's metadata. Property-change notifications pass through one override that a
 * flag can silence during bulk edits.
 */
using System;
using System.Data;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Production;
using NormeLin.Plm.OptimizeCuttingView;
using System.Data.SqlClient;
using ValvoNia.Base.Tools;
using Newtonsoft.Json.Linq;
using NormeLin.Plm.Neststk;
using NormeLin.MetaData;
using NormeLin.Plm.Cam3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad;
using System.Windows.Forms;
using NormeLin.Base;

namespace NormeLin.Plm.Neststk
{
    /// <summary>
    /// Abstract base for nesting-stock rows that also acts as a Cam3D row item and manager item, so
    /// Cam3D code can reach its manager, table and item type through those interfaces.
    /// </summary>
    public abstract class Neststk_Base_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region attributes 
        /// <summary>
        /// Null until GetManager first runs. DisposeManager sets it back to null so that the next
        /// GetManager call builds a fresh instance.
        /// </summary>
        protected Cam3DNeststkRowManager manager = null;
        /// <summary>
        /// Checked by the NotifyPropertyChanged override below. While it is true, no
        /// PropertyChanged events leave this row, including the "Cam3D" notification.
        /// </summary>
        protected bool disconnectAllEvent = false;
        #endregion attributes 

        #region Accessors
        // column accessors
        public object NST_ID
        {
            get { return this[Res_Table_col.NST_ID]; }
            set { this[Res_Table_col.NST_ID] = value; }
        }
        public object NES_ID
        {
            get { return this[Res_Table_col.NES_ID]; }
            set { this[Res_Table_col.NES_ID] = value; }
        }
        public object PRF_ID
        {
            get { return this[Res_Table_col.PRF_ID]; }
            set { this[Res_Table_col.PRF_ID] = value; }
        }
        public object MAT_ID
        {
            get { return this[Res_Table_col.MAT_ID]; }
            set { this[Res_Table_col.MAT_ID] = value; }
        }
        public object TRT_ID
        {
            get { return this[Res_Table_col.TRT_ID]; }
            set { this[Res_Table_col.TRT_ID] = value; }
        }
        public object COM_ID
        {
            get { return this[Res_Table_col.COM_ID]; }
            set { this[Res_Table_col.COM_ID] = value; }
        }
        public object DWG_ID
        {
            get { return this[Res_Table_col.DWG_ID]; }
            set { this[Res_Table_col.DWG_ID] = value; }
        }
        public object NST_LEN
        {
            get { return this[Res_Table_col.NST_LEN]; }
            set { this[Res_Table_col.NST_LEN] = value; }
        }
        public object NST_WDT
        {
            get { return this[Res_Table_col.NST_WDT]; }
            set { this[Res_Table_col.NST_WDT] = value; }
        }
        public object NST_UNI
        {
            get { return this[Res_Table_col.NST_UNI]; }
            set { this[Res_Table_col.NST_UNI] = value; }
        }
        /// <summary>
        /// Read-only display unit. If the row belongs to a Neststk_Table whose DisplayUnit is
        /// anything other than ByNestingStockDisplayUnit, that table-wide unit is returned as an
        /// int for every row, whatever NST_UNI holds. Otherwise, including rows whose table is not
        /// a Neststk_Table, the row's own NST_UNI is returned.
        /// </summary>
        public object NST_UNI_DISPLAY
        {
            get
            {
                if (Table is Neststk_Table)
                {
                    var table = ((Neststk_Table)Table);
                    if (table != null && (int)table.DisplayUnit != (int)SpNestingStockDisplayUnit.ByNestingStockDisplayUnit)
                        return (int)table.DisplayUnit;
                }
                return this[Res_Table_col.NST_UNI];
            }
        }
        public object NST_TYP
        {
            get { return this[Res_Table_col.NST_TYP]; }
            set { this[Res_Table_col.NST_TYP] = value; }
        }
        public object NST_LCK
        {
            get { return this[Res_Table_col.NST_LCK]; }
            set { this[Res_Table_col.NST_LCK] = value; }
        }
        public object NST_CTL
        {
            get { return this[Res_Table_col.NST_CTL]; }
            set { this[Res_Table_col.NST_CTL] = value; }
        }
        public object NST_QTY
        {
            get { return this[Res_Table_col.NST_QTY]; }
            set { this[Res_Table_col.NST_QTY] = value; }
        }
        public object NST_LOC
        {
            get { return this[Res_Table_col.NST_LOC]; }
            set { this[Res_Table_col.NST_LOC] = value; }
        }
        public object NST_STR
        {
            get { return this[Res_Table_col.NST_STR]; }
            set { this[Res_Table_col.NST_STR] = value; }
        }
        public object STR_ID
        {
            get { return this[Res_Table_col.STR_ID]; }
            set { this[Res_Table_col.STR_ID] = value; }
        }
        public object LOC_ID
        {
            get { return this[Res_Table_col.LOC_ID]; }
            set { this[Res_Table_col.LOC_ID] = value; }
        }
        public object NST_CST
        {
            get { return this[Res_Table_col.NST_CST]; }
            set { this[Res_Table_col.NST_CST] = value; }
        }
        /// <summary>
        /// Null and DBNull are both stored as DBNull. Any other value is converted with ToString
        /// and passed through StringFunctions.SP_Substring with 31 before it is written, so
        /// non-string input is stored as text.
        /// </summary>
        public object NST_CMT1
        {
            get { return this[Res_Table_col.NST_CMT1]; }
            set
            {
                if (CompareFunctions.NullOrDbNull(value))
                    this[Res_Table_col.NST_CMT1] = DBNull.Value;
                else
                    this[Res_Table_col.NST_CMT1] = StringFunctions.SP_Substring(value.ToString(), 31);
            }
        }
        /// <summary>
        /// Same null-to-DBNull handling and SP_Substring call with 31 as NST_CMT1.
        /// </summary>
        public object NST_CMT2
        {
            get { return this[Res_Table_col.NST_CMT2]; }
            set
            {
                if (CompareFunctions.NullOrDbNull(value))
                    this[Res_Table_col.NST_CMT2] = DBNull.Value;
                else
                    this[Res_Table_col.NST_CMT2] = StringFunctions.SP_Substring(value.ToString(), 31);
            }
        }
        /// <summary>
        /// Same null-to-DBNull handling and SP_Substring call with 31 as NST_CMT1.
        /// </summary>
        public object NST_CMT3
        {
            get { return this[Res_Table_col.NST_CMT3]; }
            set
            {
                if (CompareFunctions.NullOrDbNull(value))
                    this[Res_Table_col.NST_CMT3] = DBNull.Value;
                else
                    this[Res_Table_col.NST_CMT3] = StringFunctions.SP_Substring(value.ToString(), 31);
            }
        }
        public object NST_IMP
        {
            get { return this[Res_Table_col.NST_IMP]; }
            set { this[Res_Table_col.NST_IMP] = value; }
        }
        public object NST_TOL
        {
            get { return this[Res_Table_col.NST_TOL]; }
            set { this[Res_Table_col.NST_TOL] = value; }
        }
        public object NST_STD_GAP
        {
            get { return this[Res_Table_col.NST_STD_GAP]; }
            set { this[Res_Table_col.NST_STD_GAP] = value; }
        }
        public object NST_GAP_TOP
        {
            get { return this[Res_Table_col.NST_GAP_TOP]; }
            set { this[Res_Table_col.NST_GAP_TOP] = value; }
        }
        public object NST_GAP_BOTTOM
        {
            get { return this[Res_Table_col.NST_GAP_BOTTOM]; }
            set { this[Res_Table_col.NST_GAP_BOTTOM] = value; }
        }
        public object NST_GAP_LEFT
        {
            get { return this[Res_Table_col.NST_GAP_LEFT]; }
            set { this[Res_Table_col.NST_GAP_LEFT] = value; }
        }
        public object NST_GAP_RIGHT
        {
            get { return this[Res_Table_col.NST_GAP_RIGHT]; }
            set { this[Res_Table_col.NST_GAP_RIGHT] = value; }
        }
        public object NST_GUID
        {
            get { return this[Res_Table_col.NST_GUID]; }
            set { this[Res_Table_col.NST_GUID] = value; }
        }
        public object NST_FILENAME
        {
            get { return this[Res_Table_col.NST_FILENAME]; }
            set { this[Res_Table_col.NST_FILENAME] = value; }
        }
        public object NST_ORD
        {
            get { return this[Res_Table_col.NST_ORD]; }
            set { this[Res_Table_col.NST_ORD] = value; }
        }
        public object NST_SUP
        {
            get { return this[Res_Table_col.NST_SUP]; }
            set { this[Res_Table_col.NST_SUP] = value; }
        }
        public object NST_CER
        {
            get { return this[Res_Table_col.NST_CER]; }
            set { this[Res_Table_col.NST_CER] = value; }
        }
        public object NST_REF
        {
            get { return this[Res_Table_col.NST_REF]; }
            set { this[Res_Table_col.NST_REF] = value; }
        }
        public object NST_DRE
        {
            get { return this[Res_Table_col.NST_DRE]; }
            set { this[Res_Table_col.NST_DRE] = value; }
        }
        public object CTY_ID
        {
            get { return this[Res_Table_col.CTY_ID]; }
            set { this[Res_Table_col.CTY_ID] = value; }
        }
        public object NST_LEX
        {
            get { return this[Res_Table_col.NST_LEX]; }
            set { this[Res_Table_col.NST_LEX] = value; }
        }
        public object PLO_ID
        {
            get { return this[Res_Table_col.PLO_ID]; }
            set { this[Res_Table_col.PLO_ID] = value; }
        }
        public object NST_PRI
        {
            get { return this[Res_Table_col.NST_PRI]; }
            set { this[Res_Table_col.NST_PRI] = value; }
        }
        public object CNT_ID
        {
            get { return this[Res_Table_col.CNT_ID]; }
            set { this[Res_Table_col.CNT_ID] = value; }
        }
        /// <summary>
        /// The CTY_NAM column may be absent from the table, so ContainProperty guards both sides.
        /// When the column is missing, reading gives DBNull and writing is silently dropped instead
        /// of failing.
        /// </summary>
        public object CTY_NAM
        {
            get { return ContainProperty(Res_Table_col.CTY_NAM) ? this[Res_Table_col.CTY_NAM] : DBNull.Value; }
            set { if (ContainProperty(Res_Table_col.CTY_NAM)) this[Res_Table_col.CTY_NAM] = value; }
        }
        #endregion Accessors

        #region Constructor 
        /// <summary>
        /// Wraps an existing DataRow. No manager is created here. Metadata loading waits until
        /// GetManager is called.
        /// </summary>
        public Neststk_Base_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Creates a row for the given table. As with the other constructors, the manager is not
        /// built yet.
        /// </summary>
        public Neststk_Base_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Builds a new row for dt and fills it from the Original version of each listed column of
        /// obj, so pending edits on obj are ignored. ADO.NET throws when a row has no Original
        /// version, as with a newly added row, so obj must have been loaded or accepted. Values go
        /// through the property setters, so NST_CMT1 and NST_CMT2 get the null and SP_Substring
        /// handling again. Columns not listed here are not copied from obj.
        /// </summary>
        public Neststk_Base_Row(System.Data.DataTable dt, System.Data.DataRow obj)
            : base(dt)
        {
            this.NST_ID = obj["NST_ID", DataRowVersion.Original];
            this.NES_ID = obj["NES_ID", DataRowVersion.Original];
            this.PRF_ID = obj["PRF_ID", DataRowVersion.Original];
            this.MAT_ID = obj["MAT_ID", DataRowVersion.Original];
            this.TRT_ID = obj["TRT_ID", DataRowVersion.Original];
            this.COM_ID = obj["COM_ID", DataRowVersion.Original];
            this.DWG_ID = obj["DWG_ID", DataRowVersion.Original];
            this.NST_LEN = obj["NST_LEN", DataRowVersion.Original];
            this.NST_WDT = obj["NST_WDT", DataRowVersion.Original];
            this.NST_UNI = obj["NST_UNI", DataRowVersion.Original];
            this.NST_TYP = obj["NST_TYP", DataRowVersion.Original];
            this.NST_CTL = obj["NST_CTL", DataRowVersion.Original];
            this.NST_LCK = obj["NST_LCK", DataRowVersion.Original];
            this.NST_QTY = obj["NST_QTY", DataRowVersion.Original];
            this.NST_LOC = obj["NST_LOC", DataRowVersion.Original];
            this.NST_STR = obj["NST_STR", DataRowVersion.Original];
            this.NST_CST = obj["NST_CST", DataRowVersion.Original];
            this.NST_CMT1 = obj["NST_CMT1", DataRowVersion.Original];
            this.NST_CMT2 = obj["NST_CMT2", DataRowVersion.Original];
            this.NST_IMP = obj["NST_IMP", DataRowVersion.Original];
            this.NST_TOL = obj["NST_TOL", DataRowVersion.Original];
            this.NST_STD_GAP = obj["NST_STD_GAP", DataRowVersion.Original];
            this.NST_GAP_TOP = obj["NST_GAP_TOP", DataRowVersion.Original];
            this.NST_GAP_BOTTOM = obj["NST_GAP_BOTTOM", DataRowVersion.Original];
            this.NST_GAP_RIGHT = obj["NST_GAP_RIGHT", DataRowVersion.Original];
            this.NST_GAP_LEFT = obj["NST_GAP_LEFT", DataRowVersion.Original];
            this.NST_GUID = obj["NST_GUID", DataRowVersion.Original];
            this.NST_FILENAME = obj["NST_FILENAME", DataRowVersion.Original];
            this.NST_PRI = obj["NST_PRI", DataRowVersion.Original];
            this.CNT_ID = obj["CNT_ID", DataRowVersion.Original];

        }
        #endregion Constructor

        /// <summary>
        /// Both the getter and the setter go through GetManager. Touching this property therefore
        /// creates the manager if it is missing and calls OnMetaDataLoaded.
        /// </summary>
        public bool SuspendManagerUpdating
        {
            get { return GetManager().Context.SuspendUpdating; }
            set { GetManager().Context.SuspendUpdating = value; }
        }
        public bool DisconnectAllEvent
        {
            get { return disconnectAllEvent; }
            set { disconnectAllEvent = value; }
        }
        /// <summary>
        /// Goes through GetManager, so reading it creates the manager on demand.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Cam3D Cam3D { get { return GetManager().Cam3D; } }
        /// <summary>
        /// Returns null both when the manager has no graphics object and when that object is not a
        /// NestingStockObject, so callers must handle null.
        /// </summary>
        public Jalvavel.Graphics.NestingStockObject Graphics { get { var g = GetManager().Graphics; return g != null && g is Jalvavel.Graphics.NestingStockObject ? (Jalvavel.Graphics.NestingStockObject)g : null; } }
        /// <summary>
        /// The interface-typed entry point. It returns the same instance as GetManager, with the
        /// same creation and metadata side effects.
        /// </summary>
        public SOLVEVAN_Cam3DRowManager GetCam3DRowManager() { return GetManager(); }
        public Cam3DNeststkRowManager GetManager()
        {
            // Create manager
            if (manager == null)
            {
                manager = new Cam3DNeststkRowManager(this);
            }
            // Runs on every call, not only when the manager is first created, so every access to
            // Cam3D, Graphics or SuspendManagerUpdating repeats it.
            OnMetaDataLoaded(default(MetaDataRowStatus)); // MetaData are not loaded during DataRow creation. Call this function to do it inside the manager creation
            return manager;
        }
        /// <summary>
        /// Sets the context mode to ReplaceRowItem before calling Update, so the manager replaces
        /// its item using the row's current values. If no manager exists yet, it is created here
        /// first.
        /// </summary>
        public void UpdateManager()
        {
            // Force creation of manager
            var manager = GetManager();
            // Update manager with changes done to row before calling this method
            manager.Context.Mode = Cam3DUpdateMode.ReplaceRowItem;
            manager.Update(false, true, false);
        }
        /// <summary>
        /// Can be called more than once: the null check makes later calls do nothing. Clearing the
        /// field lets GetManager rebuild the manager later.
        /// </summary>
        public void DisposeManager()
        {
            // Dispose manager
            if (manager != null)
            {
                manager.Dispose();
                manager = null;
            }
        }
        /// <summary>
        /// Rebuilds only a manager that already exists. When none exists, nothing is created. The
        /// new instance is built directly instead of through GetManager, so OnMetaDataLoaded is not
        /// called here.
        /// </summary>
        public void RefreshManager()
        {
            // Dispose manager
            if (manager != null)
            {
                this.DisposeManager();
                manager = new Cam3DNeststkRowManager(this);
            }
        }
        /// <summary>
        /// Raises a change for the "Cam3D" property through the gated override, so no event is
        /// raised while DisconnectAllEvent is true.
        /// </summary>
        public void NotifyCam3DPropertyChanged() { this.NotifyPropertyChanged("Cam3D"); }
        /// <summary>
        /// Intentionally empty. Manager updates need no row-side reaction.
        /// </summary>
        public void NotifyCam3DManagerUpdated() { }
        #region metadata
        /// <summary>
        /// Order: base metadata disposal runs first, then the unload hook, then the manager is
        /// released. A later GetManager call would create a new manager and call OnMetaDataLoaded
        /// again.
        /// </summary>
        protected override void DisposeMetaData()
        {
            base.DisposeMetaData();
            OnMetaDataUnloaded();
            DisposeManager();
        }
        #endregion // metadata

        /// <summary>
        /// Send PropertyChanged event only if the disconnectAllEvent flag is false
        /// A class calling the DisconnectAllEvent = true should call DisconnectAllEvent = false once all properties have been set and reset back the DisconnectAllEvent = true
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            if (!disconnectAllEvent)
                base.NotifyPropertyChanged(sProp);
        }

        #region // SOLVEVAN_Cam3DRowItem and SOLVEVAN_Cam3DManagerItem
        /// <summary>
        /// Always NestingStock for every row derived from this class.
        /// </summary>
        public Cam3DItemType Type { get { return Cam3DItemType.NestingStock; } }
        /// <summary>
        /// The row item is the row itself.
        /// </summary>
        public Row Row { get { return this; } }
        /// <summary>
        /// Gives null when the row is detached or its table does not implement SOLVEVAN_Cam3DTableItem.
        /// </summary>
        public SOLVEVAN_Cam3DTableItem ItemTable { get { return this.Table != null && this.Table is SOLVEVAN_Cam3DTableItem ? (SOLVEVAN_Cam3DTableItem)this.Table : null; } }
        /// <summary>
        /// Explicit interface member, reachable only through a SOLVEVAN_Cam3DRowItem reference. It
        /// returns the same Table as the base row, without the interface check that ItemTable
        /// makes.
        /// </summary>
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table { get { return this.Table; } }
        #endregion
    }
}
