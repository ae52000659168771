/*
 * Builds a sortable, bindable list of macro view entries for one workstation, or for a whole
 * company when the workstation id is -1. The constructor loads the source tables through their
 * factories, can register them with a shared SP_Database, and then builds the list. Each entry
 * joins one row of the macro-info table with its matching detail rows, their macro row and, when
 * loaded, their position and technology rows. A database cancel rebuilds the list, and removing an
 * entry deletes the rows behind it. Save writes the dependent tables before the detail and macro
 * tables.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.WsMacro
{
    /// <summary>
    /// Entries are rebuilt from the loaded tables, so they are only as current as the last
    /// UpdateCollection call.
    /// </summary>
    public class WsMacroViewInfo_Table : SortableBindingList<WsMacroViewInfo_Row>
    {
        /// <summary>
        /// A value of -1 means "no workstation": the constructor then loads macro, detail, position
        /// and technology rows by company id instead.
        /// </summary>
        private int wsId = -1;
        private int cpyId = -1;
        /// <summary>
        /// Set only by AddTables; it stays null when no database was passed, and RemoveFromDataBase
        /// does nothing in that case.
        /// </summary>
        private SP_Database dataBase;

        /// <summary>
        /// Drives UpdateCollection. Each of its rows that has matching detail rows becomes one
        /// entry. It is never registered with the database or saved here.
        /// </summary>
        private SP_DataTable dt_WsMacDetail;
        private WsMacroDetails_Table dt_WsMacroDetails;
        private WsMacroPosition_Table dt_WsMacroPosition;
        private WsMacroTechnology_Table dt_WsMacroTechnology;
        private WsMacro_Table dt_WsMacro;
        private MacroDetails_Table dt_MacroDetails;

        /// <summary>
        /// When one of these flags is false, the matching table field stays null, which is why Save
        /// and RemoveFromDataBase test the tables for null.
        /// </summary>
        private bool withWsMacroPosition;
        private bool withWsMacroTechnology;
        private bool withMacroDetails;

        /// <summary>
        /// Column names published for callers that bind or read entry columns.
        /// </summary>
        public const string WSMAC_ID = "WSMAC_ID";
        public const string WSMACD_CAT = "WSMACD_CAT";
        public const string MACF_NAM = "MACF_NAM";
        public const string WSMACT_DELTA = "WSMACT_DELTA";
        public const string TECH_OXYCUTTING_ENABLED = "TECH_OXYCUTTING_ENABLED";
        public const string TECH_OXYCUTTING_DEFAULT = "TECH_OXYCUTTING_DEFAULT";
        public const string TECH_OXYCUTTING_POSSIBLE = "TECH_OXYCUTTING_POSSIBLE";
        public const string TECH_PLASMA_ENABLED = "TECH_PLASMA_ENABLED";
        public const string TECH_PLASMA_DEFAULT = "TECH_PLASMA_DEFAULT";
        public const string TECH_PLASMA_POSSIBLE = "TECH_PLASMA_POSSIBLE";
        public const string TECH_MILLING_ENABLED = "TECH_MILLING_ENABLED";
        public const string TECH_MILLING_DEFAULT = "TECH_MILLING_DEFAULT";
        public const string TECH_MILLING_POSSIBLE = "TECH_MILLING_POSSIBLE";
        public const string TECH_NOTCH_ENABLED = "TECH_NOTCH_ENABLED";
        public const string TECH_NOTCH_DEFAULT = "TECH_NOTCH_DEFAULT";
        public const string TECH_NOTCH_POSSIBLE = "TECH_NOTCH_POSSIBLE";

        /// <summary>
        /// The order is load, then register, then build, because UpdateCollection reads every table
        /// loaded above it. The connection object is passed unchanged to each factory call.
        /// </summary>
        public WsMacroViewInfo_Table(SP_Database normeLinBase, int wsId, int cpyId, bool withWsMacroPosition = true, bool withWsMacroTechnology = true, bool withMacroDetails = true, ConnectionMsSql cnxObject = null)
        {
            this.wsId = wsId;
            this.cpyId = cpyId;
            this.withWsMacroPosition = withWsMacroPosition;
            this.withWsMacroTechnology = withWsMacroTechnology;

            this.withWsMacroPosition = withWsMacroPosition;
            this.withMacroDetails = withMacroDetails;

            // The info query always receives both ids, unlike the tables below, which choose
            // between workstation and company.
            this.dt_WsMacDetail = WsMacroDetails_Factory.GetMacrosInfos(this.wsId, this.cpyId, cnxObject);
            this.dt_WsMacro = wsId != -1 ? WsMacro_Factory.GetByWsId(this.wsId, cnxObject) : WsMacro_Factory.GetByCpyId(this.cpyId, cnxObject);
            this.dt_WsMacroDetails = wsId != -1 ? WsMacroDetails_Factory.GetByWsIdExtended(this.wsId, cnxObject) : WsMacroDetails_Factory.GetAllExtended(this.cpyId, cnxObject);

            if (this.withWsMacroPosition)
            {
                this.dt_WsMacroPosition = wsId != -1 ? WsMacroPosition_Factory.GetByWsId(this.wsId, cnxObject) : WsMacroPosition_Factory.GetByCpyId(this.cpyId, cnxObject);
            }
            if (this.withWsMacroTechnology)
            {
                this.dt_WsMacroTechnology = wsId != -1 ? WsMacroTechnology_Factory.GetByWsId(this.wsId, cnxObject) : WsMacroTechnology_Factory.GetByCpyId(this.cpyId, cnxObject);
            }
            if (this.withMacroDetails)
            {
                // The distinct WSMACD_ID values of the loaded detail rows decide which
                // macro-detail rows are fetched, so only rows tied to these details are loaded.
                var macIDs = this.dt_WsMacroDetails.Select(r => r.WSMACD_ID.ToInt32(0)).Distinct().ToHashSet();
                this.dt_MacroDetails = MacroDetails_Factory.GetByWsmacdIds(macIDs, cnxObject);
            }
            // Without a database the tables stay standalone, and no cancel handlers are attached.
            if (normeLinBase != null)
            {
                this.AddTables(normeLinBase);
            }
            this.UpdateCollection();
        }

        #region "Data bases"
        /// <summary>
        /// DataSetMode is switched on before any table is added. The macro and detail tables are
        /// always added and linked to each other. Optional tables are added only when loaded, and
        /// all of them are added before the optional links are created. The cancel handlers are
        /// attached last, and the database is kept so RemoveFromDataBase can undo all of this.
        /// </summary>
        private void AddTables(SP_Database a)
        {
            if (a == null)
            {
                throw new ArgumentNullException(/*37833*/lm.iwe(448768));
            }
            a.DataSetMode = true;
            a.Add(this.dt_WsMacro);
            a.Add(this.dt_WsMacroDetails);
            a.AddDependency(this.dt_WsMacroDetails, new string[] { lm.iwe(448826) }, this.dt_WsMacro, new string[] { lm.iwe(448826) }, "");
            if (this.withWsMacroPosition)
            {
                a.Add(this.dt_WsMacroPosition);
            }
            if (this.withWsMacroTechnology)
            {
                a.Add(this.dt_WsMacroTechnology);
            }
            if (this.withMacroDetails)
            {
                a.Add(this.dt_MacroDetails);
            }
            // Position and technology tables are linked to the detail table using the same key
            // name on both sides, and only after every table is present in the database.
            if (this.withWsMacroPosition)
            {
                a.AddDependency(this.dt_WsMacroPosition, new string[] { /*37530*/lm.iwe(448760) }, this.dt_WsMacroDetails, new string[] { /*37530*/lm.iwe(448760) }, "");//parent table ,parent key, child table, child foreign key, foreign key name 

            }
            if (this.withWsMacroTechnology)
            {
                a.AddDependency(this.dt_WsMacroTechnology, new string[] { /*37530*/lm.iwe(448760) }, this.dt_WsMacroDetails, new string[] { /*37530*/lm.iwe(448760) }, "");//parent table ,parent key, child table, child foreign key, foreign key name 
            }
            // Lets a database-wide cancel restore this list from the reverted tables.
            a.BeforeCancel += this.dataBase_BeforeCancel;
            a.AfterCancel += this.dataBase_AfterCancel;
            this.dataBase = a;
        }
        /// <summary>
        /// Clears and refills the list between BeginProcess and EndProcess. Any failure is logged
        /// and rethrown, and the finally block still runs EndProcess. The closing log entry is
        /// written only after a successful rebuild.
        /// </summary>
        private void UpdateCollection()
        {
            Log.WriteLog(LogEventType.UPDATE, /*55717*/lm.iwe(448788), /*40206*/lm.iwe(448767), "");
            try
            {
                this.BeginProcess();
                this.Clear();

                // Detail rows are matched on three columns together. For example, an info row with
                // macro id 5, category A and name N collects every detail row whose three values
                // are also 5, A and N.
                foreach (SP_DataRow row in this.dt_WsMacDetail.Rows)
                {
                    var wsmacdRows = this.dt_WsMacroDetails.Where(wsMacDetailsRow => wsMacDetailsRow.WSMAC_ID.ToInt32(0) == row[/*5722*/lm.iwe(448555)].ToInt32(0) && wsMacDetailsRow.WSMACD_CAT.ToString() == row[/*3995*/lm.iwe(448565)].ToString() && wsMacDetailsRow.MACF_NAM.ToString() == row[/*37530*/lm.iwe(448541)].ToString()).ToArray();
                    // Info rows without any matching detail row produce no entry.
                    if (wsmacdRows.Length == 0)
                    {
                        continue;
                    }

                    // All matched rows share the same macro id because of the filter above, so the
                    // first one is enough.
                    var wsmacId = wsmacdRows.Select(wsMacDetailsRow => wsMacDetailsRow.WSMAC_ID).First().ToInt32(0);
                    var wsmacdIds = wsmacdRows.Select(wsMacroDetailRow => wsMacroDetailRow.WSMACD_ID.ToInt32(0)).ToHashSet();
                    // Can be null when no macro row with that id was loaded; RemoveItem then reads
                    // the id from the detail rows.
                    var wsMac = this.dt_WsMacro.FirstOrDefault(wsMacRow => wsMacRow.WSMAC_ID.ToInt32(0) == wsmacId);
                    // These arrays stay null when their table was not loaded, and the entry
                    // receives null.
                    WsMacroTechnology_Row[] wsMacTechnologyRows = null;
                    if (this.withWsMacroTechnology)
                    {
                        wsMacTechnologyRows = this.dt_WsMacroTechnology.Where(wsMacroTechnologyRow => wsmacdIds.Contains(wsMacroTechnologyRow.WSMACD_ID.ToInt32(0))).ToArray();
                    }
                    WsMacroPosition_Row[] wsMacPositionRows = null;
                    if (this.withWsMacroPosition)
                    {
                        wsMacPositionRows = this.dt_WsMacroPosition.Where(wsMacroPositionRow => wsmacdIds.Contains(wsMacroPositionRow.WSMACD_ID.ToInt32(0))).ToArray();
                    }
                    var wsMacRow = new WsMacroViewInfo_Row(row, this.wsId, wsMac, wsmacdRows, wsMacPositionRows, wsMacTechnologyRows);
                    this.Add(wsMacRow);
                }
            }
            catch (Exception er)
            {
                Log.WriteLog(er, /*40214*/lm.iwe(448780), /*40206*/lm.iwe(448767), false);
                throw;
            }
            finally
            {
                this.EndProcess();
            }
            Log.WriteLog(LogEventType.UPDATE, /*57591*/lm.iwe(448800), /*40206*/lm.iwe(448767), "");
        }

        /// <summary>
        /// Rebuilds from the tables as the cancel left them, then resets bindings so bound controls
        /// redraw the new entries.
        /// </summary>
        private void dataBase_AfterCancel(object sender, EventArgs e)
        {
            this.UpdateCollection();
            this.ResetBindings();
        }
        /// <summary>
        /// Runs BeginProcess before the database reverts its tables; the rebuild follows in the
        /// after-cancel handler.
        /// </summary>
        private void dataBase_BeforeCancel(object sender, EventArgs e)
        {
            this.BeginProcess();
        }
        /// <summary>
        /// If the database is already disposed, table removal is skipped, but the handlers are
        /// still detached and the reference dropped. Otherwise the tables are removed, DataSetMode
        /// is switched off and dbcExecAfterLastTable is cleared.
        /// </summary>
        public void RemoveFromDataBase()
        {
            if (this.dataBase == null)
            {
                return;
            }
            if (!this.dataBase.IsDisposed)
            {
                this.dataBase.Remove(this.dt_WsMacro);
                this.dataBase.Remove(this.dt_WsMacroDetails);
                if (this.dt_WsMacroPosition != null)
                {
                    this.dataBase.Remove(this.dt_WsMacroPosition);
                }
                if (this.dt_WsMacroTechnology != null)
                {
                    this.dataBase.Remove(this.dt_WsMacroTechnology);
                }
                if (this.dt_MacroDetails != null)
                {
                    this.dataBase.Remove(this.dt_MacroDetails);
                }
                this.dataBase.DataSetMode = false;
                this.dataBase.dbcExecAfterLastTable.Clear();
            }
            this.dataBase.BeforeCancel -= this.dataBase_BeforeCancel;
            this.dataBase.AfterCancel -= this.dataBase_AfterCancel;
            this.dataBase = null;
        }
        #endregion

        /// <summary>
        /// Returns -1 when the list was built for a company rather than a workstation.
        /// </summary>
        public int WS_ID
        {
            get
            {
                return this.wsId;
            }
        }

        #region "MISC"
        /// <summary>
        /// Writes position, technology and macro-detail rows first, then detail rows, then macro
        /// rows. Tables that were not loaded are skipped.
        /// </summary>
        public void Save()
        {
            if (this.dt_WsMacroPosition != null)
            {
                WsMacroPosition_Factory.Save(this.dt_WsMacroPosition);
            }
            if (this.dt_WsMacroTechnology != null)
            {
                WsMacroTechnology_Factory.Save(this.dt_WsMacroTechnology);
            }
            if (this.dt_MacroDetails != null)
            {
                MacroDetails_Factory.Save(this.dt_MacroDetails);
            }
            WsMacroDetails_Factory.Save(this.dt_WsMacroDetails);
            WsMacro_Factory.Save(this.dt_WsMacro);
        }
        #endregion

        #region requête B
        /// <summary>
        /// These properties return the instances the list was built from, not copies, so edits made
        /// through them change the list's source data. The position and technology tables are null
        /// when not loaded.
        /// </summary>
        public WsMacro_Table WsMacroTable
        {
            get
            {
                return this.dt_WsMacro;
            }
        }

        public WsMacroDetails_Table WsMacroDetailsTable
        {
            get
            {
                return this.dt_WsMacroDetails;
            }
        }

        public WsMacroPosition_Table WsMacroPositionTable
        {
            get
            {
                return this.dt_WsMacroPosition;
            }
        }

        public WsMacroTechnology_Table WsMacroTechnologyTable
        {
            get
            {
                return this.dt_WsMacroTechnology;
            }
        }

        /// <summary>
        /// Deletes the rows behind the entry before the entry itself is removed. Each row is looked
        /// up by primary key and removed only if it is still present, so rows already deleted are
        /// skipped.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            WsMacroDetails_Row[] wsMacDetailsRows;
            WsMacroPosition_Row[] wsMacPositionRows;
            WsMacroTechnology_Row[] wsMacTechnologyRows;
            // Without a macro row, the macro id is taken from the first detail row of the entry.
            var wsmacId = this[index].WsMacroRow != null ? this[index].WsMacroRow.WSMAC_ID.ToInt32(0) : this[index].WsMacroDetailsRows.Select(r => r.WSMAC_ID.ToInt32(0)).FirstOrDefault();
            wsMacDetailsRows = this[index].WsMacroDetailsRows;
            wsMacPositionRows = this[index].WsMacroPositionRows;
            wsMacTechnologyRows = this[index].WsMacroTechnologyRows;


            var wsmacdIds = wsMacDetailsRows.Select(r => r.WSMACD_ID.ToInt32(0)).ToHashSet();

            // A table that was not loaded gives a null array here, which becomes an empty set so
            // its loop below does nothing.
            var wsmacpIds = wsMacPositionRows != null ? wsMacPositionRows.Select(r => r.WSMACP_ID.ToInt32(0)).ToHashSet() : new HashSet<int>();
            var wsmactIds = wsMacTechnologyRows != null ? wsMacTechnologyRows.Select(r => r.WSMACT_ID.ToInt32(0)).ToHashSet() : new HashSet<int>();


            foreach (var wsmacpId in wsmacpIds)
            {
                var wsMacroPositionRow = this.dt_WsMacroPosition.FindPrimaryKey(wsmacpId);
                if (wsMacroPositionRow != null)
                {
                    this.dt_WsMacroPosition.Remove(wsMacroPositionRow);
                }
            }
            foreach (var wsmactId in wsmactIds)
            {
                var wsMacroTechnologyRow = this.dt_WsMacroTechnology.FindPrimaryKey(wsmactId);
                if (wsMacroTechnologyRow != null)
                {
                    this.dt_WsMacroTechnology.Remove(wsMacroTechnologyRow);
                }
            }
            // Detail rows are removed after the position and technology rows that point to them.
            foreach (var wsmacdId in wsmacdIds)
            {
                var wsMacDetailsRow = this.dt_WsMacroDetails.FindPrimaryKey(wsmacdId);
                if (wsMacDetailsRow != null)
                {
                    this.dt_WsMacroDetails.Remove(wsMacDetailsRow);
                }
            }
            // This count is taken after the deletes above. For example, if macro 5 also backs
            // another entry, its detail rows remain, the result is false and the macro row is
            // kept.
            var noMoreLocalMacDetFromThisWsMac = this.dt_WsMacroDetails.Where(wsMacroDetailsRow => wsMacroDetailsRow.WSMAC_ID.ToInt32(0) == wsmacId).Count() <= 0;

            if (this.dt_MacroDetails != null)
            {
                // Macro-detail rows whose default points to a removed detail row are kept, and
                // only that reference is set to null.
                var macdIds = this.dt_MacroDetails.Where(macdRow => wsmacdIds.Contains(macdRow.WSMACD_ID_DEFAULT.ToInt32(0))).Select(macdRow => macdRow.MACD_ID.ToInt32(0)).Distinct().ToHashSet();

                foreach (var macdId in macdIds)
                {
                    var macdRow = this.dt_MacroDetails.FindPrimaryKey(macdId);
                    if (macdRow != null)
                    {
                        macdRow.WSMACD_ID_DEFAULT = null;
                    }
                }
            }


            if (noMoreLocalMacDetFromThisWsMac)
            {
                var wsMacRow1 = this.dt_WsMacro.FindPrimaryKey(wsmacId);
                if (wsMacRow1 != null)
                {
                    this.dt_WsMacro.Remove(wsMacRow1);
                }
            }

            // Called last because every step above reads this[index].
            base.RemoveItem(index);
        }
        #endregion
    }
}
