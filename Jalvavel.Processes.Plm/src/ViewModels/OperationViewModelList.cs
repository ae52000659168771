/*
 * Wraps a bindable list of operation view models with selection helpers, bulk project and reset
 * edits, and filters that split the selected rows into those to create and those whose checking to
 * update. Every service call goes through GetService, which uses the injected OperationService or
 * builds a fresh one. Bulk edits run between BeginProcess and EndProcess, and ResetFields then
 * calls ResetBindings. Each inserted item is given a back reference to this list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Ancillary;
using Jalvavel.Processes.Plm.Api.Service;

namespace Jalvavel.Processes.Plm.ViewModels
{
    // Operation here is the Api model's class: the namespace Jalvavel.Processes.Plm.Operation would hide it (alias inside the namespace wins).
    using Operation = Jalvavel.Processes.Api.Model.Operation;

    class OperationViewModelList : ViewModelList<OperationViewModel, Operation>
    {
        private OperationService operationService;
        private bool isReadOnly;
        
        public bool IsReadOnly => isReadOnly;
        
        /// <summary>
        /// Starts with the single name "Operation". ClearMandatoryFields empties it, and nothing in
        /// this class adds names back.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>
        {
            "Operation"
        };

        public OperationViewModelList(OperationService opService = null, bool readOnly = false)
        {
            operationService = opService;
            isReadOnly = readOnly;
        }

        internal OperationService GetService()
        {
            // With no injected service, each call builds a new OperationService rather than
            // caching one, so separate calls never share an instance.
            return operationService ?? new OperationService();
        }

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        protected override void InsertItem(int index, OperationViewModel item)
        {
            // The back reference is set before the base insertion stores the item.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        public static OperationViewModelList GetOperationListToInput(int wsId = -1, string wsName = null, bool withPendingChecking = false, int empId = -1)
        {
            var service = new OperationService();
            return service.GetOperationListToInput(wsId, wsName, withPendingChecking, empId).ToViewModelList(service, false);
        }

        public bool SaveOperations(List<Operation> operations, DateTime? startDateTime = null, DateTime? endDateTime = null)
        {
            // The synchronous save always passes false as the last argument, whereas
            // SaveOperationsAsync forwards timeAttendancemode.
            return GetService().SaveOperations(operations, startDateTime, endDateTime, false);
        }
        
        public async Task<bool> SaveOperationsAsync(List<Operation> operations, DateTime? startDateTime = null, DateTime? endDateTime = null, bool timeAttendancemode = false)
        {
            return await GetService().SaveOperationsAsync(operations, startDateTime, endDateTime, timeAttendancemode);
        }

        public void SetProject(int? projectId, string projectName, bool phaseAndJobEnabled = false)
        {
            // Every row gets the new project and loses its drawing, phase and job, so no row keeps
            // those values alongside the new project.
            BeginProcess();

            foreach (var operation in this)
            {
                operation.ProjectId = projectId;
                operation.ProjectName = projectName;
                operation.DrawingId = null;
                operation.DrawingName = null;
                operation.PhaseId = null;
                operation.PhaseName = null;
                operation.JobId = null;
                operation.JobName = null;
                operation.PhaseAndJobEnabled = phaseAndJobEnabled;
            }

            EndProcess();
        }

        public bool HasSelected()
        {
            return this.Any(item => item.Selected);
        }

        public bool AllSelectedHasProjectOrWs()
        {
            if (Count > 0)
            {
                foreach (var op in this)
                {
                    // A selected row fails only when both its project id and its ws id convert to
                    // zero or less; one positive id is enough. An empty list, or one with nothing
                    // selected, returns true.
                    if (op.Selected && op.ProjectId.ToInt32() <= 0 && op.WsId.ToInt32() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool HasOperationInCheckingProgress()
        {
            return this.Any(item => item.IsInCheckingProgress());
        }

        public bool HasSelectedOperationInCheckingProgress()
        {
            return this.Any(item => item.IsInCheckingProgress() && item.Selected);
        }

        public void ResetFields(bool resetWs = false, int? defaultProjectId = null, string defaultProjectName = null, bool resetChecking = true)
        {
            BeginProcess();
            foreach (var op in this)
            {
                // Pending rows keep all their fields and are only unselected. Other rows get
                // Duration restored from DefaultDuration. When resetChecking is true, they also
                // lose their id and links, take the default project, become New, and get
                // DateTime.MinValue as their start.
                if (op.CheckingState != CheckingState.Pending)
                {
                    if (resetChecking)
                    {
                        op.Id = 0;
                        op.DrawingId = null;
                        op.CheckingState = CheckingState.New;
                        op.PhaseName = null;
                        op.PhaseId = null;
                        op.ProjectId = defaultProjectId;
                        op.DrawingName = null;
                        op.Operation.EndDateTime = null;
                        op.JobName = null;
                        op.ProjectName = defaultProjectName;
                        op.JobId = null;
                        op.Operation.StartDateTime = DateTime.MinValue;
                        op.PhaseAndJobEnabled = false;
                    }

                    op.Duration = op.Operation.DefaultDuration;

                    if (resetWs)
                    {
                        // CheckingState is read after the reset. With resetChecking true, every
                        // non-pending row is New by now and loses its ws; with false, only rows
                        // that were already New do.
                        if (op.CheckingState == CheckingState.New)
                        {
                            op.WsId = null;
                            op.WsName = null;
                        }
                    }
                }

                // Runs for every row, Pending ones included.
                op.Selected = false;
            }

            EndProcess();
            // Called after EndProcess so bound views are reset once, after all rows have changed.
            ResetBindings();
        }

        public void InvertAll()
        {
            foreach (var op in this)
            {
                op.InvertSelection();
            }
        }

        public void SelectAll()
        {
            foreach (var op in this)
            {
                op.Selected = true;
            }
        }

        public void UnselectAll()
        {
            foreach (var op in this)
            {
                op.Selected = false;
            }
        }

        public void SetSelected(int operationId)
        {
            // Only the first row with that Id is selected, and an unknown id changes nothing. For
            // example, 0 matches the first row that ResetFields set to Id 0.
            var operationViewModel = this.FirstOrDefault(item => item.Id == operationId);
            if (operationViewModel != null)
            {
                operationViewModel.Selected = true;
            }
        }

        public OperationViewModel GetFirstSelected()
        {
            return this.FirstOrDefault(item => item.Selected);
        }

        public List<OperationViewModel> GetForCreation()
        {
            // Selected, error-free rows whose Id converts to zero or less, such as rows that
            // ResetFields set to Id 0.
            return this.Where(op => op.Selected && !op.HasError && op.Id.ToInt32() <= 0).ToList();
        }

        public List<OperationViewModel> GetForCheckingUpdate()
        {
            // Selected, error-free rows with an Id above zero, an end time and a state other than
            // New. A selected row with a positive Id but no end time lands in neither this list
            // nor GetForCreation.
            return this.Where(op => op.Selected && !op.HasError && op.Id.ToInt32() > 0
                                    && op.Operation.EndDateTimeHasValue() && op.CheckingState != CheckingState.New).ToList();
        }

        public OperationViewModel GetLastPendingOperation()
        {
            // The first row with a positive Id that is not validated, not New and has no end time
            // yet; null when none match.
            return this.FirstOrDefault(op => op.Id > 0 &&
                                             !op.Operation.Validated && op.CheckingState != CheckingState.New &&
                                             !op.Operation.EndDateTimeHasValue());
        }

        public bool ValidateChecking(List<OperationViewModel> operationsToValidate)
        {
            // Only the underlying Operation models are sent, and the service's result is returned
            // unchanged.
            return GetService().ValidateChecking(operationsToValidate.Select(ope => ope.Operation).ToList());
        }
    }
}
