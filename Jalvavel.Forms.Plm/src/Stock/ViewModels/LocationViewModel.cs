/*
 * Presents location DTOs as bindable view models held in a list that stamps itself onto each item
 * as it is inserted. ToViewModelObjectList wraps every DTO in the given sequence. Each
 * LocationViewModel exposes the DTO's name and storage, and builds a StorageViewModel for the
 * storage lazily the first time Storage is read. Assigning Storage writes the underlying storage
 * DTO back through SetPropertyValue, and items check the list's RaiseListChangedEvents before
 * raising change notifications.
 */
#region Using Directives

using System;
using System.Diagnostics;

using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;

using sm = System.Collections.Generic;

#endregion

// ReSharper disable InconsistentNaming

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	#region Classes

	/// <summary>
	/// Description résumée de la classe LocationList.
	/// </summary>
	internal class LocationViewModelList : ViewModelObjectList<LocationViewModel, ILocationDto>
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor and read by items through their ViewModelList.
        /// </summary>
        private bool m_isReadOnly;

        #endregion

        #region Properties

        public bool IsReadOnly
        {
            get { return this.m_isReadOnly; }
        }

        #endregion

        #region Constructors

        public LocationViewModelList(bool readOnly = false)
        {
            this.m_isReadOnly = readOnly;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives each inserted item this list as its owner before storing it. RaisePropertyChanged
        /// relies on that back-reference.
        /// </summary>
        protected override void InsertItem(Int32 index, LocationViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// A null sequence yields null, not an empty list. Each DTO goes through Add and therefore
        /// through InsertItem above.
        /// </summary>
        internal static LocationViewModelList ToViewModelObjectList(sm::IEnumerable<ILocationDto> locationsList, bool readOnly = false)
        {
            var viewModelObjectList = null as LocationViewModelList;
            if (locationsList != null)
            {
                viewModelObjectList = new LocationViewModelList(readOnly);

                foreach (var location in locationsList)
                {
                    viewModelObjectList.Add(new LocationViewModel(location));
                }
            }
            return viewModelObjectList;
        }

        #endregion

        /// <summary>
        /// List of field names that ClearMandatoryFields empties in place, keeping the same list
        /// instance.
        /// </summary>
        internal sm::List<string> mandatoryFields = new sm::List<string>();

        public void ClearMandatoryFields()
        {
            this.mandatoryFields.Clear();
        }

    }

    /// <summary>
    /// Description résumée de la classe LocationViewModel.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class LocationViewModel : ViewModelObjectBase<ILocationDto>, IReadOnlyPropertyObject
    {
        #region Fields

        private LocationViewModelList m_viewModelList;
        private ILocationDto m_location;
        /// <summary>
        /// Cache for the Storage property, filled lazily from the DTO or replaced by the setter.
        /// </summary>
        private StorageViewModel         m_storage;

        #endregion

        #region Properties

        internal LocationViewModelList ViewModelList
        {
            get { return this.m_viewModelList; }
            set { this.m_viewModelList = value; }
        }

        public bool HasError
        {
            get { return false; }
        }

        public override int Id
        {
            get { return this.ModelObject.Id; }
        }

        public string Name
        {
            get { return this.ModelObject.Name; }
        }

        public string StorageName
        {
            // Reads the name straight from the DTO's storage, so it needs ModelObject.Storage to
            // be non-null.
            get { return this.ModelObject.Storage.Name; }
        }

        public override ILocationDto ModelObject
        {
            get { return m_location; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        [TradKeyWord("Lieu de stockage")]
        public override string DisplayName
        {
            get
            {
                return this.Name;
            }
        }

        public StorageViewModel Storage
        {
            get
            {
                // The view model is built once and cached. While the DTO has no storage, the
                // getter returns null and tries again on the next read.
                if (this.m_storage == null)
                {
                    if (
                        !ReferenceEquals(
                            ModelObject.Storage,
                            null))
                    {
                        this.m_storage = new StorageViewModel(ModelObject.Storage);
                    }
                }
                return this.m_storage;
            }
            set
            {
                // Compares by reference, so assigning the view model already held does nothing and
                // sends nothing to the DTO.
                if (this.m_storage != value)
                {
                    StorageDto storage = null;

                    this.m_storage = value;

                    if (this.m_storage != null)
                    {
                        // Only a StorageDto is passed on. A storage model of any other type, like
                        // a null view model, results in null being written to the DTO.
                        storage = this.m_storage.ModelObject as StorageDto;
                    }

                    SetPropertyValue(
                        () => new PropertySetter<ILocationDto>(
                            this,
                            nameof(ILocationDto.Storage)),
                        storage,
                        nameof(Storage),
                        true);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Rejecting null here lets Id, Name and DisplayName dereference ModelObject without
        /// checks.
        /// </summary>
        public LocationViewModel(ILocationDto location)
        {
            if (location == null)
                throw new ArgumentNullException("location");
            this.m_location = location;
        }

        #endregion

        public static readonly String[] EditableProperties = new String[]
        {
        };

        #region Methods

        public bool CanDeleteObject() {
            return false;
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            if (m_viewModelList != null)
            {
                var viewModelList = m_viewModelList;
                if (viewModelList.IsReadOnly)
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Suppresses the notification while the owning list has RaiseListChangedEvents switched
        /// off. Items outside any list always raise.
        /// </summary>
        public override void RaisePropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (m_viewModelList != null && !m_viewModelList.RaiseListChangedEvents)
            {
                return;
            }
            base.RaisePropertyChanged(propertyName);
        }
        #endregion
    }
    #endregion
}
