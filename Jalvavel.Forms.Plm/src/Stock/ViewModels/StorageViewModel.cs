/*
 * Wraps storage DTOs in view models and keeps them in a list that owns them. ToViewModelObjectList
 * builds the list from a DTO sequence, and each insertion sets the item's back-reference to its
 * list. Item properties read the wrapped DTO on every access and keep no copy of their own. The
 * back-reference lets an item check the list's read-only flag and RaiseListChangedEvents, and
 * RaisePropertyChanged uses it to silence notifications while the list has events switched off.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class StorageViewModelList : ViewModelObjectList<StorageViewModel, IStorageDto>
    {
        /// <summary>
        /// Set only by the constructor and exposed with no setter, so a list's read-only state is
        /// fixed for its lifetime.
        /// </summary>
        bool readOnly;
        public bool IsReadOnly
        {
            get
            {
                return readOnly;
            }
        }
        /// <summary>
        /// Internal so other code in the assembly can fill it; this class only empties it, through
        /// ClearMandatoryFields.
        /// </summary>
        internal System.Collections.Generic.List<string> mandatoryFields = new System.Collections.Generic.List<string>();

        public StorageViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        /// <summary>
        /// Sets the back-reference before base insertion, so every item held in a list knows its
        /// owner. A view model that was never inserted keeps a null ViewModelList.
        /// </summary>
        protected override void InsertItem(int index, StorageViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Returns null for a null sequence but an empty list for an empty one, so callers must
        /// tell the two apart. The read-only flag is passed to the new list, not to the items.
        /// </summary>
        internal static StorageViewModelList ToViewModelObjectList(System.Collections.Generic.IEnumerable<IStorageDto> storagesList, bool readOnly = false)
        {
            StorageViewModelList viewModelObjectList = null;
            if (storagesList != null)
            {
                viewModelObjectList = new StorageViewModelList(readOnly);
                foreach (ZalneBex.Base.IStorageDto st in storagesList)
                {
                    viewModelObjectList.Add(new StorageViewModel(st));
                }
            }

            return viewModelObjectList;
        }
    }

    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    class StorageViewModel : ViewModelObjectBase<IStorageDto>, IReadOnlyPropertyObject
    {
        StorageViewModelList viewModelList;
        internal StorageViewModelList ViewModelList
        {
            get { return viewModelList; }
            set { viewModelList = value; }
        }

        /// <summary>
        /// Constant false, so these items never report a validation error.
        /// </summary>
        public bool HasError
        {
            get { return false; }
        }
        
        public override int Id
        {
            get
            {
                return ModelObject.Id;
            }
        }
        public string Name
        {
            get { return ModelObject.Name; }
        }

        public double MaxLength
        {
            get { return ModelObject.MaxLength; }
        }

        private readonly ZalneBex.Base.IStorageDto modelObject;
        public override IStorageDto ModelObject
        {
            get
            {
                return modelObject;
            }
        }

        [TradKeyWord("Entrepot")]
        public override string DisplayName
        {
            get
            {
                return this.Name;
            }
        }
        public static readonly string[] EditableProperties = new string[] { };

        /// <summary>
        /// Rejecting null here guarantees ModelObject is never null, which is why the getters
        /// dereference it without checks.
        /// </summary>
        public StorageViewModel(ZalneBex.Base.IStorageDto storage)
        {
            if (storage == null)
            {
                throw new ArgumentNullException("Projet");
            }
            this.modelObject = storage;
        }
        
        public bool CanDeleteObject()
        {
            return false;
        }
        /// <summary>
        /// Yields true for every property name, whether or not the item is in a list and whatever
        /// that list's IsReadOnly value is.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                bool readOnly = this.ViewModelList.IsReadOnly;
                return true;
            }

            return true;
        }

        /// <summary>
        /// An item in a list with RaiseListChangedEvents set to false drops the notification
        /// entirely. An item with no list always forwards to the base.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.ViewModelList != null)
            {
                if (!this.ViewModelList.RaiseListChangedEvents)
                    return;
            }

            base.RaisePropertyChanged(propertyName);
        }
    }
}
