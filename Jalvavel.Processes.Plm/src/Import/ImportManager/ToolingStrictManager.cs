/*
 * Tracks strict tooling entries still awaiting import and resolves each one against the strict
 * table by TOL_NAM. Add writes each entry's imported tool as a new tooling row, records a key with
 * id 0, marks the matching strict row deleted, drops the entry from the list and saves the tooling
 * table. Remove moves an entry's name to the ignore list instead. Validate succeeds only when
 * every remaining entry has a positive TOL_ID; it then syncs and saves the strict table, records
 * keys with the real ids and rekeys the tooling table by TOL_IMP_NAM.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.Import.Objects;
using NormeLin.Base.Tooling;
using NormeLin.Base.Tooling_Strict;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public class ToolingStrictManager
    {
        #region Fields
        private Tooling_Table _toolingTable;
        private Tooling_Strict_Table _toolingStrictTable;
        private List<Base_Key> _toolingKeys;
        private List<string> _toolIgnores;
        private int _nbAdd;
        private SortableBindingList<Tooling_Strict> _toolingStrictList;
        #endregion
        #region Properties
        public SortableBindingList<Tooling_Strict> ToolingStrictList { get { return _toolingStrictList; } }
        public int NbAdd { get { return _nbAdd; } }
        public Tooling_Table ToolingTable { get { return _toolingTable; } }
        #endregion

        #region CTor
        public ToolingStrictManager(Tooling_Table toolingTable, List<Base_Key> bradavanToolingKey, List<string> bradavanToolIgnore,
            SortableBindingList<Tooling_Strict> toolingStrictList)
        {
            _toolingTable = toolingTable;
            _toolingTable.SetPrimaryKey(new[] { "TOL_NAM" });
            _toolIgnores = bradavanToolIgnore;
            _toolingStrictList = toolingStrictList;
            _toolingKeys = bradavanToolingKey;
            _toolingStrictTable = Tooling_Strict_Factory.GetAll();
            _toolingStrictTable.SetPrimaryKey(new[] { "TOL_NAM" });

            // Entries with no strict row by that name keep their current TOL_ID, so AddUnknown can
            // later pick them out by a null or DBNull id.
            foreach (Tooling_Strict ts in _toolingStrictList)
            {
                var row = _toolingStrictTable.FindPrimaryKey(ts.TOL_NAM);
                if (row != null)
                    ts.TOL_ID = Convert.ToInt32(row.TOL_ID);
            }
        }
        #endregion
        #region Methods
        public void Add(Tooling_Strict toolingStrict)
        {
            if (toolingStrict == null)
                throw new ArgumentNullException("toolingStrict");
            Add(new[] { toolingStrict });
        }
        public void Add(IEnumerable<Tooling_Strict> toolingStrictList)
        {
            if (toolingStrictList == null)
                throw new ArgumentNullException("jlToolingList");

            // Entries are collected and removed only after the loop, because AddAll passes
            // _toolingStrictList itself and removing while enumerating it would break the foreach.
            var bradavanRemove = new List<Tooling_Strict>();
            foreach (Tooling_Strict mb in toolingStrictList)
            {

                var row = new Tooling_Row(_toolingTable.GetTable());
                mb.ToolImp.SetInRow(row);
                _toolingTable.NewRow(row);
                // The key gets id 0 because the new tooling row's id is not read back here.
                _toolingKeys.Add(new Base_Key(mb.ToolImp.TOL_NAM, 0));
                _nbAdd++;
                // A strict row matching the new tool is marked deleted, so the mapping goes away
                // when the strict table is next saved in Validate.
                var rab = _toolingStrictTable.FindPrimaryKey(mb.ToolImp.TOL_NAM);
                if (rab != null)
                    rab.bDelete();

                bradavanRemove.Add(mb);
            }

            foreach (Tooling_Strict toolStrict in bradavanRemove)
                _toolingStrictList.Remove(toolStrict);

            // The save runs once per call, after every row has been added, even when the input is
            // empty.
            Tooling_Factory.Save(_toolingTable);
        }
        public void AddAll()
        {
            Add(_toolingStrictList);
        }
        public void AddUnknown()
        {
            var bradavanTool = new List<Tooling_Strict>();
            foreach (Tooling_Strict toolStrict in _toolingStrictList)
                if (toolStrict.TOL_ID.IsNullOrDbNull())
                    bradavanTool.Add(toolStrict);
            Add(bradavanTool);
        }
        public void Remove(Tooling_Strict toolingStrict)
        {
            // The name goes to the shared ignore list, and the entry is not written to either
            // table.
            _toolIgnores.Add(toolingStrict.TOL_NAM);
            _toolingStrictList.Remove(toolingStrict);
        }
        public bool Validate()
        {
            bool success = true;

            // The loop stops at the first entry whose id is null, DBNull or not above zero; an
            // empty list passes.
            for (int i = 0; success && i < _toolingStrictList.Count; i++)
                success = !_toolingStrictList[i].TOL_ID.IsNullOrDbNull() && Convert.ToInt32(_toolingStrictList[i].TOL_ID) > 0;

            if (success)
            {
                foreach (var ts in _toolingStrictList)
                {
                    var row = _toolingStrictTable.FindPrimaryKey(ts.TOL_NAM);
                    if (row != null)
                    {
                        // The id is assigned only when it differs, so rows that already match are
                        // not changed.
                        if (row.TOL_ID != ts.TOL_ID)
                            row.TOL_ID = ts.TOL_ID;
                    }
                    else
                    {
                        row = new Tooling_Strict_Row(_toolingStrictTable.GetTable());
                        row.TOS_NAM = ts.TOL_NAM;
                        row.TOL_ID = ts.TOL_ID;
                        _toolingStrictTable.NewRow(row);
                    }
                    _toolingKeys.Add(new Base_Key(ts.TOL_NAM, Convert.ToInt32(ts.TOL_ID)));
                }
                Tooling_Strict_Factory.Save(_toolingStrictTable);

                // After a successful validation, lookups on the tooling table use TOL_IMP_NAM
                // instead of TOL_NAM.
                _toolingTable.SetPrimaryKey(new[] { "TOL_IMP_NAM" });
                return true;
            }
            return false;
        }

        #endregion

    }
}
