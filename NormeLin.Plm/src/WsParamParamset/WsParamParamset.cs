/*
 * Holds key/value parameters per workstation: a bindable table type, a static factory that loads,
 * deletes and saves rows through the PlmMain connection, and a row type with property accessors.
 * Every factory query, including GetByWsIdAndName and SetAll, stores its data adapter in one
 * shared static field. Save writes a table through whichever adapter is there now, so a table
 * loaded earlier is saved through a later load's adapter. The table's GoFactorySave hands itself
 * to that Save. Rows added through binding are built by OnAddingNew and get their defaults from
 * the row's SetDefaultValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.WsParamParamset
{
    public class WsParamParamset_Table : Table<WsParamParamset_Row>
    {
        /// <summary>
        /// Wraps a table already filled by a factory query. AllowNew lets bound lists add rows,
        /// which OnAddingNew then supplies.
        /// </summary>
        public WsParamParamset_Table(SP_DataTable dt) : base(dt)
        {
            AllowNew = true;
        }
        public WsParamParamset_Table()
        {
            AllowNew = true;
        }
        /// <summary>
        /// The key is WS_ID with WSPP_KEY, so a workstation holds at most one value per key.
        /// WSPP_CAT and WSPP_VAL are plain columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "WsParamParamset";
            CreateColumn(new string[] { "WS_ID", "WSPP_KEY", "WSPP_CAT", "WSPP_VAL" });
            CreateKey(new string[] { "WS_ID", "WSPP_KEY" });
            CreateStandardColumn(new string[] { "Nom", "Description", "RowsStatus", "DateLastUpdate" });
        }
        /// <summary>
        /// When no handler has supplied an object, builds a row on the underlying table, whose
        /// constructor sets defaults. It registers that row with NewRow before the base handler
        /// runs.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            if (e.NewObject == null)
            {
                var row = new WsParamParamset_Row(GetTable());
                NewRow(row);
                e.NewObject = row;
            }
            base.OnAddingNew(e);
        }
        protected override void GoFactorySave()
        {
            WsParamParamset_Factory.Save(this);
        }
    }
    public static class WsParamParamset_Factory
    {
        /// <summary>
        /// Shared by every method here: each query replaces it, and Save uses whichever one it
        /// holds at that moment.
        /// </summary>
        private static DbDataAdapter _sqlAdapter;

        public static WsParamParamset_Table GetEmptyTable()
        {
            return new WsParamParamset_Table(ConnexionManager.PlmMain.GetEmptyDataTable("WsParamParamset", ref _sqlAdapter));
        }

        public static WsParamParamset_Table GetAll()
        {
            return new WsParamParamset_Table(ConnexionManager.PlmMain.GetSPAll("WsParamParamset", ref _sqlAdapter));
        }

        /// <summary>
        /// Returns WSPP_VAL only when exactly one row matches. No match, several matches, or a
        /// failure (which is logged) gives an empty string. The key is sent as a fixed-length
        /// string parameter, and this lookup also replaces the shared adapter.
        /// </summary>
        public static string GetByWsIdAndName(int wsId, string name)
        {
            try
            {
                var cmdText
                    = "SELECT [WSPP_VAL] " + System.Environment.NewLine
                      + " from PlmPce..WsParamParamset " + System.Environment.NewLine
                      + " WHERE  [WS_ID] = @WS_ID " + System.Environment.NewLine
                      + " and [WSPP_KEY] = @NAME "
                      + System.Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
                SP_DataTable table = null;
                ConnexionManager.PlmMain.AddParameter(cmd, "WS_ID", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(cmd, "NAME", DbType.StringFixedLength, name);
                _sqlAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                return table != null && table.Rows.Count == 1
                    ? table.Rows[0]["WSPP_VAL"].ToStringValue()
                    : string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WsParamParamset_Factory.GetByWsIdAndName", "", false);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns null rather than an empty table when the query throws, so callers must check the
        /// result. The failure is only logged.
        /// </summary>
        public static WsParamParamset_Table GetByWsId(int wsId)
        {
            try
            {
                var cmdText
                    = "SELECT [WS_ID],[WSPP_KEY],[WSPP_CAT] ,[WSPP_VAL],[WSPP_V_MIN],[WSPP_V_MAX] " + System.Environment.NewLine
                      + " from PlmPce..WsParamParamset " + System.Environment.NewLine
                      + " WHERE  [WS_ID] = @WS_ID "
                      + System.Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
                SP_DataTable table = null;
                ConnexionManager.PlmMain.AddParameter(cmd, "WS_ID", DbType.Int32, wsId);
                _sqlAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                return new WsParamParamset_Table(table);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WsParamParamset_Factory.GetByWsId", "", false);
                return null;
            }
        }
        /// <summary>
        /// Finds parameters through the workstations whose CPY_ID is the given id. The inner joins
        /// drop rows whose copied record has no matching operation. Rows come sorted by key and
        /// also carry the workstation's WS_CAD_LOCAL_DFLT. Returns null on failure, as GetByWsId
        /// does.
        /// </summary>
        public static WsParamParamset_Table GetByCpyId(int cpyId)
        {
            try
            {
                var cmdText
                    = ""
                      + "select  wpp.ws_id, wpp.WSPP_KEY, wpp.WSPP_VAL, ws.WS_CAD_LOCAL_DFLT, wpp.WSPP_CAT, wpp.WSPP_V_MIN, wpp.WSPP_V_MAX " + System.Environment.NewLine
                      + "from PlmPce..WsParamParamset wpp " + System.Environment.NewLine
                      + "join PlmPce..WkshopStation ws on wpp.ws_id = ws.WS_ID " + System.Environment.NewLine
                      + "join PlmPce..Copied c on ws.CPY_ID = c.cpy_id " + System.Environment.NewLine
                      + "join PlmPce..Operation o on c.O_ID = o.O_ID " + System.Environment.NewLine
                      + "where c.cpy_id = @CPY_ID " + System.Environment.NewLine
                      + "order by WSPP_KEY asc "
                      + System.Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
                SP_DataTable table = null;
                ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", DbType.Int32, cpyId);
                _sqlAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                return new WsParamParamset_Table(table);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WsParamParamset_Factory.GetByCpyId", "", false);
                return null;
            }
        }

        /// <summary>
        /// Fills the given table with every row and replaces the shared adapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("WsParamParamset",
                ref _sqlAdapter));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("WsParamParamset");
        }

        /// <summary>
        /// Unlike the loaders, this does not catch exceptions, so a database error reaches the
        /// caller.
        /// </summary>
        public static void DeleteByWsId(int WsId)
        {
            var cmd = ConnexionManager.PlmMain.GetCommand("DELETE FROM PlmPce..WsParamParamset WHERE  ( WS_ID = @WS_ID ) ");
            ConnexionManager.PlmMain.AddParameter(cmd, "WS_ID", DbType.Int32, WsId);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("WsParamParamset");
        }

        /// <summary>
        /// Uses the adapter left by the most recent query. For example, after GetByWsId(5) and then
        /// GetByCpyId(2), saving the first table goes through the second query's adapter.
        /// </summary>
        public static void Save(WsParamParamset_Table tblWsParamParamset)
        {
            ConnexionManager.PlmMain.SaveTable(_sqlAdapter, tblWsParamParamset);
        }
    }

    [System.Diagnostics.DebuggerDisplay("WS_ID={this.WS_ID}, WSPP_KEY={this.WSPP_KEY}, WSPP_CAT={this.WSPP_CAT}, WSPP_VAL={this.WSPP_VAL}")]
    public class WsParamParamset_Row : Row, IReadOnlyPropertyObject
    {
        public object WS_ID
        {
            get => this["WS_ID"];
            set => this["WS_ID"] = value;
        }

        public object WSPP_KEY
        {
            get => this["WSPP_KEY"];
            set => this["WSPP_KEY"] = value;
        }

        public object WSPP_CAT
        {
            get => this["WSPP_CAT"];
            set => this["WSPP_CAT"] = value;
        }

        public object WSPP_VAL
        {
            get => this["WSPP_VAL"];
            set => this["WSPP_VAL"] = value;
        }

        public object WSPP_V_MIN
        {
            get => this["WSPP_V_MIN"];
            set => this["WSPP_V_MIN"] = value;
        }
        public object WSPP_V_MAX
        {
            get => this["WSPP_V_MAX"];
            set => this["WSPP_V_MAX"] = value;
        }

        public WsParamParamset_Row(DataRow dtRow) : base(dtRow)
        { }
        /// <summary>
        /// Only this constructor, used for new rows, sets defaults. Rows wrapped from an existing
        /// DataRow keep their stored values.
        /// </summary>
        public WsParamParamset_Row(DataTable dt) : base(dt)
        {
            SetDefaultValue();
        }
        /// <summary>
        /// The creation and modification fields both get the current user and the current time.
        /// RowsStatus and DateLastUpdate start at 0.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["CreationId"] = CurrentUser.ID;
            this["CreationDate"] = DateTime.Now;
            this["ModificationId"] = CurrentUser.ID;
            this["ModificationDate"] = DateTime.Now;
            this["RowsStatus"] = 0;
            this["DateLastUpdate"] = 0;
        }

        /// <summary>
        /// WSPP_KEY and WSPP_CAT are read-only, while WS_ID, WSPP_VAL and any other name give
        /// false.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return new List<string>
            {
                "WSPP_KEY",
                "WSPP_CAT"
            }.Contains(PropertyName)
                ? true
                : false;
        }

        /// <summary>
        /// Every row may be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return true;
        }
    }
}
