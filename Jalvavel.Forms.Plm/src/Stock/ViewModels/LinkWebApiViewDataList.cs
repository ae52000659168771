/*
 * Wraps link web data DTOs in bindable view models and collects them in a list that is flagged
 * read-only or not when it is created. ToViewModelObjectList builds one LinkWebApiViewModel per
 * DTO and hands the same user list and flux-type list to every item. Each insertion points the
 * item back at its list. Plain properties read the DTO directly and write through
 * SetPropertyValue, while the Flux properties derive display values from them: user ids are
 * resolved against the user list and action codes against the flux-type list. Before raising a
 * property change, an item checks its list's RaiseListChangedEvents.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base.Data;
using ZalneBex.Base;
using ZalneBex.Enums.LinkWebData;
using Jalvavel.Processes.Api.Model.ViewModels;

using sa  = System.Collections.Generic;
using st  = System;

#endregion

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	#region Classes

	/// <summary>
    /// Description resume de la classe LinkWebApiViewDataList.
    /// </summary>
    internal class LinkWebApiViewDataList : ViewModelObjectList<LinkWebApiViewModel, ILinkWebDataDto>
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor. Items read it through their ViewModelList back-reference.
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

        public LinkWebApiViewDataList(bool readOnly = false)
        {
            this.m_isReadOnly = readOnly;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every item, whether added or inserted, gets this list as its owner before it is stored.
        /// That back-reference is what the item's RaisePropertyChanged and IsReadOnlyProperty rely
        /// on.
        /// </summary>
        protected override void InsertItem(Int32 index, LinkWebApiViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Returns null, not an empty list, when dtoList is null; an empty sequence gives an empty
        /// list. The same userList and listFluxType references go to every item, so all items share
        /// them.
        /// </summary>
        internal static LinkWebApiViewDataList ToViewModelObjectList(sa.IEnumerable<ILinkWebDataDto> dtoList, sa.List<IUserDto> userList, global::ValvoNia.Base.TradComboList<global::ValvoNia.Base.TradComboListItem> listFluxType = null, bool readOnly = false)
        {
            var linkWebApiDataList = null as LinkWebApiViewDataList;
            if (dtoList != null) {
                linkWebApiDataList = new LinkWebApiViewDataList(readOnly);

                foreach (var del in dtoList) {
                    // Add runs through the overridden InsertItem, so each new item has its
                    // ViewModelList set by the time it is in the list.
                    linkWebApiDataList.Add(new LinkWebApiViewModel(del, userList, listFluxType));
                }
            }

            return linkWebApiDataList;
        }

        #endregion
    }

    /// <summary>
    /// Description resume de la classe LinkWebApiViewModel.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}")]
    internal class LinkWebApiViewModel : ViewModelObjectBase<ILinkWebDataDto>, IReadOnlyPropertyObject
    {
        #region Fields

        /// <summary>
        /// Owner list, assigned by the list's InsertItem. It stays null while the item belongs to
        /// no list, and RaisePropertyChanged then always raises.
        /// </summary>
        private LinkWebApiViewDataList m_viewModelList;
        private ILinkWebDataDto m_linkWebDataDto;
        /// <summary>
        /// May be null, in which case FluxOperator shows the numeric user id instead of a name.
        /// </summary>
        private sa::List<IUserDto> m_userList;
        /// <summary>
        /// Optional lookup of translated action labels, matched on the integer value of Action.
        /// When it is null, FluxAction shows the enum name.
        /// </summary>
        private global::ValvoNia.Base.TradComboList<global::ValvoNia.Base.TradComboListItem> m_listFluxType;

        #endregion

        #region Properties

        internal LinkWebApiViewDataList ViewModelList
        {
            set { this.m_viewModelList = value; }
            get { return this.m_viewModelList; }
        }

        public bool HasError
        {
            get { return false; }
        }

        /// <summary>
        /// Always the DTO given to the constructor, which rejects null, so the getters below can
        /// dereference it without checks.
        /// </summary>
        public override ILinkWebDataDto ModelObject
        {
            get { return m_linkWebDataDto; }
        }

        /// <summary>
        /// Shows the enum name of the DTO's Type, for example pn2Web.
        /// </summary>
        public override String DisplayName
        {
            get { return m_linkWebDataDto.Type.ToString(); }
        }

        public override int Id
        {
            get { return m_linkWebDataDto.Id; }
        }

        public int LnkId
        {
            // Like every writable property below, the setter gives SetPropertyValue a factory for
            // a PropertySetter on the DTO member of the same name, plus the new value and this
            // property's name. The getter reads the DTO field directly.
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.LnkId)), value, nameof(LnkId), true); }
            get { return m_linkWebDataDto.LnkId; }
        }

        public LinkWDataAction Action
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.Action)), value, nameof(Action), true); }
            get { return m_linkWebDataDto.Action; }
        }

        public int ActionId
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.ActionId)), value, nameof(ActionId), true); }
            get { return m_linkWebDataDto.ActionId; }
        }

        public LinkWDataActionType Type
        {
            // This setter names the DTO's Type (another version's Direction key); the getter
            // reads Type from the DTO.
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.Type)), value, nameof(Type), true); }
            get { return m_linkWebDataDto.Type; }
        }

        public short Status
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.Status)), value, nameof(Status), true); }
            get { return m_linkWebDataDto.Status; }
        }

        public int? UsrId
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.UsrId)), value, nameof(UsrId), true); }
            get { return m_linkWebDataDto.UsrId; }
        }
        public DateTime ActionDate
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.ActionDate)), value, nameof(ActionDate), true); }
            get { return m_linkWebDataDto.ActionDate; }
        }

        public string Send
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.Send)), value, nameof(Send), true); }
            get { return m_linkWebDataDto.Send; }
        }

        public string Response
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.Response)), value, nameof(Response), true); }
            get { return m_linkWebDataDto.Response; }
        }

        public int? UsrIdSend
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.UsrIdSend)), value, nameof(UsrIdSend), true); }
            get { return m_linkWebDataDto.UsrIdSend; }
        }

        public DateTime? DateSend
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.DateSend)), value, nameof(DateSend), true); }
            get { return m_linkWebDataDto.DateSend; }
        }

        public int ResponseStatus
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.ResponseStatus)), value, nameof(ResponseStatus), true); }
            get { return m_linkWebDataDto.ResponseStatus; }
        }

        public string UrlData
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.UrlData)), value, nameof(UrlData), true); }
            get { return m_linkWebDataDto.UrlData; }
        }

        public bool ReadOnly
        {
            set { SetPropertyValue(() => new PropertySetter<ILinkWebDataDto>(this, nameof(ILinkWebDataDto.ReadOnly)), value, nameof(ReadOnly), true); }
            get { return m_linkWebDataDto.ReadOnly; }
        }

        /// <summary>
        /// Uses the send date when there is one and the action date otherwise.
        /// </summary>
        public DateTime FluxDate
        {
            get
            {
                var returnValue = DateSend.HasValue ? DateSend.Value : ActionDate;

                return returnValue;
            }
        }

        /// <summary>
        /// Name of the user to show for this flux: the sender if known, else the user who performed
        /// the action. The result is null when neither id is positive.
        /// </summary>
        public string FluxOperator
        {
            get
            {
                var returnValue = null as string;

                // UsrIdSend takes precedence over UsrId, and both null give 0. Example: UsrIdSend
                // null and UsrId 7 give id 7.
                int id = this.UsrIdSend ?? this.UsrId ?? 0;

                if (id > 0) {
                    if (this.m_userList != null) {
                        var user = this.m_userList.Find(o => o.Id == id);
                        returnValue = user?.Name;
                    }
                    // A missing user list, no user with that id, or an empty name all fall back to
                    // the id's text, so an unmatched id 7 gives "7".
                    if (string.IsNullOrEmpty(returnValue)) {
                        returnValue = id.ToString();
                    }
                }

                return returnValue;
            }
        }

        public string FluxAction
        {
            get
            {
                var returnValue = null as string;
                if (this.m_listFluxType != null) {
                    // A null list, no item with this action's value, or a null TradText falls back
                    // to the enum name.
                    returnValue = this.m_listFluxType.FirstOrDefault(a => a.Value == (int)this.Action)?.TradText;
                }
                return returnValue ?? this.Action.ToString();
            }
        }

        /// <summary>
        /// Maps Type to a number: pn2Web gives 0, pn2Cad gives 1 and cad2Web gives 2. Any other
        /// value also gives 0, the same as pn2Web.
        /// </summary>
        public int FluxDirection
        {
            get
            {
                switch (this.Type) {
                case LinkWDataActionType.pn2Web:
                    return 0;
                case LinkWDataActionType.pn2Cad:
                    return 1;
                case LinkWDataActionType.cad2Web:
                    return 2;
                default:
                    return 0;
                }
            }
        }

        /// <summary>
        /// The DTO's short Status, widened to int.
        /// </summary>
        public int FluxError
        {
            get { return Status; }
        }

        /// <summary>
        /// Returns 0 only when the DTO is not flagged ReadOnly and has a non-empty UrlData. Either
        /// condition failing gives 1.
        /// </summary>
        public int FluxReadOnly
        {
            get
            {
                if (!this.ReadOnly && !string.IsNullOrEmpty(this.UrlData)) {
                    return 0;
                }

                return 1;
            }
        }

        public string FluxResponseStatus
        {
            get
            {
                try {
                    // Enum.ToObject accepts any int, and ToString on an undefined value prints its
                    // digits. So 404 gives "NotFound" and 299 gives "299".
                    return ((System.Net.HttpStatusCode)Enum.ToObject(typeof(System.Net.HttpStatusCode), this.ResponseStatus)).ToString();
                }
                catch {
                    return this.ResponseStatus.ToString();
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only the DTO is required. Either list may be null, and the Flux properties then fall
        /// back to raw values.
        /// </summary>
        public LinkWebApiViewModel(ILinkWebDataDto linkWebDataDto, sa::List<IUserDto> userList, global::ValvoNia.Base.TradComboList<global::ValvoNia.Base.TradComboListItem> listFluxType = null)
        {
            if (linkWebDataDto == null) {
                throw new ArgumentNullException(nameof(linkWebDataDto));
            }

            m_linkWebDataDto = linkWebDataDto;
            m_userList = userList;
            m_listFluxType = listFluxType;
        }

        #endregion

        #region Methods

        public override void OnPropertyReverting(string propertyName)
        {
            base.OnPropertyReverting(propertyName);
        }

        public bool CanDeleteObject()
        {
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
        /// Drops the notification while the owning list has RaiseListChangedEvents switched off. An
        /// item that is in no list always raises.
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
