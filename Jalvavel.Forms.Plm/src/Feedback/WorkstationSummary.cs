/*
 * Builds a summary of PLM records that fail cross-table checks by running one SQL query per item
 * kind and appending the results to rows keyed by workstation id. LoadWsMissmatchs is the entry
 * point: it makes sure row -1 exists, in workstation mode fills _wsIds and adds one row per
 * workstation, then runs the Write methods in a fixed order. Each Write method builds its SQL text
 * and passes it to one of two ReadMissmatchs overloads, which group the result values by key. The
 * Write method then appends each group to the matching list on that key's row. The _wsIds field is
 * shared state set before any Write method runs; both readers use it to fill the @WS_ID parameter
 * and to decide whether a row's key can come from a result column.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm.Ws;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Each key is a WS_ID value or -1. The Write methods reach rows through this[key], so every
    /// key a reader returns must already be in the dictionary.
    /// </summary>
    class WorkstationSummary: Dictionary<int, WorkstationSummaryRow>
    {
        /// <summary>
        /// List of workstation identifiers used to filter the queries
        /// </summary>
        HashSet<int> _wsIds;

        /// <summary>
        /// Load workstation summary list with missmatch items
        /// </summary>
        /// <param name="cpyId">Company identifier</param>
        /// <param name="defineWs">Define missmatch depending on the workstation</param>
        internal void LoadWsMissmatchs(int cpyId, bool defineWs)
        {
            // Key -1 collects the results that carry no workstation column, in both modes; a
            // second load on the same instance adds to the same row.
            if (!ContainsKey(-1))
            {
                Add(-1, new WorkstationSummaryRow());
            }
            // In workstation mode the summary gets one row per workstation and _wsIds becomes the
            // query filter. Otherwise the non-workstation query texts carry no @WS_ID at all.
            if (defineWs)
            {
                Ws_Table _wsTable = null;
                // With the ProductionManager feature present, the workstations come from
                // GetWsByCpyWithFeedback; without it, they come from GetByCompany for the same
                // company.
                if(ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    _wsTable = Ws_Factory.GetWsByCpyWithFeedback(cpyId);
                }
                else
                {
                    _wsTable = Ws_Factory.GetByCompany(cpyId, false);
                }

                // A null or empty table adds no workstation rows.
                if (_wsTable != null && _wsTable.Count > 0)
                {
                    // A new set replaces the filter left by an earlier load, so old ids are not
                    // mixed into this one.
                    _wsIds = new HashSet<int>();
                    foreach (Ws_Row _wsRow in _wsTable)
                    {
                        int _id = _wsRow.WS_ID.ToInt32();
                        // HashSet.Add returns false for an id already seen, so a workstation
                        // listed twice gets one row and the dictionary Add does not throw for a
                        // duplicate within this load.
                        if (_wsIds.Add(_id))
                        {
                            Add(_id, new WorkstationSummaryRow()
                            {
                                WsId = _id,
                                WsName = _wsRow.WS_NAM.ToTrim()
                            });
                        }
                    }
                }
            }
            else
            {
                // With no filter, both readers key every row to -1.
                _wsIds = null;
            }

            // The Write calls must come after the rows and _wsIds are set, because they read
            // _wsIds for the query parameter and index rows by key.
            WriteProjectMissmatchs(defineWs);
            WriteDrawingMissmatchs(defineWs);
            WriteAssemblyMissmatchs(defineWs);
            WritePartMissmatchs(defineWs);
            WriteProfileMissmatchs(defineWs);
            WriteMaterialMissmatchs(defineWs);
            WriteTreatmentMissmatchs(defineWs);
            WriteMefMissmatchs(defineWs);
            WriteBarMissmatchs(defineWs);
            WriteEmployeeMissmatchs(defineWs);
            // The nesting check runs only in workstation mode.
            if (defineWs)
            {
                WriteWsMissmatchs();
            }
        }

        /// <summary>
        /// Execute query and read rows including list identifier. If have identifier store it on the summary list
        /// </summary>
        /// <param name="sqlQuery">Query to execute</param>
        /// <param name="list">List to update</param>
        /// <returns>Returns the number of row readed by the query</returns>
        private int ReadMissmatchs(string sqlQuery, ref Dictionary<int, List<string>> list)
        {
            // The command is built from the text alone; @WS_ID is the only parameter ever added.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // CommandTimeout is in seconds, so each query may run for up to five minutes.
            cmd.CommandTimeout = 300;
            // This is a plain text match, so any query text that mentions @WS_ID gets the integer
            // list bound to it.
            if (sqlQuery.Contains("@WS_ID"))
            {
                // Starting from {-1} keeps the bound list non-empty when no workstation filter
                // exists.
                HashSet<int> _ids = new HashSet<int>(){ -1 };
                if (_wsIds != null && _wsIds.Count > 0)
                {
                    // This uses the field's own set, not a copy of it.
                    _ids = _wsIds;
                }
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@WS_ID", _ids);
            }
            int _rowCount = 0;
            // The ref parameter lets a caller pass null and get a new dictionary back. A non-null
            // dictionary is cleared, so results never build up across calls that share it.
            if (list == null)
            {
                list = new Dictionary<int, List<string>>();
            }
            else
            {
                list.Clear();
            }
            using (DbDataReader rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    int _wsId = -1;
                    // Rows go to their workstation only when a filter exists and the query returns
                    // a second column. Otherwise every row goes to key -1, the key added in
                    // both modes.
                    if (_wsIds != null && _wsIds.Count > 0 && rd.FieldCount > 1)
                    {
                        _wsId = rd.GetInt32(1);
                    }

                    // A null or DBNull first column stores nothing but still counts toward the
                    // returned total. For example, 5 rows with 2 nulls return 5 and store 3
                    // values.
                    if (!rd[0].IsNullOrDbNull())
                    {
                        List<string> _list = null;
                        // An existing null entry is handled like a missing key and replaced by a
                        // new list.
                        if (list.TryGetValue(_wsId, out _list) && _list != null)
                        {
                            _list.Add(rd.GetString(0));
                        }
                        else
                        {
                            _list = new List<string>() { rd.GetString(0) };
                        }
                        // The write-back is needed when a new list was created; for an existing
                        // list it stores the same reference again.
                        list[_wsId] = _list;
                    }
                    _rowCount++;
                }
                rd.Close();
            }
            // The Write methods ignore this count.
            return _rowCount;
        }

        /// <summary>
        /// Execute query and read rows include list identifier. If have list identifier store it on the summary list
        /// </summary>
        /// <param name="sqlQuery">Query to load</param>
        /// <param name="list">List to update</param>
        /// <returns>Returns the row count loaded</returns>
        private int ReadMissmatchs(string sqlQuery, ref Dictionary<int, List<ComDependantItem>> list)
        {
            // The flow matches the string overload. Here each row becomes a ComDependantItem built
            // from column 0 read as an int and columns 1 and 2 read as strings, and the key comes
            // from column 3 only when the result has more than three columns.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            cmd.CommandTimeout = 300;
            if (sqlQuery.Contains("@WS_ID"))
            {
                HashSet<int> _ids = new HashSet<int>(){ -1 };
                if (_wsIds != null && _wsIds.Count > 0)
                {
                    _ids = _wsIds;
                }
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@WS_ID", _ids);
            }
            int _rowCount = 0;
            if (list == null)
            {
                list = new Dictionary<int, List<ComDependantItem>>();
            }
            else
            {
                list.Clear();
            }
            using (DbDataReader rd = cmd.ExecuteReader())
            {
                while (rd.Read())
                {
                    int _wsId = -1;
                    if (_wsIds != null && _wsIds.Count > 0 && rd.FieldCount > 3)
                    {
                        _wsId = rd.GetInt32(3);
                    }

                    List<ComDependantItem> _list = null;
                    // Rows are not checked for DBNull here, so each row read produces exactly one
                    // item.
                    ComDependantItem _item = new ComDependantItem(rd.GetInt32(0), rd.GetString(1), rd.GetString(2));
                    if (list.TryGetValue(_wsId, out _list) && _list != null)
                    {
                        _list.Add(_item);
                    }
                    else
                    {
                        _list = new List<ComDependantItem>() { _item };
                    }
                    list[_wsId] = _list;
                    _rowCount++;
                }
                rd.Close();
            }
            return _rowCount;
        }

        /// <summary>
        /// Write the nesting missmatchs by workstation
        /// </summary>
        private void WriteWsMissmatchs()
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT NST_NUM"); 
            _sqlQuery.AppendLine("FROM dbo.MEF_NESTTBL");
            // The derived table wsMx finds, for each VECGRP_ID, the highest SEQ among VPP_VERECO
            // rows at the selected workstations with TYP_FLG = 0.
            _sqlQuery.AppendLine("LEFT OUTER JOIN (SELECT VECGRP_ID, maxSeq = MAX(SEQ) FROM dbo.VPP_VERECO WHERE WS_ID IN (@WS_ID) AND TYP_FLG = 0 GROUP BY VECGRP_ID) wsMx ON wsMx.VECGRP_ID = MEF_NESTTBL.GRP_CPLID");
            // This join fetches the VPP_VERECO row that carries that highest SEQ, pairing each
            // nest with the latest matching record of its group.
            _sqlQuery.AppendLine("LEFT OUTER JOIN dbo.VPP_VERECO ON VPP_VERECO.VECGRP_ID = wsMx.VECGRP_ID AND VPP_VERECO.SEQ = wsMx.maxSeq");
            // Testing VPP_VERECO.WS_ID here drops nests that have no matching record, because the
            // outer joins leave NULL there and NULL fails IN. Only nests with a MEW other than
            // zero remain.
            _sqlQuery.AppendLine("WHERE MEF_NESTTBL.MEW <> 0 AND VPP_VERECO.WS_ID IN (@WS_ID)");
            _sqlQuery.AppendLine("ORDER BY MEF_NESTTBL.NST_NUM");
            _dico = new Dictionary<int, List<string>>();
            // The query selects only NST_NUM, so the reader keys every nest under -1, even in
            // workstation mode.
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                // The indexer throws KeyNotFoundException for a key that is not in the summary.
                // Row -1 is always present because LoadWsMissmatchs adds it first.
                this[item.Key].WorkstationMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the project missmatchs
        /// </summary>
        private void WriteProjectMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT PRJ_ID");
            _sqlQuery.AppendLine("FROM dbo.PRJ_PRJTBL");
            // In workstation mode, project ids are compared with the workstation id list.
            // Otherwise the query keeps projects with no PDT_PRDTBL row; under SQL rules, a NULL
            // PRJ_ID in PDT_PRDTBL makes NOT IN match no project at all.
            _sqlQuery.AppendLine(defineWs ? "WHERE PRJ_ID IN (@WS_ID)" : "WHERE PRJ_ID NOT IN (SELECT PRJ_ID FROM dbo.PDT_PRDTBL)");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].ProjectMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the drawing missmatchs
        /// </summary>
        private void WriteDrawingMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<ComDependantItem>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            // Column order matters: the ComDependantItem reader takes column 0 as an int and
            // columns 1 and 2 as strings.
            _sqlQuery.AppendLine("SELECT DRG_NUM, PRJ_ID, MOD_VAL");
            _sqlQuery.AppendLine("FROM dbo.DRG_DRGTBL");
            // PRJ_ID = PRJ_ID holds for every non-null PRJ_ID, so that term only excludes rows
            // with a NULL project. The remaining filters are the same as in the project query.
            _sqlQuery.AppendLine(defineWs ? "WHERE PRJ_ID = PRJ_ID AND PRJ_ID IN (@WS_ID)" : "WHERE PRJ_ID NOT IN (SELECT PRJ_ID FROM dbo.PDT_PRDTBL)");
            _sqlQuery.AppendLine("ORDER BY DRG_NUM");
            _dico = new Dictionary<int, List<ComDependantItem>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].DrawingMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the assembly missmatchs
        /// </summary>
        private void WriteAssemblyMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<ComDependantItem>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT MOD_NUM, PRJ_ID, MOD_VAL");
            _sqlQuery.AppendLine("FROM dbo.MOD_MODTBL");
            // Same project filters as the drawing query, applied to MOD_MODTBL.
            _sqlQuery.AppendLine(defineWs ? "WHERE PRJ_ID = PRJ_ID AND PRJ_ID IN (@WS_ID)" : "WHERE PRJ_ID NOT IN (SELECT PRJ_ID FROM dbo.PDT_PRDTBL)");
            _sqlQuery.AppendLine("ORDER BY MOD_NUM");
            _dico = new Dictionary<int, List<ComDependantItem>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach (var item in _dico)
            {
                this[item.Key].AssemblyMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the part missmatchs
        /// </summary>
        private void WritePartMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<ComDependantItem>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT PAR_NUM, PRJ_ID, MOD_VAL");
            _sqlQuery.AppendLine("FROM dbo.PAR_PARTBL");
            // Same project filters again, applied to PAR_PARTBL and ordered by part number.
            _sqlQuery.AppendLine(defineWs ? "WHERE PRJ_ID = PRJ_ID AND PRJ_ID IN (@WS_ID)" : "WHERE PRJ_ID NOT IN (SELECT PRJ_ID FROM dbo.PDT_PRDTBL)");
            _sqlQuery.AppendLine("ORDER BY PAR_NUM");
            _dico = new Dictionary<int, List<ComDependantItem>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].PartMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the profile missmatchs
        /// </summary>
        private void WriteProfileMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder(); 
            _sqlQuery.AppendLine("SELECT PRF_NUM");
            _sqlQuery.AppendLine("FROM dbo.PRF_PRFTBL");
            // Here the compared column is PSD: against the workstation ids, or, outside
            // workstation mode, against the PLN_NUM values in PDT_PRDTBL.
            _sqlQuery.AppendLine(defineWs ? "WHERE PSD IN (@WS_ID)" : "WHERE PSD NOT IN (SELECT PLN_NUM FROM dbo.PDT_PRDTBL)");
            _sqlQuery.AppendLine("ORDER BY PRF_NUM");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].ProfileMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the raw material missmatchs
        /// </summary>
        private void WriteMaterialMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT DML_DETMOTBL.PRF_NUM");
            _sqlQuery.AppendLine("FROM dbo.DML_DETMOTBL LEFT OUTER JOIN dbo.PRF_PRFTBL ON DML_DETMOTBL.PRF_NUM = PRF_PRFTBL.PRF_NUM");
            // Only rows with a null MAT_NUM are kept. The LEFT OUTER JOIN keeps DML_DETMOTBL rows
            // even when no profile has the same PRF_NUM.
            _sqlQuery.AppendLine("WHERE MAT_NUM Is NULL");
            if(defineWs)
            {
                // The filter goes after the WHERE line, so it must begin with AND.
                _sqlQuery.AppendLine("AND PSD IN (@WS_ID)");
            }
            // Grouping returns each PRF_NUM value at most once.
            _sqlQuery.AppendLine("GROUP BY DML_DETMOTBL.PRF_NUM");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].MaterialMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the treatment missmatchs
        /// </summary>
        private void WriteTreatmentMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT XPT_EXPTBL.PAR_NUM");
            _sqlQuery.AppendLine("FROM dbo.XPT_EXPTBL LEFT OUTER JOIN dbo.PAR_PARTBL ON XPT_EXPTBL.PAR_NUM = PAR_PARTBL.PAR_NUM");
            // Same shape as the material query: XPT_EXPTBL rows with a null TRT_NUM, optionally
            // filtered by PRJ_ID, with one row per part number.
            _sqlQuery.AppendLine("WHERE TRT_NUM Is NULL");
            if(defineWs)
            {
                _sqlQuery.AppendLine("AND PRJ_ID IN (@WS_ID)");
            }
            // Grouping returns each PAR_NUM value at most once.
            _sqlQuery.AppendLine("GROUP BY XPT_EXPTBL.PAR_NUM");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].TreatmentMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the nesting file missmatchs
        /// </summary>
        private void WriteMefMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT MEF_NUM");
            _sqlQuery.AppendLine("FROM dbo.MEF_NESTTBL");
            // Keeps nesting rows whose MEF_NUM is non-empty and matches neither an assembly number
            // nor a drawing number.
            _sqlQuery.AppendLine("WHERE Mef_NUM <> '' AND MEF_NUM NOT IN (SELECT MOD_NUM FROM dbo.MOD_MODTBL) AND MEF_NUM NOT IN (SELECT DRG_NUM FROM dbo.DRG_DRGTBL)");
            if(defineWs)
            {
                _sqlQuery.AppendLine("AND PSD IN (@WS_ID)");
            }
            _sqlQuery.AppendLine("ORDER BY MEF_NUM");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].MefMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the bar missmatchs
        /// </summary>
        private void WriteBarMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT BAR_NUM");
            // The comma join together with BAR_NUM = PRF_NUM keeps only bars that have a profile
            // row with the same number. The bar number must also be non-empty and must not be a
            // part number.
            _sqlQuery.AppendLine("FROM dbo.BAR_BARTBL, dbo.PRF_PRFTBL");
            // The workstation filter is added only in workstation mode.
            _sqlQuery.AppendLine("WHERE BAR_NUM <> '' AND BAR_NUM NOT IN (SELECT PAR_NUM FROM dbo.PAR_PARTBL) AND BAR_NUM = PRF_NUM");
            if(defineWs)
            {
                _sqlQuery.AppendLine("AND PSD IN (@WS_ID)");
            }
            _sqlQuery.AppendLine("ORDER BY BAR_NUM");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                this[item.Key].BarMissmatchList.AddRange(item.Value);
            }
        }

        /// <summary>
        /// Write the employee missmatchs
        /// </summary>
        private void WriteEmployeeMissmatchs(bool defineWs = true)
        {
            Dictionary<int, List<string>> _dico;
            StringBuilder _sqlQuery = new StringBuilder();
            _sqlQuery.AppendLine("SELECT EMP_NUM");
            _sqlQuery.AppendLine("FROM dbo.EMP_EMPTBL");
            // Workstation mode keeps employees at the selected workstations. Otherwise it keeps
            // employees whose WS_ID is not a known workstation, and an employee with a NULL WS_ID
            // does not pass NOT IN.
            _sqlQuery.AppendLine(defineWs ? "WHERE WS_ID IN (@WS_ID)" : "WHERE WS_ID NOT IN (SELECT WS_ID FROM dbo.WS_WSTBL)");
            _sqlQuery.AppendLine("ORDER BY EMP_NUM");
            _dico = new Dictionary<int, List<string>>();
            ReadMissmatchs(_sqlQuery.ToString(), ref _dico);
            foreach(var item in _dico)
            {
                // The query returns one column, so every employee lands in row -1.
                this[item.Key].EmployeeMissmatchList.AddRange(item.Value);
            }
        }
    }
}
