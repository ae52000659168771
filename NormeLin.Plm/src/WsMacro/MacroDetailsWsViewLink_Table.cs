/*
 * Holds the macro-details-to-workstation view as a sortable binding list of row wrappers, and ties
 * the related tables to an SP_Database. The constructor needs the database and the view table,
 * builds a DataView over that table, loads the company's MacroDef, MacroDetails and WsMacro tables
 * and registers them with the database, and then fills the list with one wrapper per data row.
 * Save writes back only the MacroDetails table, and RemoveFromDatabase detaches the three tables
 * and drops the database reference, after which a further call throws.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.WsMacro
{
    public class MacroDetailsWsViewLink_Table : SortableBindingList<MacroDetailsWsViewLink_Row>
    {

        #region  Properties zzz

        /// <summary>
        /// Column names of the view, matching the aliases in the factory query and the property
        /// names of MacroDetailsWsViewLink_Row.
        /// </summary>
        public const string MACD_ID = "MACD_ID";
        public const string MACF_NAM = "MACF_NAM";
        public const string WS_ID_POSSIBLE = "WS_ID_POSSIBLE";
        public const string WS_NAM_POSSIBLE = "WS_NAM_POSSIBLE";
        public const string WSMACD_ID_POSSIBLE = "WSMACD_ID_POSSIBLE";
        public const string MACD_CAT = "MACD_CAT";
        public const string WSMACD_ID_DEFAULT = "WSMACD_ID_DEFAULT";
        public const string MACD_VER = "MACD_VER";
        public const string TABLE_NAME = "MACRO_DETAILS_WS_LINK_VIEW";

        public MacroDetails_Table MacroDetailsTable
        {
            get { return macroDetailsTable; }
        }

        public MacroDef_Table MacroDefTable
        {
            get
            {
                return macroDefTable;
            }
        }

        public WsMacro_Table WsMacroTable
        {
            get
            {
                return wsMacroTable;
            }
        }

        /// <summary>
        /// Built over the same table as the list, so the view and the wrappers read the same rows,
        /// but a filter or sort on the view leaves the list unchanged.
        /// </summary>
        public DataView MacroDetailsWsLinkDataView
        {
            get { return dataView; }
        }
        #endregion

        #region Private variables zzz

        private SP_Database spDatabase;
        private MacroDetails_Table macroDetailsTable;
        private MacroDef_Table macroDefTable;
        private WsMacro_Table wsMacroTable;
        private SP_DataTable dataTable;
        private DataView dataView;
        /// <summary>
        /// Starts at -1 and is replaced by the first step of the constructor, which runs even when
        /// an argument check then throws.
        /// </summary>
        private int CpyId = -1;
        #endregion

        #region Constructor, destructor zzz

        /// <summary>
        ///
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="spDatabase"></param>
        /// <param name="macroDetailsWsLinkDataTable"></param>
        public MacroDetailsWsViewLink_Table
        (
            int cpyId,
            SP_Database spDatabase,
            SP_DataTable macroDetailsWsLinkDataTable
        )
        {
            CpyId = cpyId;
            if (spDatabase == null)
            {
                throw new ArgumentNullException("spDatabase");
            }
            if (macroDetailsWsLinkDataTable == null)
            {
                throw new ArgumentNullException("macroDetailsWsLinkDataTable");
            }
            this.spDatabase = spDatabase;
            this.dataTable = macroDetailsWsLinkDataTable;
            this.dataView = new DataView(macroDetailsWsLinkDataTable);
            // Must run after spDatabase is assigned, because LoadSpTables registers the loaded
            // tables with it; the list is filled only after that.
            LoadSpTables();
            PopulateGenericBindingList();
        }

        #endregion

        #region Public methods zzz

        /// <summary>
        /// Saves the datatable into the database, only if a database is attached.
        /// </summary>
        public void Save()
        {
            // Only macroDetailsTable goes to the factory; the view table behind the list and the
            // MacroDef and WsMacro tables are not part of this call.
            if (macroDetailsTable != null) MacroDetails_Factory.Save(macroDetailsTable);
        }

        /// <summary>
        /// Remove all tables from the database.
        /// </summary>
        public void RemoveFromDatabase()
        {
            // The constructor rejects a null database, so a null here means an earlier call
            // already detached the tables.
            if (spDatabase == null)
            {
                throw new InvalidOperationException();
            }
            // When the database is already disposed, nothing is detached and the reference is
            // kept.
            if (spDatabase.IsDisposed == false)
            {
                if (spDatabase.Contains(macroDefTable)) spDatabase.Remove(macroDefTable);
                if (spDatabase.Contains(wsMacroTable)) spDatabase.Remove(wsMacroTable);
                if (spDatabase.Contains(macroDetailsTable)) spDatabase.Remove(macroDetailsTable);
                // Once the tables are gone, DataSetMode is turned off and dbcExecAfterLastTable is
                // emptied before the reference is dropped.
                spDatabase.DataSetMode = false;
                spDatabase.dbcExecAfterLastTable.Clear();
                spDatabase = null;
            }
        }
        #endregion

        #region Private methods zzz

        private void LoadSpTables()
        {
            // Each factory fetches the company's rows by CpyId on its own, separately from the
            // view query.
            macroDefTable = MacroDef_Factory.GetByCpyId(CpyId);
            macroDetailsTable = MacroDetails_Factory.GetByCpyId(CpyId);
            wsMacroTable = WsMacro_Factory.GetByCpyId(CpyId);
            // Tables are added in the order MacroDef, WsMacro, MacroDetails, each one only when
            // Contains reports it absent.
            if (spDatabase.Contains(macroDefTable) == false) spDatabase.Add(macroDefTable);
            if (spDatabase.Contains(wsMacroTable) == false) spDatabase.Add(wsMacroTable);
            if (spDatabase.Contains(macroDetailsTable) == false) spDatabase.Add(macroDetailsTable);
            if (spDatabase.Contains(wsMacroTable) == false) spDatabase.AddDependency(wsMacroTable,
                new string[] { "MACD_ID" }, macroDefTable, new string[] { "MACD_ID" }, "");
            if (spDatabase.Contains(macroDetailsTable) == false)
            {
                spDatabase.Add(macroDetailsTable);
                spDatabase.AddDependency(macroDetailsTable,
                new string[] { "MACD_ID" },
                macroDefTable, new string[] { "MACD_ID" }, "");
            }
        }

        private void PopulateGenericBindingList()
        {
            Log.WriteLog(LogEventType.mark1, "Loading ", "PopulateGenericBindingList", ""); // require for in-dept  file logging...
            try
            {
                // BeginProcess and EndProcess bracket the refill; on an exception EndProcess is
                // skipped, and the error is logged and rethrown.
                BeginProcess();
                // Clearing first makes a repeat call replace the list's contents rather than
                // append to them.
                this.Clear();
                foreach (SP_DataRow dataRow in dataTable.Rows)
                {
                    // Each wrapper holds the data row itself, so edits through the list show in
                    // the view table and in dataView.
                    MacroDetailsWsViewLink_Row row = new MacroDetailsWsViewLink_Row(dataRow);
                    this.Add(row);
                }
                EndProcess();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Could Not Load " + "Macro Details View", "PopulateGenericBindingList", false);
                // Rethrowing keeps the original stack trace.
                throw;
            }
            Log.WriteLog(LogEventType.mark1, "Loaded ", "PopulateGenericBindingList", ""); // require for in-dept  file logging...
        }
        #endregion
    }
}
