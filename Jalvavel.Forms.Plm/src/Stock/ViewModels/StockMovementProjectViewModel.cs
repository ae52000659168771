/*
 * Wraps stock movement project DTOs as bindable view models and groups them in a list whose
 * constructor sets add, remove and edit permissions from a Function's flags. Building a list
 * resets a shared static counter, so each view model constructed afterwards takes the next
 * sequential Id, starting at 0. Setters write straight into the wrapped DTO and raise a change
 * notification only when the value differs. Display properties such as ProjectName and
 * AllocationTypeName are recomputed from the DTO on every read.
 */
using System;
using ValvoNia.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class StockMovementProjectViewModelList : ViewModelObjectList<StockMovementProjectViewModel, IStockMovementProjectDto>
    {
        #region Properties

        /// <summary>
        /// Starts true and is set back to false by the constructor once the permissions are
        /// applied.
        /// </summary>
        private bool _isReadOnly = true;

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        private int? _initialItemCount;

        public int InitialItemCount
        {
            get
            {
                return _initialItemCount.GetValueOrDefault();
            }
            internal set
            {
                _initialItemCount = value;
            }
        }

        #endregion

        #region Constructors

        public StockMovementProjectViewModelList(Function function)
        {
            _isReadOnly = true;
            // A null function leaves new, remove and edit all allowed, since each flag falls back
            // to true.
            AllowNew = function?.bCreation ?? true;
            AllowRemove = function?.bDelete ?? true;
            AllowEdit = function?.bModification ?? true;
            _isReadOnly = false;
            // Restarts the static counter shared by every StockMovementProjectViewModel, so ids
            // handed out after this list is built begin again at 0.
            StockMovementProjectViewModel.AutoIncrement = 0;
        }

        #endregion
    }

    [System.Diagnostics.DebuggerDisplay("DisplayName={this.DisplayName}")]
    internal class StockMovementProjectViewModel : ViewModelObjectBase<IStockMovementProjectDto>
    {
        #region Private Fields

        private StockMovementProjectViewModelList _viewModelList;
        private IStockMovementProjectDto _dto;
        /// <summary>
        /// Static and shared by all instances; each constructor call takes its current value as the
        /// Id and then increments it.
        /// </summary>
        public static int AutoIncrement;
        private int _IdViewModel;

        #endregion

        #region Properties

        internal StockMovementProjectViewModelList ViewModelList
        {
            get
            {
                return _viewModelList;
            }
            set
            {
                _viewModelList = value;
            }
        }

        public override IStockMovementProjectDto ModelObject
        {
            get
            {
                return _dto;
            }
        }

        public override int Id
        {
            get
            {
                return _IdViewModel;
            }
        }

        public int ProjectId
        {
            get
            {
                return ModelObject.ProjectId;
            }
            set
            {
                if (ModelObject.ProjectId != value)
                {
                    ModelObject.ProjectId = value;
                    RaisePropertyChanged(nameof(ProjectId));
                }
            }
        }

        public string ProjectName
        {
            get
            {
                var project = ModelObject.Project;
                // Returns null instead of throwing when the DTO has no project attached.
                if (project == null)
                    return null;

                return project.Name;
            }
        }

        public int Order
        {
            get
            {
                return ModelObject.Order;
            }
        }

        public StockMovementProjectAllocationType AllocationType
        {
            get
            {
                return ModelObject.AllocationType;
            }
        }

        public string AllocationTypeName
        {
            get
            {
                string res = null;
                var allocType = AllocationType;
                // The two known allocation types are translated by passing the enum member name as
                // the lookup word; any other value falls back to the enum's ToString text, which
                // for an undefined value is its number.
                switch (allocType)
                {
                    case StockMovementProjectAllocationType.Provisional:
                        res = Traduction.TradWord(nameof(StockMovementProjectAllocationType.Provisional));
                        break;
                    case StockMovementProjectAllocationType.Definitive:
                        res = Traduction.TradWord(nameof(StockMovementProjectAllocationType.Definitive));
                        break;
                    default:
                        allocType = ModelObject.AllocationType;
                        res = allocType.ToString();                        
                        break;
                        
                }
                return res;
            }
        }

        public double Weight
        {
            get
            {
                // A null weight in the DTO reads as 0.
                return ModelObject.Weight.GetValueOrDefault();
            }
            set
            {
                // Compares against the nullable DTO value, so assigning 0 while the stored weight
                // is null still counts as a change: the DTO gets 0 and a notification is raised.
                if (ModelObject.Weight != value)
                {
                    ModelObject.Weight = value;
                    RaisePropertyChanged(nameof(Weight));
                }
            }
        }

        public override string DisplayName
        {
            get
            {
                return "";

            }
        }

        #endregion

        #region Constructors

        public StockMovementProjectViewModel()
            : this(new StockMovementProjectDto())
        {
        }

        public StockMovementProjectViewModel(IStockMovementProjectDto StockMovementProject)
        {
            if (StockMovementProject == null)
                throw new ArgumentNullException("StockMovementProject");

            this._dto = StockMovementProject;
            // Post-increment: the first view model built after a list resets AutoIncrement gets Id
            // 0, the next gets 1.
            _IdViewModel = AutoIncrement++;
        }

        #endregion
    }
}
