/*
 * Maps the TELEMETRY table, whose rows are identified by a three-column key rather than a single
 * id. Telemetry_Factory reads rows in three ways: all rows, rows of one type, and the latest date
 * for each key of one type. It writes through two paths: Save pushes a loaded table back through
 * the shared static adapter, and UpdateTelemetry calls the stored procedure sp_AddInTelemetry
 * directly. Each loader overwrites that one adapter, and Save always targets
 * ConnexionManager.PlmMain.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base {
    public class Telemetry_Table: Table<Telemetry_Row> {
        /// <summary>
        /// Unlike Software_Table, there is no parameterless constructor, so a table is only ever
        /// built from a loaded SP_DataTable.
        /// </summary>
        public Telemetry_Table(SP_DataTable dt): base(dt) { }

        protected override void SetDescription() {
            nomTable = "TELEMETRY";
            // No single id column is named here; rows are told apart only by the key declared
            // below.
            sChampId = "";
            CreateColumn(new[] { Description.Fields.TLM_TYPE, Description.Fields.TLM_KEY, Description.Fields.TLM_DATE, Description.Fields.TLM_VALUE, Description.Fields.TLM_BOO_CLOUD});
            // Type, key and date make up the key, so one key of one type can hold many rows with
            // different dates.
            CreateKey(new[] { Description.Fields.TLM_TYPE, Description.Fields.TLM_KEY, Description.Fields.TLM_DATE});
        }

        protected override void GoFactorySave() {
            Telemetry_Factory.Save(this);
        }

        public static class Description {
            public const string Name = "TELEMETRY";
            public static class Fields {
                public const string TLM_TYPE = "TLM_TYPE";
                public const string TLM_KEY = "TLM_KEY";
                public const string TLM_DATE = "TLM_DATE";
                public const string TLM_VALUE = "TLM_VALUE";
                public const string TLM_BOO_CLOUD = "TLM_BOO_CLOUD";
            }
        }
    }

    public static class Telemetry_Factory {
        private static DbDataAdapter adapter;
        /// <summary>
        /// Uses ConnexionManager.PlmMain even when the table was loaded through another connection.
        /// It relies on the adapter stored by the most recent load.
        /// </summary>
        public static void Save(Telemetry_Table table) {
            ConnexionManager.PlmMain.SaveTable(adapter, table);
        }
        public static void UpdateTelemetry(TelemetryType telemetryType,string telemetryKey, DateTime startDate) {
            // The doubled braces in the interpolated string give literal braces, producing the
            // "{call ...}" procedure-call syntax.
            var sqlCmd = $"{{call sp_AddInTelemetry(@TELEMETRY_TYPE,@TELEMETRY_KEY,@TELEMETRY_VALUE)}}";
            var command = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddParameter(command, "@TELEMETRY_TYPE", DbType.Int32,(int)telemetryType);
            ConnexionManager.PlmMain.AddParameter(command, "@TELEMETRY_KEY", DbType.String, telemetryKey);
            // The start date is passed as the procedure's value parameter.
            ConnexionManager.PlmMain.AddParameter(command, "@TELEMETRY_VALUE", DbType.DateTime, startDate);
            // A failed call is logged and not rethrown, so the caller does not learn that it
            // failed.
            try {
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, false);
            } catch(Exception exception) {
                Log.WriteLog(exception);
            }

        }

        /// <summary>
        /// GetAll always reads from PlmMain and has no exception handling, unlike the other two
        /// loaders.
        /// </summary>
        public static Telemetry_Table GetAll() {
            return new Telemetry_Table(ConnexionManager.PlmMain.GetSPAll(Telemetry_Table.Description.Name, ref adapter));
        }

        public static Telemetry_Table GetByType(TelemetryType telemetryType, ConnectionFlavorBase cnxObject=null) {
            if (null == cnxObject)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable dataTable = null;
            var sqlCmd =
                $"SELECT * FROM {Telemetry_Table.Description.Name} WHERE {Telemetry_Table.Description.Fields.TLM_TYPE}=@TELEMETRY_TYPE";
            var command = cnxObject.GetCommand(sqlCmd);
            // The enum is passed as its integer value, which must match what TLM_TYPE stores.
            cnxObject.AddParameter(command, "@TELEMETRY_TYPE", System.Data.DbType.Int32, (int)telemetryType);
            try {
                adapter = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);
                return new Telemetry_Table(dataTable);
            }
            catch (Exception exception) {
                Log.WriteLog(exception);
                return null;
            }
           
        }
        public static Telemetry_Table GetLastDateByType(TelemetryType telemetryType, ConnectionFlavorBase cnxObject=null) {
            if (null == cnxObject)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable dataTable =null;
            // Grouping by type, key and cloud flag gives one row per key and flag pair. For
            // example, rows (A, flag 0, d1), (A, flag 0, d3) and (A, flag 1, d2) become (A, 0, d3)
            // and (A, 1, d2). TLM_VALUE is not selected.
            var sqlCmd = $"SELECT TLM_TYPE,TLM_KEY,TLM_BOO_CLOUD,MAX(TLM_DATE) AS TLM_DATE FROM {Telemetry_Table.Description.Name} WHERE {Telemetry_Table.Description.Fields.TLM_TYPE}=@TELEMETRY_TYPE GROUP BY TLM_TYPE,TLM_KEY,TLM_BOO_CLOUD";
            var command = cnxObject.GetCommand(sqlCmd);
            cnxObject.AddParameter(command, "@TELEMETRY_TYPE", System.Data.DbType.Int32, (int)telemetryType);
            try {
                // This also replaces the shared adapter, which Save uses next.
                adapter = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);
                return new Telemetry_Table(dataTable);
            } catch (Exception exception) {
                Log.WriteLog(exception);
                return null;
            }
        }
    }

}
