/*
 * Wraps a supplier data row with named column properties and with members used by progress
 * monitoring: a join expression, a display name, a fixed maximum quantity, and two dictionaries
 * for monitor data and load flags. SetDefaultValue prepares a new supplier with the current user,
 * timestamps, zeroed flags and blank comments. UpdateProgressMonitor signals listeners through a
 * property-changed notification.
 */
namespace NormeLin.Base.Supplier
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.ProgressMonitor;
    using ValvoNia.Base.Extensions;

    public class Supplier_Row : Row, SOLVEVAN_ProgressMonitorRow
    {
        public override object this[string val]
        {
            get
            {
                return base[val];
            }
            set
            {
                base[val] = value;
            }
            
        }

        /// <summary>
        /// Fixed at -1 for every supplier; no column is read.
        /// </summary>
        public int MaxQty { get { return -1; } }

        /// <summary>
        /// Prefixes the SUP_ID value, so a supplier whose id is 42 gives "Supplier.42".
        /// </summary>
        public string JoinExpression { get { return string.Format("Supplier.{0}", SUP_ID); } }

        /// <summary>
        /// Read-only text form of the SUP_NAM column; changing the name goes through SUP_NAM.
        /// </summary>
        public string Name { get { return this["SUP_NAM"].ToString(); } }

        /// <summary>
        /// Both dictionaries start null and hold data only once a caller assigns them.
        /// </summary>
        private Dictionary<string, ProgressMonitorData> _progressMonitor;
        public Dictionary<string, ProgressMonitorData> ProgressMonitor { get { return _progressMonitor; } set { _progressMonitor = value; } }

        private Dictionary<string, bool> _loaded;
        public Dictionary<string, bool> Loaded { get { return _loaded; } set { _loaded = value; } }

        public object SUP_ID { get { return this["SUP_ID"]; } set { this["SUP_ID"] = value; } }
        public object SUP_NAM { get { return this["SUP_NAM"]; } set { this["SUP_NAM"] = value; } }
        public object SUP_DES { get { return this["SUP_DES"]; } set { this["SUP_DES"] = value; } }
        public object SUP_CMT1 { get { return this["SUP_CMT1"]; } set { this["SUP_CMT1"] = value; } }
        public object SUP_CMT2 { get { return this["SUP_CMT2"]; } set { this["SUP_CMT2"] = value; } }
        public object SUP_CON { get { return this["SUP_CON"]; } set { this["SUP_CON"] = value; } }
        public object SUP_CPY_ID { get { return this["SUP_CPY_ID"]; } set { this["SUP_CPY_ID"] = value; } }
        public object SUP_FBK_DETAIL { get { return this["SUP_FBK_DETAIL"]; } set { this["SUP_FBK_DETAIL"] = value; } }
        public object SUP_FBK_AUTO { get { return this["SUP_FBK_AUTO"]; } set { this["SUP_FBK_AUTO"] = value; } }
        public object SUP_ID_EXT { get { return this["SUP_ID_EXT"]; } set { this["SUP_ID_EXT"] = value; } }
        public object SUP_UNIT { get { return this["SUP_UNIT"]; } set { this["SUP_UNIT"] = value; } }
        /// <summary>
        /// Integer view of SUP_UNIT: the getter converts with ToInt32 and the setter stores the int
        /// directly.
        /// </summary>
        public int SUP_UNIT_Int { get { return this["SUP_UNIT"].ToInt32(); } set { this["SUP_UNIT"] = value; } }
        public object SUP_COD { get { return this["SUP_COD"]; } set { this["SUP_COD"] = value; } }
        /// <summary>
        /// Read-only, so TOL_ID can be read but not changed through this row.
        /// </summary>
        public object TOL_ID { get { return this["TOL_ID"]; } }
        
        public Supplier_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Supplier_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Both user columns get CurrentUser.ID. The two dates come from separate DateTime.Now
        /// calls, so they can differ by a few ticks. SUP_UNIT is set through its property, storing
        /// 0 like the other numeric flags.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["SUP_RIGHT"] = CurrentUser.ID;
            this["SUP_OWNER"] = CurrentUser.ID;
            this["SUP_MODIFICATION_DATE"] = DateTime.Now;
            this["SUP_ENTRY_DATE"] = DateTime.Now;
            this["SUP_COLLABORATIVE_MODE"] = 0;
            this["SUP_NBPRST"] = 0;
            this["SUP_FRAMEWORK_CONTRACT"] = 0;
            this["SUP_CMT1"] = "";
            this["SUP_CMT2"] = "";
            this["SUP_WORKFLOW"] = "";
            SUP_UNIT = 0;
        }

        /// <summary>
        /// Raises a property-changed notification named "UpdateProgressMonitor()" so that listeners
        /// matching that name can react; no column value changes.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged("UpdateProgressMonitor()");
        }
    }
}
