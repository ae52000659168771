/*
 * Holds the working settings of one SOLVEVAN_Cam3DManager and a per-key cache of loaded
 * DataTables. Level and SuspendUpdating raise Cam3DUpdateContextChanged when assigned. A Level
 * change that goes through also empties the cache directly for most owners. For a
 * SOLVEVAN_Cam3DTableManager owner with tables loaded, it instead calls that owner's
 * UpdateTableContext and its Context's ClearTable. Callers load tables through AddLoadingDataTable
 * or AddLoadingTable, and check ContainTable before GetTable. The owner's concrete type decides
 * whether more tables may be added and whether ClearTable acts.
 */
namespace NormeLin
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Working state for one SOLVEVAN_Cam3DManager; the owner is fixed at construction and never null.
    /// </summary>
    public sealed class Cam3DUpdateContext : IDisposable
    {
        /// <summary>
        /// When true, the Level setter drops every assignment; ForceLevel can still lower the level
        /// because it writes the field directly.
        /// </summary>
        private bool _isSuspendUpdating;
        private Cam3DUpdateToolingsSource _toolingsSource;
        private Cam3DUpdateLevel _level;
        /// <summary>
        /// Tables loaded for this context, one per source key; Clear replaces it with an empty
        /// dictionary and Dispose sets it to null.
        /// </summary>
        private Dictionary<Cam3DUpdateContextSource, DataTable> _tableManager;
        private Cam3DUpdateMode _mode;
        private SOLVEVAN_Cam3DManager _owner;
        private EventHandler _evtContextChanged;
        /// <summary>
        /// Starts true and is left untouched by Clear.
        /// </summary>
        private bool _loadGraphics = true;

        public event EventHandler Cam3DUpdateContextChanged
        {
            // Adds the handler without a lock: the combined delegate is stored only if the field
            // still holds the value it was built from, otherwise the loop rebuilds it from the
            // newer value, so concurrent subscriptions are not lost.
            add
            {
                EventHandler handler;
                EventHandler eventHandler = _evtContextChanged;
                do
                {
                    handler = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(handler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _evtContextChanged, value2, handler);
                }
                while (eventHandler != handler);
            }
            // Same compare-and-retry loop as add, removing the handler instead.
            remove
            {
                EventHandler handler;
                EventHandler eventHandler = _evtContextChanged;
                do
                {
                    handler = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(handler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _evtContextChanged, value2, handler);
                }
                while (eventHandler != handler);
            }
        }

        public bool SuspendUpdating
        {
            get { return _isSuspendUpdating; }
            // Raises the change event on every assignment, even when the value is unchanged.
            set
            {
                _isSuspendUpdating = value;
                EventChanged();
            }
        }

        public Cam3DUpdateToolingsSource ToolingsSource
        {
            get { return _toolingsSource; }
            set { _toolingsSource = value; }
        }

        public Cam3DUpdateLevel Level
        {
            get
            {
                return _level;
            }

            // An assignment goes through only when it raises the level above the current one, or
            // when the current level is Display and the new one differs; lowering from any other
            // level, or assigning the same level, is ignored, and while updating is suspended even
            // an accepted change is dropped.
            set
            {
                if ((!IsMinimumLevel(value)) || ((IsLevel(Cam3DUpdateLevel.Display) && value != Cam3DUpdateLevel.Display)))
                {
                    if (_isSuspendUpdating) 
                        return; 
                    _level = value;
                    EventChanged();
                    // A table manager owner is sent to UpdateTableContext only when tables are
                    // cached; any other owner just has the cache emptied.
                    if (_owner is SOLVEVAN_Cam3DTableManager)
                    {
                        if (_tableManager.Count > 0)
                        {
                            ((SOLVEVAN_Cam3DTableManager)_owner).UpdateTableContext();
                            ((SOLVEVAN_Cam3DTableManager)_owner).Context.ClearTable();
                        }
                    }
                    else
                    {
                        _tableManager.Clear();
                    }
                }
            }
        }

        public Cam3DUpdateMode Mode
        {
            get { return _mode; }
            // Mode changes raise no event and leave the cached tables alone.
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                }
            }
        }

        public SOLVEVAN_Cam3DManager Owner
        {
            get { return _owner; }
        }

        public bool LoadGraphics
        {
            get { return _loadGraphics; }
            set { _loadGraphics = value; }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null owner; Clear then sets the default source, mode,
        /// level and a fresh table cache.
        /// </summary>
        public Cam3DUpdateContext(SOLVEVAN_Cam3DManager managerOwner)
        {
            if (managerOwner == null)
                throw new ArgumentNullException("managerOwner");

            _owner = managerOwner;
            _isSuspendUpdating = false;
            Clear();
            _evtContextChanged = null;
        }

        /// <summary>
        /// Discards cached tables by allocating a new dictionary; it raises no event and leaves
        /// SuspendUpdating and LoadGraphics as they are.
        /// </summary>
        public void Clear()
        {
            _toolingsSource = Cam3DUpdateToolingsSource.GetToolingsFromDatabase;
            _mode = Cam3DUpdateMode.ReadOnly;
            _level = Cam3DUpdateLevel.Undefined;
            _tableManager = new Dictionary<Cam3DUpdateContextSource, DataTable>();
        }

        public bool IsLevel(Cam3DUpdateLevel level)
        {
            return _level == level;
        }

        /// <summary>
        /// True when the current level is at least the given one by the enum's ordering; for
        /// example, with the current level at Display, asking for Display returns true.
        /// </summary>
        public bool IsMinimumLevel(Cam3DUpdateLevel level)
        {
            return level <= _level;
        }

        /// <summary>
        /// Lowering writes the field directly, so it takes effect even while suspended and raises
        /// no event or table clearing; raising goes through the Level setter and its rules.
        /// </summary>
        public void ForceLevel(Cam3DUpdateLevel level)
        {
            if (_level != level)
            {
                if (IsMinimumLevel(level))
                    _level = level;
                else
                    Level = level;
            }
        }

        /// <summary>
        /// The null check makes a second call do nothing; dropping the handlers means no later
        /// change reaches former subscribers.
        /// </summary>
        public void Dispose()
        {
            if (_tableManager != null)
            {
                _tableManager = null;
                _evtContextChanged = null;
            }
        }

        /// <summary>
        /// The loader runs only when the key is not cached yet; null comes back both when the key
        /// was already present and when the loader returns null, in which case nothing is stored,
        /// so read an existing table with GetTable.
        /// </summary>
        public DataTable AddLoadingDataTable(Cam3DUpdateContextSource tableKeyName, Func<DataTable> loadingTableAction)
        {
            if (!ContainTable(tableKeyName))
            {
                DataTable retour = loadingTableAction();
                if (retour != null)
                {
                    _tableManager.Add(tableKeyName, retour);
                    return retour;
                }
            }
            return null;
        }

        /// <summary>
        /// Same caching rule as AddLoadingDataTable, but the dictionary stores what the table's
        /// GetTable returns while the caller gets the loaded object typed as T; default(T) means
        /// the key was present or the loader gave null.
        /// </summary>
        public T AddLoadingTable<T>(Cam3DUpdateContextSource tableKeyName, Func<T> loadingTableAction) where T : SOLVEVAN_Table
        {
            if (!ContainTable(tableKeyName))
            {
                SOLVEVAN_Table table = loadingTableAction();
                if (table != null)
                {
                    if (_tableManager != null)
                    {
                        _tableManager.Add(tableKeyName, (DataTable)table.GetTable());
                        return (T)table;
                    }
                }
            }
            return default(T);
        }

        public bool ContainTable(Cam3DUpdateContextSource tableKeyName)
        {
            return _tableManager.ContainsKey(tableKeyName);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an absent key, so check
        /// ContainTable first.
        /// </summary>
        public DataTable GetTable(Cam3DUpdateContextSource tableKeyName)
        {
            return _tableManager[tableKeyName];
        }

        /// <summary>
        /// Any owner other than SOLVEVAN_Cam3DTableManager may always add; a table manager only
        /// while nothing is cached.
        /// </summary>
        public bool CanAddTables()
        {
            return !(Owner is SOLVEVAN_Cam3DTableManager) || _tableManager.Count == 0;
        }

        /// <summary>
        /// Only a SOLVEVAN_Cam3DRowManager owner has its cache emptied; for every other owner the
        /// call does nothing.
        /// </summary>
        public void ClearTable()
        {
            if (_owner is SOLVEVAN_Cam3DRowManager)
                _tableManager.Clear();
        }

        private void EventChanged()
        {
            // The field is read once, so a concurrent removal between the check and the call
            // cannot leave it null.
            _evtContextChanged?.Invoke(this, new EventArgs());
        }
    }
}
