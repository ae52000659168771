/*
 * Wraps contact DTOs in view models with no settable data and groups them in a list that can be
 * flagged read-only and carries a list of mandatory field names. ToViewModelObjectList builds one
 * ContactViewModel per DTO, and InsertItem links each item to its list, which the item checks
 * before raising change notifications.
 */
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using ValvoNia.Base.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class ContactViewModelList : ViewModelObjectList<ContactViewModel, IContactDto>
    {
        private readonly bool m_ready_only;
        /// <summary>
        /// Field names held at list level. ClearMandatoryFields empties this same instance instead
        /// of replacing it, so references already taken to it stay valid.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>();
        public bool IsReadOnly => m_ready_only;

        public ContactViewModelList(bool readOnly = false)
        {
            m_ready_only = readOnly;
        }

        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        protected override void InsertItem(int index, ContactViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Null input gives null, and an empty sequence gives an empty list.
        /// </summary>
        internal static ContactViewModelList ToViewModelObjectList(IEnumerable<IContactDto> dtoList, bool readOnly = false)
        {
            ContactViewModelList list = null;
            if (dtoList != null)
            {
                list = new ContactViewModelList(readOnly);
                foreach (var dto in dtoList)
                {
                    list.Add(new ContactViewModel(dto));
                }
            }
            return list;
        }
    }

    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class ContactViewModel : ViewModelObjectBase<IContactDto> , IReadOnlyPropertyObject
    {

        private ContactViewModelList _viewModelList;
        private IContactDto _modelObject;

        internal ContactViewModelList ViewModelList { get => _viewModelList; set => _viewModelList = value; }
        public bool HasError => false;

        /// <summary>
        /// A DTO without an id reports 0.
        /// </summary>
        public override int Id => ModelObject.Id.GetValueOrDefault();

        /// <summary>
        /// Name and Description have no setters; DisplayName also comes from Name.
        /// </summary>
        public string Name => ModelObject.Name;

        public string Description => ModelObject.Description;


        public override IContactDto ModelObject { get => _modelObject; }
        /// <summary>
        /// List of settable properties
        /// </summary>
        public static readonly string[] EditableProperties = new string[0];
       
        [TradKeyWord("Contact")]
        public override string DisplayName => this.Name;

        /// <summary>
        /// The DTO is used as given, not copied; null is rejected.
        /// </summary>
        public ContactViewModel(IContactDto contact)
        {
            if (contact == null) throw new ArgumentNullException(global::aps.aicm(256680));
            _modelObject = contact;
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Returns true for every property name; the list's IsReadOnly flag does not change the
        /// result.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null)
            {
                var isreadonly = ViewModelList.IsReadOnly;
                return true;

            }
            return true;
        }

        /// <summary>
        /// Skipped while the owning list has RaiseListChangedEvents off.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if(ViewModelList!=null)
            {
                if (!ViewModelList.RaiseListChangedEvents)
                {
                    return;
                }
            }
            base.RaisePropertyChanged(propertyName);
        }
    }
}
