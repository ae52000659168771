/*
 * Wraps supplier DTOs in view models and holds them in a list that sets each item's back-reference
 * as it is inserted. The static factory converts a DTO sequence into such a list, or gives null
 * when there is nothing to convert. Name, Description, Code and Id are read live from the wrapped
 * DTO. The back-reference lets RaisePropertyChanged skip notifications while the owning list has
 * RaiseListChangedEvents turned off. Every property reports as read-only.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class SupplierViewModelList : ViewModelObjectList<SupplierViewModel, ISupplierDto>
    {
        /// <summary>
        /// Fixed at construction; IsReadOnly exposes it with no setter.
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
        /// Internal for filling elsewhere in the assembly; within this class it is only cleared.
        /// </summary>
        internal System.Collections.Generic.List<string> mandatoryFields = new System.Collections.Generic.List<string>();

        public SupplierViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        /// <summary>
        /// Attaching the list before base insertion gives every contained item a non-null
        /// ViewModelList; standalone items keep null.
        /// </summary>
        protected override void InsertItem(int index, SupplierViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Both a null and an empty sequence produce null, because the Any() check runs before the
        /// list is created; callers must null-check the result rather than rely on Count being
        /// zero.
        /// </summary>
        internal static SupplierViewModelList ToViewModelObjectList(System.Collections.Generic.IEnumerable<ISupplierDto> suppliersList, bool readOnly = false)
        {
            SupplierViewModelList viewModelObjectList = null;
            if (suppliersList != null)
            {
                if (suppliersList.Any())
                {
                    viewModelObjectList = new SupplierViewModelList(readOnly);
                    foreach (ZalneBex.Stock.ISupplierDto supp in suppliersList)
                    {
                        viewModelObjectList.Add(new SupplierViewModel(supp));
                    }
                }
            }

            return viewModelObjectList;
        }
    }

    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    class SupplierViewModel : ViewModelObjectBase<ISupplierDto>, IReadOnlyPropertyObject
    {
        SupplierViewModelList viewModelList;
        internal SupplierViewModelList ViewModelList
        {
            get { return viewModelList; }
            set { viewModelList = value; }
        }

        /// <summary>
        /// Always false, so suppliers never show a validation error.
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

        public string Description
        {
            get { return ModelObject.Description; }
        }
        
        public string Code
        {
            get { return ModelObject.Code; }
        }

        private readonly ISupplierDto modelObject;
        public override ISupplierDto ModelObject
        {
            get
            {
                return modelObject;
            }
        }

        [TradKeyWord("Fournisseur")]
        public override string DisplayName
        {
            get
            {
                return this.Name;
            }
        }
        public static readonly string[] EditableProperties = new string[] { };

        /// <summary>
        /// Refusing null keeps ModelObject non-null, so the pass-through getters need no null
        /// guard.
        /// </summary>
        public SupplierViewModel(ISupplierDto supplier)
        {
            if (supplier == null)
            {
                throw new ArgumentNullException("Projet");
            }
            this.modelObject = supplier;
        }
        
        public bool CanDeleteObject()
        {
            return false;
        }
        /// <summary>
        /// Gives true for every property name regardless of the list or its IsReadOnly flag.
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
        /// Skips notification only when the item belongs to a list with RaiseListChangedEvents off;
        /// otherwise the base raises it.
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
