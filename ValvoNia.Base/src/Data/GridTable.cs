/*
 * Exposes a DataTable and a pending-changes flag, with an event raised when that flag changes.
 */
using System;
using System.Data;


namespace ValvoNia.Base.Data
{
    public interface GridTable
    {
        event EventHandler PendingChangesChanged;

        bool PendingChanges { get; }

        DataTable GetDataTable();
    }
}
