/*
 * Tracks rows that hold loaded metadata, keeping each row's status in a dictionary and mirroring
 * it in a locked list and an unlocked list. Unlocked rows form an eviction queue: the oldest sits
 * at index 0, and re-adding a row moves it to the end. When MaxCount is positive, the oldest
 * unlocked rows are disposed to stay within the limit. Disposal goes through the row's
 * DisposeMetaData, which is expected to call back into RemoveRow; the C# lock on the dictionary is
 * reentrant, so that callback on the same thread does not deadlock. Removals are counted and force
 * a garbage collection once the count reaches MaxCount.
 */
using System.Collections.Generic;
using ValvoNia.Base.Exceptions;

namespace NormeLin.MetaData
{
    public class MetaDataTableManager
    {
        /// <summary>
        /// Rows that are never evicted by the MaxCount limit.
        /// </summary>
        private readonly List<IMetaDataRow> _locked_rows;
        /// <summary>
        /// Unlocked rows in order of last addition; index 0 is the next to be evicted.
        /// </summary>
        private readonly List<IMetaDataRow> _rows;
        /// <summary>
        /// Holds which rows are tracked and their status, and is the lock object for AddRow,
        /// RemoveRow, UnlockRow and GetRowsWithLoadedMetaData.
        /// </summary>
        private readonly Dictionary<IMetaDataRow,            
  MetaDataRowStatus>  _rows_status;
        /// <summary>
        /// Removals since the last forced collection; reset when MaxCount changes.
        /// </summary>
        private int _clean_count;
        /// <summary>
        /// Limit on unlocked rows; zero or negative means eviction never happens.
        /// </summary>
        private int _max_count = -1;

        public bool HaveMetaDataLoaded
        {
            get  {  return _rows_status.Count > 0; }
        }

        public int MaxCount
        {
            get { return _max_count; }
            set
            {
                if (_max_count != value)
                {
                    _max_count = value;
                    // Changing the limit restarts the removal count and at once evicts the oldest
                    // unlocked rows above the new limit, e.g. 5 unlocked rows and a new limit of 3
                    // disposes two.
                    _clean_count = 0;
                    Clear_Rows_If_Count_Hit_Limit(0);
                }
            }
        }

        public MetaDataTableManager()
        {
            _locked_rows = new List<IMetaDataRow>();
            _rows = new List<IMetaDataRow>();
            _rows_status = new Dictionary<IMetaDataRow, MetaDataRowStatus>();
        }

        public void UnlockRow(IMetaDataRow row)
        {
            lock (_rows_status)
            {
                // Only locked rows are affected; unknown or already unlocked rows are ignored.
                if (_rows_status.ContainsKey(row) && _rows_status[row] ==
              MetaDataRowStatus.Locked)
                {
                    // If the unlocked list has free room, or there is no limit, the row joins its
                    // end; otherwise this row itself is disposed rather than an older one, e.g.
                    // with limit 3 and 3 unlocked rows.
                    if (Count_Of_Loaded_Rows() > 0)
                    {
                        SetMetaDataRowStatus_If_Auto_Disposeable(row, MetaDataRowStatus.Unlocked);
                        return;
                    }
                    RemoveAndDisposeRow(row);
                }
            }
        }

        public void AddRow(IMetaDataRow row, MetaDataRowStatus status)
        {
            lock (_rows_status)
            {
                // For a known row, an unlocked row asked to be locked moves to the locked list,
                // and a locked row stays locked whatever status is passed. Either way, the row is
                // then moved to the end of its list.
                if (_rows_status.ContainsKey(row))
                {
                    if (_rows_status[row] ==
                             MetaDataRowStatus.Unlocked &&
              status == MetaDataRowStatus.Locked)
                    {
                        SetMetaDataRowStatus_With_Disposal_Since_Reach_Limit(row);
                    }
                    SetMetaDataRowStatus(row);

                    return;
                }
      
                _rows_status.Add(row, status);
                if (status ==
              MetaDataRowStatus.Locked)
                {
                    _locked_rows.Add(row);
                    
                }
                else
                {
                    // Evicts down to MaxCount - 1 before appending so the new row fits: limit 3
                    // with 3 unlocked rows gives 3 - (3 - 1) = 1 eviction.
                    Clear_Rows_If_Count_Hit_Limit(1);
                    _rows.Add(row);
                    
                }
            }
        }

        public void RemoveRow(IMetaDataRow row)
        {
            lock (_rows_status)
            {
                if (_rows_status.ContainsKey(row))
                {
                    MetaDataRowStatus status = _rows_status[row];
                    // This removal is the count drop that RemoveAndDisposeRow checks for when
                    // DisposeMetaData calls back into RemoveRow.
                    _rows_status.Remove(row);
                    if (status == MetaDataRowStatus.Unlocked)
                    {
                        _rows.Remove(row);
                    }
                    else
                        if (status == MetaDataRowStatus.Locked)
                        {
                            _locked_rows.Remove(row);
                        }
                        else
                        {
                            // Only Locked and Unlocked are tracked; any other status is rejected
                            // after the row has already been removed from _rows_status.
                            throw new System.InvalidOperationException();
                        }
                    // With MaxCount 3, the count climbs from 0 to 3 over three removals and the
                    // fourth forces a collection; with the default -1, every removal forces one.
                    Clean_Loaded_Rows_With_Limit_Reach();
                }
            }
        }

        public IMetaDataRow[] GetRowsWithLoadedMetaData()
        {
            // Returns a snapshot copy of all tracked rows, locked and unlocked, so callers can
            // iterate while rows are removed.
            lock (_rows_status)
            {
                int i = 0;
                IMetaDataRow[] result = new IMetaDataRow
                  [_rows_status.Keys.Count];
                foreach (IMetaDataRow key in _rows_status.Keys)
                {
                    result[i] = key;
                    i++;
                }
                return result;
            }
        }

        public void ClearMetaData()
        {
            // Iterating the snapshot rather than the dictionary matters because each disposal is
            // expected to remove its row from the dictionary.
            IMetaDataRow[] list = GetRowsWithLoadedMetaData();
            for (int i = 0; i < list.Length; i++)
            {
                list[i].DisposeMetaData();
            }
        }

        //Alter collections
        private void SetMetaDataRowStatus(IMetaDataRow row)
        {
            // Refreshes recency without changing status by moving the row to the end of its
            // current list, so an unlocked row becomes the last to be evicted.
            if (_rows_status.ContainsKey(row))
            {
                MetaDataRowStatus status = _rows_status[row];
                switch (status)
                {
                    case MetaDataRowStatus.Locked:
                        _locked_rows.Remove(row);
                        _locked_rows.Add(row);
                        break;

                    case MetaDataRowStatus.Unlocked:
                        _rows.Remove(row);
                        _rows.Add(row);
                        break;

                    default:
                        throw new System.InvalidOperationException();
                }
            }
        }

        private void SetMetaDataRowStatus_With_Disposal_Since_Reach_Limit(IMetaDataRow row)
        {
            // Moves a row that is not yet locked into the locked list, taking it out of the
            // eviction queue; nothing is disposed here.
            if (_rows_status.ContainsKey(row) && _rows_status[row] !=
              MetaDataRowStatus.Locked)
            {
                _rows_status[row] = MetaDataRowStatus.Locked;

                _rows.Remove(row);

                _locked_rows.Add(row);
            }
        }

        private void SetMetaDataRowStatus_If_Auto_Disposeable(IMetaDataRow row, 
              MetaDataRowStatus status)
        {
            // Switches the row to the given status and moves it between lists; an unknown row, or
            // one already at that status, is left alone. The unlocked case appends without
            // checking the limit.
            if (_rows_status.ContainsKey(row) && _rows_status[row] !=
              status)
            {
                _rows_status[row] = status;
                switch (status)
                {
                    case MetaDataRowStatus.Unlocked:
                        _locked_rows.Remove(row);
                        _rows.Add(row);
                        break;

                    case MetaDataRowStatus.Locked:
                        _rows.Remove(row);
                        _locked_rows.Add(row);
                        break;

                    default:
                        throw new System.InvalidOperationException();
                }
            }
        }

        private void SetMetaDataRowStatus_To_Locked(IMetaDataRow row)
        {
            if (_rows_status.ContainsKey(row) &&  _rows_status[row] !=
              MetaDataRowStatus.Unlocked)
            {
                _rows_status[row] = MetaDataRowStatus.Locked;
                _rows.Remove(row);
                _locked_rows.Add(row);
            }
        }

        private void Clean_Loaded_Rows_With_Limit_Reach()
        {

            if (_clean_count >= _max_count)
            {
                _clean_count = 0;
                System.GC.Collect();
                System.GC.Collect();
                
                return;
            }

            _clean_count++;
        }

        private void Clear_Rows_If_Count_Hit_Limit(int sub = 0)
        {
            // Only a positive limit evicts; sub reserves room for rows about to be added.
            if (_max_count > 0)
            {
                int count = _max_count - sub;
                int rem_c = _rows.Count - count;
                if (rem_c > 0)
                {
                    for (int i = 0; i < rem_c; i++)
                    {
                         // Takes index 0 each time because disposal is expected to remove that row
                         // from _rows through RemoveRow, which shifts the next oldest into place.
                         RemoveAndDisposeRow(_rows[0]);
                    }
                }
            }
        }

        private int Count_Of_Loaded_Rows()
        {
            // Returns the number of free unlocked slots, clamped at 0, or 1 when there is no limit
            // so that callers treat an unlimited table as having room.
            if (_max_count > 0)
            {
                int count = _max_count - _rows.Count;
                if (count > 0)
                {
                    return count;
                }
                return 0;
            }
            return 1;
        }

        private void RemoveAndDisposeRow(IMetaDataRow row)
        {
            // Disposal must remove exactly this one row from the table, normally by calling
            // RemoveRow; if the tracked count does not drop by one, MetaDataException is thrown.
            int before = _rows_status.Count;
            row.DisposeMetaData();
            if (before - 1 != _rows_status.Count)
            {
                throw new MetaDataException();
            }
        }
    }
}
