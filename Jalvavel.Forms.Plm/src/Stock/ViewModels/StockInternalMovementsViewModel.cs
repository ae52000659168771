/*
 * Holds one editable row for an internal stock movement: a timestamp, a storage and a location
 * inside that storage. No DTO backs the row, so the model object is null, the Id is -1 and the
 * display name is empty. Setting Location pushes its storage into Storage, and setting Storage
 * drops a location that belongs to another storage, so the pair stays consistent. When a parent
 * list is assigned, it controls two things: every property turns read-only while the list is
 * read-only, and change notifications are swallowed while the list has list-changed events
 * switched off.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class StockInternalMovementsViewModel: ViewModelObjectBase<IStockInternalMovementDto>,
                                                    IReadOnlyPropertyObject
    {
        #region Private Fields
        // parent List
        private StockInternalMovementsViewModelList viewModelList;

        // local copy for change check in setter
        private StorageViewModel localStorage;
        private LocationViewModel localLocation;
        #endregion Private Fields


        #region Internal Properties
        /// <summary>
        /// Set by the owning list; while it is null, properties stay editable and every change
        /// notification is raised.
        /// </summary>
        internal StockInternalMovementsViewModelList ViewModelList
        {
            get => viewModelList;
            set => viewModelList = value;
        }
        #endregion Internal Properties


        #region IDataErrorInfo Members
        public bool HasError
        {
            get { return false; }
        }
        #endregion IDataErrorInfo Members


        #region Public Properties

        #region IViewModelObjectBase

        #region IModelObject
        public override IStockInternalMovementDto ModelObject
        {
            get { return null; }
        }


        public override int Id
        {
            get { return -1; }
        }

        private DateTime datetime;
        public DateTime Datetime
        {
            get { return datetime; }
            set
            {
                if (datetime != value)
                {
                    datetime = value;
                    RaisePropertyChanged();
                }
            }
        }



        public StorageViewModel Storage
        {
            get { return localStorage; }
            set
            {
                if (this.localStorage != value)
                {
                    localStorage = value;
                    RaisePropertyChanged();

                    // the list filter would be reseted, which would lead to problem when adding a new line
                    if (this.Location?.Storage != this.localStorage)
                    {
                        // Cleared through the field rather than the Location setter, so Storage
                        // isn't reassigned recursively and no Location notification is raised.
                        // Example: location L lies in storage S1; setting Storage to S2 gives
                        // L.Storage != S2, so L is dropped.
                        this.localLocation = null;
                    }
                }
            }
        }
        public LocationViewModel Location
        {
            get { return localLocation; }
            set
            {
                if (this.localLocation != value)
                {
                    localLocation = value;
                    RaisePropertyChanged();
                    // Re-enters the Storage setter, where the new location's storage now matches,
                    // so the location is kept; a null location sets Storage to null.
                    this.Storage = this.Location?.Storage;
                }
            }
        }
        #endregion IModelObject


        public override string DisplayName
        {
            get { return string.Empty; }
        }
        #endregion IViewModelObjectBase

        #endregion Public Properties


        #region ctor
        public StockInternalMovementsViewModel()
        {
            // Starts at the current time passed through RemoveMs.
            datetime = DateTime.Now.RemoveMs();
        }
        #endregion ctor


        #region Public Methods

        public bool CanDeleteObject()
        {
            return false;
        }

        #region IReadOnlyPropertyObject
        /// <summary>
        /// Every property is read-only while the parent list is read-only; otherwise properties are editable.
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

            return false;
        }
        #endregion IReadOnlyPropertyObject


        #region IViewModelObjectBase
        /// <summary>
        /// Returns early while the parent list has RaiseListChangedEvents off, so bulk updates fire
        /// no per-property events; without a parent, every change is raised.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (ViewModelList != null)
            {
                if (!ViewModelList.RaiseListChangedEvents)
                {
                    return;
                }
            }
            base.RaisePropertyChanged(propertyName);
        }
        #endregion IViewModelObjectBase
        #endregion Public Methods
    }
}
