/*
 * Reads and saves part-monitor report rows keyed by GUID, fetched on the default connection from
 * the table named in Edition.ReportPartMonitorDes. The factory's fetch methods store their data
 * adapter in a static field. The table's save hook passes the table to the factory, which saves
 * through that adapter on the main PLM connection. Row properties read and write single columns by
 * the names held in the description class, and this row class fills in no default values for new
 * rows.
 */
using System.Data;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using NormeLin.Plm;
using Jalvavel.Fnc;
using DevComponents.DotNetBar;

namespace NormeLin.Plm.ReportPartMonitor
{
    public class ReportPartMonitor_Table : NormeLin.Table<ReportPartMonitor_Row>
    {
        public ReportPartMonitor_Table(NormeLin.SP_DataTable dt) : base(dt) { }
        public ReportPartMonitor_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = Edition.ReportPartMonitorDes.TableName;
            // GUID alone is the key, so each GUID may appear in only one row.
            this.CreateKey(Edition.ReportPartMonitorDes.GuidColumnName);
            this.CreateColumn(new string[] { Edition.ReportPartMonitorDes.GuidColumnName,
                                      Edition.ReportPartMonitorDes.DwgIdColumnName, 
                                      Edition.ReportPartMonitorDes.AssIdColumnName, 
                                      Edition.ReportPartMonitorDes.PceIdColumnName,
                                      Edition.ReportPartMonitorDes.RpmValueListNameColumnName,
                                      Edition.ReportPartMonitorDes.RpmValueNameColumnName});
            this.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            ReportPartMonitor_Factory.Save(this);
        }
    }

    public static class ReportPartMonitor_Factory
    {
        /// <summary>
        /// Set by both GetAll and GetEmptyTable; Save writes through the last adapter stored, so a
        /// fetch must come first.
        /// </summary>
        static DbDataAdapter dt;
        public static ReportPartMonitor_Table GetAll()
        {
            // Reads every row of the table named by the description, using the default connection
            // rather than the main PLM one.
            SP_DataTable sp = NormeLin.ConnexionManager.Default.GetSPAll(Edition.ReportPartMonitorDes.TableName, ref dt);
            return new  ReportPartMonitor_Table(sp);
        }

        public static ReportPartMonitor_Table GetEmptyTable(NormeLin.ConnectionFlavorBase cnxObject = null)
        {
            // Builds an empty table with that table's columns through the default connection; the
            // result can take new rows for a later Save.
            SP_DataTable sp = NormeLin.ConnexionManager.Default.GetEmptyDataTable(Edition.ReportPartMonitorDes.TableName, ref dt);
            return new ReportPartMonitor_Table(sp);
        }

        public static void Save(ReportPartMonitor_Table table)
        {
            // Saves through the main PLM connection, using the adapter from the most recent fetch.
            ConnexionManager.PlmMain.SaveTable(dt, table); 
        }
    }

    /// <summary>
    /// Each property returns its column value as object, so callers cast it to the column's type.
    /// </summary>
    public class ReportPartMonitor_Row : NormeLin.Row
    {
        public object GUID
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.GuidColumnName];
            }

            set
            {
                this[Edition.ReportPartMonitorDes.GuidColumnName] = value;
            }
        }
        public object DWG_ID
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.DwgIdColumnName];
            }

            set
            {
                this[Edition.ReportPartMonitorDes.DwgIdColumnName] = value;
            }
        }
        public object ASS_ID
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.AssIdColumnName];
            }

            set
            {
                this[Edition.ReportPartMonitorDes.AssIdColumnName] = value;
            }
        }
        public object PCE_ID
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.PceIdColumnName];
            }
            set
            {
                this[Edition.ReportPartMonitorDes.PceIdColumnName] = value;
            }
        }
        public object RPM_VALUE_LIST_NAME
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.RpmValueListNameColumnName];
            }
            set
            {
                this[Edition.ReportPartMonitorDes.RpmValueListNameColumnName] = value;
            }
        }

        public object RPM_VALUE_NAME
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.RpmValueNameColumnName];
            }
            set
            {
                this[Edition.ReportPartMonitorDes.RpmValueNameColumnName] = value;
            }
        }
        public object RPM_VALUE
        {
            get
            {
                return this[Edition.ReportPartMonitorDes.RpmValueColumnName];
            }
            set
            {
                this[Edition.ReportPartMonitorDes.RpmValueColumnName] = value;
            }
        }

        public ReportPartMonitor_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public ReportPartMonitor_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Overrides the base default-value step with an immediate return, so this class fills in
        /// no default values when rows are created.
        /// </summary>
        public override void SetDefaultValue()
        {
            return;
        }
    }
}
