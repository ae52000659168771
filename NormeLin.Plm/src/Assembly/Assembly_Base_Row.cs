/*
 * Wraps one assembly record so other code can read and write its columns through the base Row
 * indexer by column name, and ties that record to a lazily created Cam3D assembly manager. Most
 * properties pass values through unchanged. ASS_LIV reformats dates, ASS_CMT3 tolerates a table
 * without that column, and EXC_CLS_ID falls back through a second column and then a factory lookup
 * whose result is cached in a field. The copy constructor fills a row of another table from a
 * source row's original values. The manager is built on first use through GetManager, torn down by
 * DisposeManager or DisposeMetaData, and rebuilt by RefreshManager only when one already exists.
 */
using NormeLin.Base.ExecutionClass;
using NormeLin.MetaData;
using NormeLin.Plm.Cam3D;
using Jalvavel.Graphics;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Log;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics.Model;
using System;
using System.Data;
using System.Xml.Serialization;

namespace NormeLin.Plm.Assembly
{
    #region Generated Code
    public abstract class Assembly_Base_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Holds the execution class id from the factory lookup, used only when neither EXC_CLS_ID
        /// nor sp_ExecutionClass_id has a value; the EXC_CLS_ID setter resets it to null.
        /// </summary>
        private object _EXC_CLS_ID;

        #region Propriétés
        /// <summary>
        /// Like most properties here, it reads and writes the column of the same name with no
        /// conversion, so callers get an untyped object that can be null or DBNull.
        /// </summary>
        public object ASS_ID
        {
            get
            {
                return this["ASS_ID"];
            }
            set
            {
                this["ASS_ID"] = value;
            }
        }
        public object COM_ID
        {
            get
            {
                return this["COM_ID"];
            }
            set
            {
                this["COM_ID"] = value;
            }
        }
        public object ASS_NAM
        {
            get
            {
                return this["ASS_NAM"];
            }
            set
            {
                this["ASS_NAM"] = value;
            }
        }
        public object ASS_DATC
        {
            get
            {
                return this["ASS_DATC"];
            }
            set
            {
                this["ASS_DATC"] = value;
            }
        }
        public object ASS_DES
        {
            get
            {
                return this["ASS_DES"];
            }
            set
            {
                this["ASS_DES"] = value;
            }
        }
        public object ASS_PDS_CUST
        {
            get
            {
                return this["ASS_PDS_CUST"];
            }
            set
            {
                this["ASS_PDS_CUST"] = value;
            }
        }
        public object ASS_PRI
        {
            get
            {
                return this["ASS_PRI"];
            }
            set
            {
                this["ASS_PRI"] = value;
            }
        }
        public object TRT_ID
        {
            get
            {
                return this["TRT_ID"];
            }
            set
            {
                this["TRT_ID"] = value;
            }
        }
        public object MAT_ID
        {
            get
            {
                return this["MAT_ID"];
            }
            set
            {
                this["MAT_ID"] = value;
            }
        }
        public object PNT_ID
        {
            get
            {
                return this["PNT_ID"];
            }
            set
            {
                this["PNT_ID"] = value;
            }
        }
        public object ASS_TYP
        {
            get
            {
                return this["ASS_TYP"];
            }
            set
            {
                this["ASS_TYP"] = value;
            }
        }
        public object ASS_ENC
        {
            get
            {
                return this["ASS_ENC"];
            }
            set
            {
                this["ASS_ENC"] = value;
            }
        }
        /// <summary>
        /// The getter parses the stored text with DateTime.Parse under the current culture and
        /// returns a short date string, while the setter stores long date text; a read therefore
        /// depends on Parse reading back the long form written under the same culture.
        /// </summary>
        public object ASS_LIV
        {
            get
            {
                try
                {
                    // A null or DBNull value skips parsing and yields DBNull rather than a date.
                    if (this["ASS_LIV"] != System.DBNull.Value && this["ASS_LIV"] != null)
                    {
                        var dt =DateTime.Parse(this["ASS_LIV"].ToString());

                        return dt.ToShortDateString();
                    }

                    return System.DBNull.Value;
                }
                catch
                {
                    // Any parse failure also yields DBNull, so a malformed stored date reads the
                    // same as an empty one instead of throwing.
                    return System.DBNull.Value;
                }
            }
            set
            {
                try
                {
                    // Any non-null input is parsed first, so a DateTime or a parsable string is
                    // stored as long date text; input that fails to parse silently clears the
                    // column to DBNull.
                    if (value != System.DBNull.Value && value != null)
                        this["ASS_LIV"] = DateTime.Parse(value.ToString()).ToLongDateString();
                    else
                        this["ASS_LIV"] = System.DBNull.Value;
                }
                catch
                {
                    this["ASS_LIV"] = System.DBNull.Value;
                }
            }
        }
        public object ASS_MAN
        {
            get
            {
                return this["ASS_MAN"];
            }
            set
            {
                this["ASS_MAN"] = value;
            }
        }
        /// <summary>
        /// When the table lacks an ASS_CMT3 column, reads return DBNull and writes are dropped, so
        /// code can use this property on tables with or without that column.
        /// </summary>
        public object ASS_CMT3
        {
            get
            {
                if (ContainProperty("ASS_CMT3") == true)
                    return this["ASS_CMT3"];
                return System.DBNull.Value;
            }
            set
            {
                if (ContainProperty("ASS_CMT3") == true)
                    this["ASS_CMT3"] = value;
            }
        }
        /// <summary>
        /// Resolution order is the row's EXC_CLS_ID, then sp_ExecutionClass_id, then a factory
        /// lookup by ASS_ID. For example, with EXC_CLS_ID DBNull and sp_ExecutionClass_id 7 the
        /// result is 7; with both empty the factory runs once and later reads return the cached id.
        /// A null factory result is not cached, so the factory is called again on each read.
        /// </summary>
        public object EXC_CLS_ID
        {
            get
            {
                if (this["EXC_CLS_ID"].IsNullOrDbNull())
                {
                    if (this["sp_ExecutionClass_id"].IsNullOrDbNull())
                    {
                        if (_EXC_CLS_ID == null)
                            _EXC_CLS_ID =ExecutionClass_Factory.GetAssemblyExecutionClassId(ASS_ID.ToInt32());

                        return _EXC_CLS_ID;
                    }

                    return this["sp_ExecutionClass_id"];
                }

                return this["EXC_CLS_ID"];
            }
            set
            {
                this["EXC_CLS_ID"] = value;
                // Clearing the cache means that if the value just set is DBNull, the next read
                // asks the factory again instead of returning an id cached before the write.
                _EXC_CLS_ID = null;
            }
        }
        public object ASS_FIN
        {
            get
            {
                return this["ASS_FIN"];
            }
            set
            {
                this["ASS_FIN"] = value;
            }
        }
        public object ASS_DOC_FLG
        {
            get
            {
                return this["ASS_DOC_FLG"];
            }
            set
            {
                this["ASS_DOC_FLG"] = value;
            }
        }
        public object BPR_ID
        {
            get
            {
                return this["BPR_ID"];
            }
            set
            {
                this["BPR_ID"] = value;
            }
        }
        public object ASS_LEN
        {
            get
            {
                return this["ASS_LEN"];
            }
            set
            {
                this["ASS_LEN"] = value;
            }
        }
        public object ASS_WDT
        {
            get
            {
                return this["ASS_WDT"];
            }
            set
            {
                this["ASS_WDT"] = value;
            }
        }
        public object ASS_DEPTH
        {
            get
            {
                return this["ASS_DEPTH"];
            }
            set
            {
                this["ASS_DEPTH"] = value;
            }
        }
        public object ASS_CAT_ID
        {
            get
            {
                return this["ASS_CAT_ID"];
            }
            set
            {
                this["ASS_CAT_ID"] = value;
            }
        }
        public object COM_NAM
        {
            get
            {
                return this["COM_NAM"];
            }
            set
            {
                this["COM_NAM"] = value;
            }
        }
        #endregion

        #region Contructeur

        public Assembly_Base_Row(DataRow dtRow) : base(dtRow) { }
            
        public Assembly_Base_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Builds a new row in dt from the Original version of each source column, so edits not yet
        /// accepted on the source are not carried over. In ADO.NET, a newly added source row with
        /// no original version throws here. COM_NAM is not among the copied columns.
        /// </summary>
        public Assembly_Base_Row(DataTable dt, Assembly_Base_Row obj) : base(dt)
        {
            this.ASS_ID = obj.DataRow["ASS_ID", DataRowVersion.Original];
            this.ASS_MAN = obj.DataRow["ASS_MAN", DataRowVersion.Original];
            this.ASS_DATC = obj.DataRow["ASS_DATC", DataRowVersion.Original];
            this.ASS_CAT_ID = obj.DataRow["ASS_CAT_ID", DataRowVersion.Original];
            this.COM_ID = obj.DataRow["COM_ID", DataRowVersion.Original];
            this.ASS_NAM = obj.DataRow["ASS_NAM", DataRowVersion.Original];
            this.ASS_TYP = obj.DataRow["ASS_TYP", DataRowVersion.Original];
            this.ASS_DEPTH = obj.DataRow["ASS_DEPTH", DataRowVersion.Original];
            this.ASS_WDT = obj.DataRow["ASS_WDT", DataRowVersion.Original];
            this.MAT_ID = obj.DataRow["MAT_ID", DataRowVersion.Original];
            // Copied only when the source row has an ASS_CMT3 column; the guarded setter skips a
            // target table without it.
            if (obj.ContainProperty("ASS_CMT3") == true)
                this.ASS_CMT3 = obj.DataRow["ASS_CMT3", DataRowVersion.Original];
            this.ASS_DOC_FLG = obj.DataRow["ASS_DOC_FLG", DataRowVersion.Original];
            this.PNT_ID = obj.DataRow["PNT_ID", DataRowVersion.Original];
            // Only the stored column is copied, not a value that the source's EXC_CLS_ID getter
            // would take from sp_ExecutionClass_id or the factory.
            this.EXC_CLS_ID = obj.DataRow["EXC_CLS_ID", DataRowVersion.Original];
            this.ASS_PRI = obj.DataRow["ASS_PRI", DataRowVersion.Original];
            this.ASS_ENC = obj.DataRow["ASS_ENC", DataRowVersion.Original];
            // This copy goes through the date-reformatting setter, so the target receives long
            // date text, or DBNull if the source value does not parse.
            this.ASS_LIV = obj.DataRow["ASS_LIV", DataRowVersion.Original];
            this.ASS_LEN = obj.DataRow["ASS_LEN", DataRowVersion.Original];
            this.TRT_ID = obj.DataRow["TRT_ID", DataRowVersion.Original];
            this.ASS_DES = obj.DataRow["ASS_DES", DataRowVersion.Original];
            this.ASS_FIN = obj.DataRow["ASS_FIN", DataRowVersion.Original];
            this.ASS_PDS_CUST = obj.DataRow["ASS_PDS_CUST", DataRowVersion.Original];
            this.BPR_ID = obj.DataRow["BPR_ID", DataRowVersion.Original];
        }
        #endregion Contructeur

        #region Manager Cam3D

        /// <summary>
        /// Null until GetManager first runs; DisposeManager sets it back to null so the next
        /// GetManager builds a fresh instance.
        /// </summary>
        protected Cam3DAssemblyRowManager manager;
        /// <summary>
        /// The base cleanup runs first, then the manager is disposed, and only then is the unload
        /// notification raised.
        /// </summary>
        protected override void DisposeMetaData()
        {
            base.DisposeMetaData();
            DisposeManager();
            OnMetaDataUnloaded();
        }

        /// <summary>
        /// Both accessors go through GetManager, so reading or setting this flag creates a manager
        /// if none exists.
        /// </summary>
        public bool SuspendManagerUpdating
        {
            get => GetManager().Context.SuspendUpdating;
            set => GetManager().Context.SuspendUpdating = value;
        }

        public ValvoNia.Cad.Cam3D.Cam3D Cam3D => GetManager().Cam3D;

        /// <summary>
        /// Returns null when the manager's graphics object is missing or is not a
        /// ProjectPreviewObject.
        /// </summary>
        public ProjectPreviewObject Graphics
        {
            get
            {
                if (GetManager().Graphics is ProjectPreviewObject prev)
                    return prev;
                return null;
            }
        }

        public GraphicsModel Model => GetManager().Model;
        public SOLVEVAN_Cam3DRowManager GetCam3DRowManager() => GetManager();
        /// <summary>
        /// OnMetaDataLoaded is raised on every call, not only when the manager is first created.
        /// </summary>
        public Cam3DAssemblyRowManager GetManager()
        {
            if (this.manager == null)
                this.manager = new Cam3DAssemblyRowManager(this);

            OnMetaDataLoaded(default);
            return manager;
        }

        /// <summary>
        /// The ModelOnly mode is set on the shared context before Update and is left set
        /// afterwards, so later updates through the same context keep that mode unless something
        /// changes it.
        /// </summary>
        public void UpdateManager()
        {
            var mng = GetManager();
            mng.Context.Mode = Cam3DUpdateMode.ModelOnly;
            mng.Update(false, true, false);
        }

        /// <summary>
        /// Calling it twice is harmless, because the second call finds manager null and does
        /// nothing.
        /// </summary>
        public void DisposeManager()
        {
            if (manager != null)
            {
                manager.Dispose();
                manager = null;
            }
        }

        /// <summary>
        /// Only rebuilds when a manager exists, and unlike GetManager it does not raise
        /// OnMetaDataLoaded after creating the new instance.
        /// </summary>
        public void RefreshManager()
        {
            if (manager != null)
            {
                DisposeManager();
                this.manager = new Cam3DAssemblyRowManager(this);
            }
        }

        public void NotifyCam3DPropertyChanged() =>
            NotifyPropertyChanged("Cam3D");

        public void NotifyCam3DManagerUpdated()
        {
        }

        #endregion

        #region Propriétés supplémentaires (Non Générés)
        /// <summary>
        /// Checking that the column exists before indexing makes a table without
        /// sp_ExecutionClass_id report false rather than reaching the indexer; the two checks below
        /// follow the same pattern.
        /// </summary>
        public bool IsAssignedExecutionClassId()
        {
            return this.ContainProperty("sp_ExecutionClass_id") && !this["sp_ExecutionClass_id"].IsNullOrDbNull();
        }

        public bool IsAssignedPreparationDegree()
        {
            return this.ContainProperty("calcDegPrep") && !this["calcDegPrep"].IsNullOrDbNull();
        }

        public bool IsAssignedAssemblyFunctionalFamily()
        {
            return this.ContainProperty("calcAssFctFam") && !this["calcAssFctFam"].IsNullOrDbNull();
        }

        protected object calcDegPrep;
        #endregion
        #region SOLVEVAN_Cam3DRowItem

        public Cam3DItemType Type
        {
            get { return Cam3DItemType.Assembly; }
        }

        public Row Row
        {
            get { return this; }
        }

        /// <summary>
        /// Returns null when the row has no table or its table does not implement the Cam3D table
        /// interface.
        /// </summary>
        public SOLVEVAN_Cam3DTableItem ItemTable
        {
            get
            {
                if (Table != null && Table is SOLVEVAN_Cam3DTableItem tb3D)
                    return tb3D;
                else
                    return null;
            }
        }

        /// <summary>
        /// Explicit implementation so that Cam3D code using the row-item interface receives the
        /// base Table as a SOLVEVAN_Table.
        /// </summary>
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table
        {
            get { return base.Table; }
        }
        #endregion
    }
    #endregion
}
