/*
 * Wraps one internal-movement booking DTO for editing in a bound list. The DTO supplies Id and
 * DestinationQuantity, while ProjectName, NestingNumber and CurrentQuantity live only on this
 * wrapper and are filled in by the owning list's factory. The owning
 * StockInternalMovementBookingViewModelList sets ViewModelList when it inserts the item. That
 * back-reference decides both the read-only checks and whether property-change notifications are
 * raised.
 */
using System;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Stock;
using ZalneBex.Base;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Data;
using ZalneBex.ProjectManager;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    class StockInternalMovementBookingViewModel : ViewModelObjectBase<IStockInternalMovementBookingDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Back-reference to the owning list, null until a list inserts this item; while it is null
        /// the item counts as editable and always raises notifications.
        /// </summary>
        private StockInternalMovementBookingViewModelList _dtoList = null;
        private IStockInternalMovementBookingDto _model;
        private bool _isSelected = false;
        private string _project;
        private int? _nestingNumber;
        private double _currentQuantity;


        internal StockInternalMovementBookingViewModelList ViewModelList
        {
            get { return this._dtoList; }
            set { this._dtoList = value; }
        }

        /// <summary>
        /// No validation state is kept, so the item never reports an error.
        /// </summary>
        public bool HasError { get { return false; } }
        public override int Id
        {
            get { return this.ModelObject.Id; }
        }
        public bool Selected
        {
            get { return this._isSelected; }
            set
            {
                // The notification is raised only on an actual change, so assigning the same value
                // again is silent.
                if (this._isSelected != value)
                {
                    this._isSelected = value;
                    this.RaisePropertyChanged("Selected");
                }
            }
        }
        public string ProjectName
        {
            get
            {
                return this._project;
            }
            set
            {
                this._project = value;
            }
        }
        public int? NestingNumber
        {
            get
            {
                return this._nestingNumber;
            }
            set
            {
                this._nestingNumber = value;
            }
        }
        /// <summary>
        /// Upper bound for DestinationQuantity, held in a plain field with no notification;
        /// changing it does not re-check a DestinationQuantity that is already set.
        /// </summary>
        public double CurrentQuantity
        {
            get
            {
                return this._currentQuantity;
            }
            set
            {
                this._currentQuantity = value;
            }
        }
        public double DestinationQuantity
        {
            get { return this.ModelObject.DestinationQuantity; }
            set
            {
                if (this.ModelObject.DestinationQuantity != value)
                {
                    // The negated comparisons also make NaN fail, and a rejected value is dropped
                    // with no error. For example, with CurrentQuantity 5, setting -1 or 6 keeps
                    // the old value, while 3 is stored.
                    if (!(value >= 0))
                    {
                        return;
                    }

                    if (!(value <= CurrentQuantity))
                    {
                        return;
                    }

                    // Stores the value on the DTO through the base class setter; the explicit
                    // notification after it goes through this class's override, so it follows the
                    // list's suppression.
                    base.SetPropertyValue(() => new PropertySetter<IStockInternalMovementBookingDto>(this, "DestinationQuantity"), value, "DestinationQuantity", true);

                    this.RaisePropertyChanged("DestinationQuantity");
                }
            }
        }
        public override IStockInternalMovementBookingDto ModelObject
        {
            get
            {
                return this._model;
            }
        }

        public override string DisplayName
        {
            get { return null; }
        }

        /// <summary>
        /// A null booking throws at once because Id and DestinationQuantity read straight from the
        /// DTO.
        /// </summary>
        public StockInternalMovementBookingViewModel(IStockInternalMovementBookingDto booking)
        {
            if (booking == null)
            {
                throw new ArgumentNullException("booking");
            }
            this._model = booking;
        }

        /// <summary>
        /// Items can never be deleted through this view model.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// A read-only list locks every property. Otherwise only Selected and DestinationQuantity are
        /// editable, and all other names, ProjectName included, report read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                if (ViewModelList.IsReadOnly)
                {
                    return true;
                }
            }
            if (propertyName == "Selected")
            {
                return false;
            }
            if (propertyName == "DestinationQuantity")
            {
                return false;
            }
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When the owning list has RaiseListChangedEvents switched off, this method returns
            // without notifying, so changes made during that time are never reported by it.
            if (ViewModelList != null)
            {
                if (ViewModelList.RaiseListChangedEvents == false)
                {
                    return;
                }
            }
            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Only delegates to the base implementation.
        /// </summary>
        public override bool Revert()
        {
            return base.Revert();
        }
    }
}
