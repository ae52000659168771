/*
 * Carries the inputs for an operation write and its result: operations to save, ids to delete, an
 * optional time window, a mode flag, a connection object, and the number of deletions.
 */
using System;

namespace Jalvavel.Processes.Plm.Operation
{
    public class OperationWriterArgs
    {
        public System.Collections.Generic.List<Jalvavel.Processes.Api.Model.Operation> OperationsToSave { get; set; }
        public System.Collections.Generic.List<int> OperationsToDelete { get; set; }
        public DateTime? StartDateTime { get; set; }
        public DateTime? EndDateTime { get; set; }
        public bool TimeAttendanceMode { get; set; } = false;
        public NormeLin.ConnectionFlavorBase CnxObject { get; set; }
    }

    public class OperationWriterResult
    {
        public int DeletedCount { get; set; }
    }
}
