/*
 * Wraps the API's Operation model in a view model for data-bound editing. OperationViewModel reads
 * and writes straight through to the wrapped Operation and raises PropertyChanged from its
 * setters. Its OnPropertyChanged override adds side effects: it selects the row and clears fields
 * that depend on the project. The owning OperationViewModelList, when set, supplies the checking
 * service, the mandatory-field list, a read-only switch and a flag that silences notifications.
 * ViewModelList maps view models back to their model objects through ModelObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.ViewModels
{
    // Operation here is the Api model's class: the namespace Jalvavel.Processes.Plm.Operation would hide it (alias inside the namespace wins).
    using Operation = Jalvavel.Processes.Api.Model.Operation;

    [DebuggerDisplay("Selected={this.Selected}, Id={this.Id}, Name={this.Name}")]
    internal class OperationViewModel : ViewModelBase<Operation>, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        /// <summary>
        /// Uses the model's member names, so the workstation appears as WorkstationId, not this
        /// class's WsId.
        /// </summary>
        public static readonly string[] OperationEditableProperties = new[]
        {
            "Duration", "JobId", "PhaseId", "WorkstationId"
        };

        #region fields

        private bool _selected = false;

        private Operation _operation = null;

        /// <summary>
        /// Owning list, which may be null; each use below checks for that and falls back to a
        /// default.
        /// </summary>
        private OperationViewModelList _viewModelList;

        private bool _phaseAndJobEnabled = false;

        #endregion fields

        #region properties

        internal OperationViewModelList ViewModelList
        {
            get => _viewModelList;
            set => _viewModelList = value;
        }

        /// <summary>
        /// Raises a change only when the value differs, unlike most setters below, which notify
        /// even when the same value is set again.
        /// </summary>
        public CheckingState CheckingState
        {
            get => this._operation.CheckingState;
            set
            {
                if (this._operation.CheckingState != value)
                {
                    this._operation.CheckingState = value;
                    OnPropertyChanged(nameof(CheckingState));
                }
            }
        }

        /// <summary>
        /// An error is reported only for a selected row in a list whose mandatoryFields contains
        /// "WsId", and only when WsId is null or 0. Example: with WsId 5 the result is false, and
        /// with WsId null it is true.
        /// </summary>
        public bool HasError => Selected == true && ViewModelList != null && ViewModelList.mandatoryFields.Contains(nameof(WsId)) == true &&
                                (WsId.HasValue == false || WsId.Value == 0);

        public bool Selected
        {
            get => this._selected;
            set
            {
                if (this._selected != value)
                {
                    this._selected = value;
                    OnPropertyChanged(nameof(Selected));
                }
            }
        }

        public int Id
        {
            get => this._operation.Id;
            // Changes the model's Id without raising a notification.
            set => this._operation.Id = value;
        }

        public string Name
        {
            get => _operation.Name;
            // Only this class can rename, and renaming raises no event.
            private set => _operation.Name = value;

        }

        public int? ProjectId
        {
            get => this._operation.ProjectId;
            // A new project also clears drawing, phase and job through OnPropertyChanged below.
            set
            {
                this._operation.ProjectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        public string ProjectName
        {
            get => this._operation.ProjectName;
            set
            {
                this._operation.ProjectName = value;
                OnPropertyChanged(nameof(ProjectName));
            }
        }

        public string CompanyName { get => this._operation.CompanyName; }

        public int? DrawingId
        {
            get => this._operation.DrawingId;
            set
            {
                this._operation.DrawingId = value;
                OnPropertyChanged(nameof(DrawingId));
            }
        }

        public string DrawingName
        {
            get => this._operation.DrawingName;
            set
            {
                this._operation.DrawingName = value;
                OnPropertyChanged(nameof(DrawingName));
            }
        }

        public int? WsId
        {
            get => this._operation.WorkstationId;
            set
            {
                this._operation.WorkstationId = value;
                OnPropertyChanged(nameof(WsId));
            }
        }

        public string WsName
        {
            get => this._operation.WorkstationName;
            set
            {
                this._operation.WorkstationName = value;
                OnPropertyChanged(nameof(WsName));
            }
        }

        public int Duration
        {
            get => this._operation.Duration;
            set
            {
                this._operation.Duration = value;
                OnPropertyChanged(nameof(Duration));
            }
        }

        public int? PhaseId
        {
            get => this._operation.PhaseId;
            set
            {
                this._operation.PhaseId = value;
                OnPropertyChanged(nameof(PhaseId));
            }
        }

        public string PhaseName
        {
            get => this._operation.PhaseName;
            set
            {
                this._operation.PhaseName = value;
                OnPropertyChanged(nameof(PhaseName));
            }
        }

        public int? JobId
        {
            get => this._operation.JobId;
            set
            {
                this._operation.JobId = value;
                OnPropertyChanged(nameof(JobId));
            }
        }

        public string JobName
        {
            get => this._operation.JobName;
            set
            {
                this._operation.JobName = value;
                OnPropertyChanged(nameof(JobName));
            }
        }

        /// <summary>
        /// Plain flag that raises no event; IsReadOnlyProperty reads it for the phase and job
        /// fields.
        /// </summary>
        public bool PhaseAndJobEnabled { get => this._phaseAndJobEnabled; set => this._phaseAndJobEnabled = value; }

        public DateTime StartDateTime => _operation.StartDateTime;

        public Operation Operation => _operation;

        protected internal override Operation ModelObject => Operation;

        #endregion properties

        public OperationViewModel(Operation operation)
        {
            if (operation == null) throw new ArgumentNullException(nameof(operation));
            this._operation = operation;
        }

        #region methods

        /// <summary>
        /// Uses the list's service when there is one; otherwise each call creates a new
        /// OperationService.
        /// </summary>
        private OperationService GetOperationService()
        {
            var oService = this.ViewModelList?.GetService();
            if (oService == null) oService = new OperationService();
            return oService;
        }

        public void InvertSelection()
        {
            this.Selected = !this.Selected;
        }

        public bool IsInCheckingProgress() => this.Operation.IsInCheckingProgress();

        public bool CancelChecking()
        {
            return this.GetOperationService().CancelChecking(this.Operation);
        }
        public bool StartChecking()
        {
            return this.GetOperationService().StartChecking(this.Operation);
        }
        public bool StopChecking()
        {
            // Only the exact result "Jalvavel.Abort" counts as failure; any other string, null
            // included, reports success.
            return this.GetOperationService().StopChecking(this.Operation, false) != "Jalvavel.Abort";
        }

        /// <summary>
        /// True when the project id or the workstation id, converted with 0 as the fallback, is
        /// positive.
        /// </summary>
        public bool HasProjectOrWs()
        {
            return (ProjectId.ToInt32(0) > 0 || WsId.ToInt32(0) > 0);
        }

        public bool CanDeleteObject()
        {
            return false;
        }
        /// <summary>
        /// Checks run in order and the first one that applies wins. A read-only list locks
        /// everything, and CompanyName is always locked. Project and drawing fields are editable
        /// only while CheckingState is NoChecking. Phase and job fields are locked unless
        /// PhaseAndJobEnabled is set, and then they follow the same checking rule. Any other
        /// property is editable. Example: PhaseId with PhaseAndJobEnabled false returns true in
        /// every state.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null && this.ViewModelList.IsReadOnly == true)
            {
                return true;
            }

            if (propertyName == nameof(CompanyName))
            {
                return true;
            }
            if (propertyName == nameof(ProjectId) || propertyName == nameof(ProjectName) || propertyName == nameof(DrawingId)
                || propertyName == nameof(DrawingName))
            {
                return (CheckingState != CheckingState.NoChecking);
            }
            if (propertyName == nameof(PhaseName) || propertyName == nameof(JobName) ||
                propertyName == nameof(PhaseId) || propertyName == nameof(JobId))
            {
                if (PhaseAndJobEnabled == true)
                {
                    return (CheckingState != CheckingState.NoChecking);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// When the list has RaiseListChangedEvents off, both the event and every side effect below
        /// are skipped, so bulk updates neither select rows nor clear fields.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.ViewModelList != null && this.ViewModelList.RaiseListChangedEvents == false)
            {
                return;
            }
            // A positive duration or workstation selects the row; zero, negative or null values
            // leave the selection unchanged.
            if (propertyName == nameof(Duration) && (this.Duration > 0))
            {
                Selected = true;
            }
            else if (propertyName == nameof(WsId) && this.WsId > 0)
            {
                Selected = true;
            }
            else if (propertyName == nameof(ProjectId))
            {
                // Clearing runs even when the project becomes null or 0. Each clearing setter
                // raises its own event, so those events go out before the ProjectId event below.
                if (ProjectId > 0)
                {
                    Selected = true;
                }
                DrawingId = null;
                DrawingName = null;
                PhaseId = null;
                PhaseName = null;
                JobId = null;
                JobName = null;
            }

            base.OnPropertyChanged(propertyName);
        }
        #endregion methods
    }

    /// <summary>
    /// Subclasses expose their underlying model through ModelObject and call OnPropertyChanged from
    /// their setters to notify bindings.
    /// </summary>
    public abstract class ViewModelBase<T>
        :INotifyPropertyChanged where T :IModelEntity
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// ToModelList reads this to map each view model back to its model.
        /// </summary>
        protected internal abstract T ModelObject { get; }
    }

    public class ViewModelList<T, U> : SortableBindingList<T> where T: ViewModelBase<U> where U :IModelEntity
    {
        public List<U> ToModelList()
        {
            // Builds a new List holding each view model's ModelObject in list order.
            return this.Select(obj => obj.ModelObject).ToList();
        }
    }
}
