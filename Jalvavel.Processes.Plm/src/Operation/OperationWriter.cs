/*
 * Saves a batch of work operations and then deletes any requested ones, reporting progress through
 * the base process's log, started, completed and aborted calls. OnRun loads the existing rows for
 * positive ids, or an empty table when every id is new, and fills new rows from the model. For new
 * rows it derives start and end times from the previous operation in the batch, the employee's
 * current presence, or the time window passed in the arguments. Existing rows are found by primary
 * key and updated in place, and everything is written in one database save. While saving, an
 * insert handler copies the ids the database assigns back onto the model objects kept in the
 * stored run parameter.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Operation;
using Jalvavel.Logic;
using Jalvavel.Processes.Api.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Process d'écriture des tâches
    /// </summary>
    class OperationWriter : ApplicationProcess<OperationWriterArgs, OperationWriterResult>
    {
        #region PROPERTY

        /// <summary>
        /// Nom du processus
        /// </summary>
        public override string Name { get { return "OPE_SAVE"; } }

        public override string Text { get { return "Sauvegarde des tâches"; } }

        /// <summary>
        /// Kept for the whole run so the insert handler, which only receives the event sender and
        /// arguments, can reach the operations being saved.
        /// </summary>
        private RunParam<OperationWriterArgs, OperationWriterResult> _param;

        #endregion

        public OperationWriter()
        {
            this.TradStatus = false;
        }

        /// <summary>
        /// Méthode exécutée au début du run du processus
        /// </summary>
        private void RunStarting()
        {
            // Reset at the start of each run so a count from an earlier run of the same instance
            // does not carry over.
            NbProcessed = 0;
        }

        /// <summary>
        /// Fills the row's start and end from the given window, then from the model's own dates,
        /// then from the current time, stopping at the first source that yields a date. A date
        /// counts as unset when it converts to DateTime.MinValue or earlier.
        /// </summary>
        private static void SetTime(Jalvavel.Processes.Api.Model.Operation operation, Operation_Row row, DateTime? startTime, DateTime? endTime)
        {

            if (startTime != null)
            {
                row.OPE_DAT_STA = startTime.Value;
            }

            if (endTime != null)
            {
                row.OPE_DAT_END = endTime.Value;

                // With only an end given, an unset start is placed one duration before it: end
                // 10:00 and OPE_DUR 3600 give a start of 09:00.
                if (startTime == null)
                {
                    if (row.OPE_DAT_STA.ToDateTime() <= DateTime.MinValue)
                    {
                        row.OPE_DAT_STA = endTime.Value.AddSeconds(row.OPE_DUR.ToLong() * -1);
                    }
                }
            }

            // Used when neither the window nor the duration rule produced any date; the model's
            // own start and end are copied as they are.
            if (row.OPE_DAT_STA.ToDateTime() <= DateTime.MinValue && row.OPE_DAT_END.ToDateTime() <= DateTime.MinValue)
            {
                row.OPE_DAT_END = operation.EndDateTime;
                row.OPE_DAT_STA = operation.StartDateTime;
            }

            // Same test again, so this runs only when the model's dates were unset as well.
            if (row.OPE_DAT_STA.ToDateTime() <= DateTime.MinValue && row.OPE_DAT_END.ToDateTime() <= DateTime.MinValue)
            {
                var now = DateTime.Now;
                // These two steps cut the current time down to the whole minute, e.g. 14:37:42.350
                // becomes 14:37:00.000. An OPE_DUR of 900 then gives a start of 14:22:00.
                now = now.AddMilliseconds(now.Millisecond * -1);
                now = now.AddSeconds(now.Second * -1);

                row.OPE_DAT_END = now;
                row.OPE_DAT_STA = now.AddSeconds(row.OPE_DUR.ToLong() * -1);
            }
        }

        /// <summary>
        /// Runs after each row insert during the save. The original OPE_ID is the temporary id
        /// handed out by NewRow, and the current one is the id the database assigned.
        /// </summary>
        private void _opeTable_OnAfterInsertRowInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs args)
        {
            int tempId = args.datarow[NormeLin.Base.Operation.Operation_Table.Description.Fields.OPE_ID, System.Data.DataRowVersion.Original].ToInt32(0);
            int newId = args.datarow[NormeLin.Base.Operation.Operation_Table.Description.Fields.OPE_ID, System.Data.DataRowVersion.Current].ToInt32(0);

            // Rows whose id did not change, or that already had a positive id, are not new inserts
            // and need no mapping.
            if (tempId == newId)
                return;

            if (tempId > 0)
                return;

            // Matching works because OnRun stored the temporary id on the model right after
            // creating the row; if several models share that id, only the first is updated.
            if (this._param.Args.OperationsToSave.FirstOrDefault(op => op.Id == tempId) is Jalvavel.Processes.Api.Model.Operation operation)
            {
                operation.Id = newId;
            }
        }

        /// <summary>
        /// Point d'entrée du processus
        /// </summary>
        protected override void OnRun(RunParam<OperationWriterArgs, OperationWriterResult> param)
        {
            if (param.Args == null)
                throw new ArgumentNullException("Le paramètre Args n'est pas défini !");

            this._param = param;

            base.OnLog(LogEventType.Message, this.Text + " - Démarrage du processus", "");
            base.OnStarted(Traduction.TradWord("Actualisation des tâches en cours ..."));

            try
            {
                // Méthode exécutée au démarage du processus
                this.RunStarting();

                if (this._param.Args.OperationsToSave?.Count > 0)
                {
                    Operation_Table operationTable = null;

                    // Loads only the distinct ids that were passed in; when every operation is
                    // new, an empty table with the same schema is enough to hold the inserts.
                    if (this._param.Args.OperationsToSave.Any(op => op.Id > 0))
                    {
                        operationTable = Operation_Factory.GetByIds(
                            new HashSet<int>(this._param.Args.OperationsToSave.Select(op => op.Id)).ToArray(),
                            this._param.Args.CnxObject
                        );
                    }
                    else
                    {
                        operationTable = Operation_Factory.GetEmptyTable(this._param.Args.CnxObject);
                    }

                    Operation_Table opeAttendances = null;

                    HashSet<int> projectIds = new HashSet<int>();
                    HashSet<int> workStationOperationTypes = new HashSet<int>();

                    // Produit
                    if (this._param.Args.OperationsToSave.Any(op => op.ProjectId > 0))
                    {
                        projectIds = this._param.Args.OperationsToSave.Where(op => op.ProjectId > 0).Select(op => op.ProjectId.Value).ToHashSet();
                    }

                    // Machine pour un pointage
                    if (this._param.Args.OperationsToSave.Any(op => op.WorkstationId > 0))
                    {
                        workStationOperationTypes = this._param.Args.OperationsToSave.Where(op => op.WorkstationId > 0).Select(op => op.WorkstationId.Value).ToHashSet();
                    }

                    // On vérifie qu'il y a bien des produits et des opérations qui pointent à l'affectation
                    if (projectIds.Any() || workStationOperationTypes.Any())
                    {
                        // The rows returned here carry the OPE_ACRD_ATND flag that is read for
                        // each new operation further down.
                        opeAttendances = Operation_Factory.GetOperationBasedAttendanceValues(projectIds, workStationOperationTypes, this._param.Args.CnxObject);
                    }

                    using (SP_Database database = new SP_Database())
                    {
                        // Registering the table with the database object makes the later Save
                        // write its inserts and updates together.
                        database.Add(operationTable);

                        operationTable.OnAfterInsertRowInDatabase += _opeTable_OnAfterInsertRowInDatabase;

                        // End of the last new operation placed by the attendance rules. Once set,
                        // each later such operation starts where the previous one ended: a start
                        // of 08:00 with 1800 seconds ends at 08:30, and the next one starts at
                        // 08:30.
                        DateTime? previousEnd = null;

                        foreach (var op in this._param.Args.OperationsToSave)
                        {
                            if (op.Id <= 0)
                            {
                                // Ids of zero or below mark operations not yet stored. Ids, except
                                // the job id, are stored as null unless positive, and names are
                                // trimmed.
                                var row = new Operation_Row(operationTable.GetTable());

                                row.JOB_NAM = op.JobName.ToTrimNullable();

                                row.OTY_ID = op.OperationTypeId;
                                row.EMP_ID = op.EmployeeId;
                                row.EMP_NAME = op.EmployeeName.ToTrimNullable();
                                row.OPE_VAL = op.Validated ? 1 : 0;
                                row.OPE_DUR = op.Duration;

                                row.COM_ID = op.ProjectId > 0 ? op.ProjectId : null;
                                row.COM_NAM = op.ProjectName.ToTrimNullable();
                                row.DWG_ID = op.DrawingId > 0 ? op.DrawingId : null;
                                row.DWG_NAM = op.DrawingName.ToTrimNullable();
                                row.WS_ID = op.WorkstationId > 0 ? op.WorkstationId : null;
                                row.WS_NAM = op.WorkstationName.ToTrimNullable();
                                row.FAS_ID = op.PhaseId > 0 ? op.PhaseId : null;
                                row.FAS_NAM = op.PhaseName.ToTrimNullable();
                                
                                row.JOB_ID = op.JobId > 0 ? op.JobId : null;

                                operationTable.NewRow(row);
                                // NewRow gives the row a temporary id that is stored on the model
                                // so the insert handler can find it and replace it after Save.
                                op.Id = row.OPE_ID.ToInt32(0);

                                bool isAcceptedInAccreditation = false;

                                // The window from the arguments is the fallback used when the
                                // attendance rules do not place the operation.
                                DateTime? previousEndTime = this._param.Args.StartDateTime;
                                DateTime? nextStartTime = this._param.Args.EndDateTime;

                                if (opeAttendances?.Count > 0)
                                {
                                    string filter = null;

                                    // The project takes priority over the workstation when
                                    // choosing the attendance row, and with neither set no filter
                                    // is built and the flag stays false.
                                    if (op.ProjectId > 0)
                                        filter += string.Format(" OPE_COM_ID = {0}", op.ProjectId.Value);

                                    else if (op.WorkstationId > 0)
                                        filter += string.Format(" OPE_WS_ID = {0}", op.WorkstationId.Value);

                                    if (!string.IsNullOrWhiteSpace(filter))
                                    {
                                        var rows = opeAttendances.SelectDataRows(filter);

                                        if (rows.Length > 0)
                                        {
                                            // Only the first matching attendance row decides the
                                            // flag; an unreadable value counts as false.
                                            isAcceptedInAccreditation = rows[0].ToSpRow<Operation_Row>().OPE_ACRD_ATND.ToBoolean(false);
                                        }
                                    }
                                }

                                if (isAcceptedInAccreditation)
                                {
                                    if (previousEnd != null)
                                    {
                                        row.OPE_DAT_STA = previousEnd.Value;
                                        row.OPE_DAT_END = row.OPE_DAT_STA.ToDateTime().AddSeconds(row.OPE_DUR.ToLong());
                                        previousEnd = row.OPE_DAT_END.ToDateTime();
                                    }
                                    else
                                    {
                                        // On vérifie la présence de l'employé
                                        var empActivity = NormeLin.Plm.EmployeeActivity
                                            .EmployeeActivity_Factory
                                            .GetLastPresenceForEmployee(op.EmployeeId ?? -1, this._param.Args.CnxObject)
                                            .GetFirst();

                                        // Presence is only used when the clock-in is at or after
                                        // midnight at the start of yesterday, which is what Today
                                        // minus 24 hours gives, and the employee has not clocked
                                        // out.
                                        DateTime? empInTime = empActivity?.EMA_DAT_IN.ToDateTime();

                                        if (empActivity != null)
                                        {
                                            if (empInTime != null)
                                            {
                                                if (empInTime >= DateTime.Today.AddHours(-24))
                                                {
                                                    if (empActivity.EMA_DAT_OUT.IsNullOrDbNull())
                                                    {
                                                        // On récupère la dernière activité de l'employé
                                                        DateTime? lastOperationInTime = Operation_Factory.GetLastOperationForEmployee(op.EmployeeId ?? -1, this._param.Args.CnxObject).GetFirst()?.OPE_DAT_END.ToDateTime();

                                                        if (lastOperationInTime == null)
                                                        {
                                                            row.OPE_DAT_STA = empInTime.Value;
                                                        }
                                                        else
                                                        {
                                                            // The start is the later of the clock-in and the end
                                                            // of the employee's last stored operation, so the
                                                            // new one does not overlap earlier work.
                                                            row.OPE_DAT_STA = new DateTime[] { empInTime.Value, lastOperationInTime.Value }.Max();
                                                        }

                                                        row.OPE_DAT_END = row.OPE_DAT_STA.ToDateTime().AddSeconds(row.OPE_DUR.ToLong());
                                                        previousEnd = row.OPE_DAT_END.ToDateTime();
                                                        // Skips the SetTime fallback below, because start
                                                        // and end are already set and the chain for later
                                                        // operations is started.
                                                        continue;
                                                    }
                                                }
                                            }
                                        }

                                        // Reached when there is no usable presence; the window
                                        // arguments or later fallbacks then decide the times.
                                        SetTime(op, row, previousEndTime, nextStartTime);
                                    }
                                }
                                else
                                {
                                    SetTime(op, row, previousEndTime, nextStartTime);
                                }
                            }
                            else
                            {
                                // Existing operations that are not in the loaded table are skipped
                                // without any error.
                                var row = operationTable.FindPrimaryKey(op.Id);

                                if (row != null)
                                {
                                    DateTime? endTime = this._param.Args.EndDateTime;
                                    // The end from the arguments takes priority over the
                                    // operation's own end; a zero or negative duration leaves the
                                    // stored value as it was.
                                    row.OPE_DAT_END = endTime ?? op.EndDateTime;
                                    row.OPE_VAL = op.Validated ? 1 : 0;

                                    if (op.Duration > 0)
                                        row.OPE_DUR = op.Duration;

                                    row.WS_ID = op.WorkstationId > 0 ? op.WorkstationId : null;
                                    row.COM_NAM = op.ProjectName;
                                    row.DWG_NAM = op.DrawingName;
                                    row.WS_NAM = op.WorkstationName.ToTrimNullable();

                                    // Unlike new rows, project and drawing ids and the project and
                                    // drawing names are copied as given, with no positive-id check
                                    // and no trimming.
                                    row.COM_ID = op.ProjectId;
                                    row.DWG_ID = op.DrawingId;

                                    row.FAS_ID = op.PhaseId > 0 ? op.PhaseId : null;
                                    row.FAS_NAM = op.PhaseName.ToTrimNullable();
                                    
                                    row.JOB_ID = op.JobId > 0 ? op.JobId : null;
                                    row.JOB_NAM =op.JobName.ToTrimNullable();
                                }
                            }
                        }

                        // The insert handler fires during this save, so model ids are updated
                        // before the handler is removed.
                        database.Save();
                        operationTable.OnAfterInsertRowInDatabase -= _opeTable_OnAfterInsertRowInDatabase;
                    }

                    param.Result = new OperationWriterResult();
                }

                // Deletion runs after saving. When it runs, the result is replaced by one that
                // carries only the deleted count.
                if (this._param.Args.OperationsToDelete?.Count > 0)
                {
                    var deletedCount = Operation_Factory.DeleteByIds(this._param.Args.OperationsToDelete.ToArray());
                    param.Result = new OperationWriterResult();
                    param.Result.DeletedCount = deletedCount;
                }

                base.OnLog(LogEventType.Message, this.Text + " - Fin du processus", "");
                base.OnCompleted(Traduction.TradWord("Actualisation des tâches terminée !"));
            }
            catch (Exception exc)
            {
                // The error is logged and the process is marked aborted before the exception is
                // rethrown to the caller.
                base.OnLog(exc, "Erreur dans " + this.Text + " ...");
                base.OnAborted(exc);
                throw;
            }
        }
    }
}
