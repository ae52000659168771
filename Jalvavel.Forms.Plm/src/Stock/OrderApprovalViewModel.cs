using ValvoNia.Base;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// List of purchase order approvals; each item added gets this list as its owner so that the
    /// suppression of change events applies to it.
    /// </summary>
    internal class OrderApprovalViewModelList : ViewModelObjectList<OrderApprovalViewModel, IOrderApprovalDto>
    {
        private bool isReadOnly;

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderApprovalViewModelList"/> class.
        /// </summary>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        public OrderApprovalViewModelList(bool readOnly = false)
        {
            // Fixed at construction; no member shown here changes it afterwards.
            this.isReadOnly = readOnly;
        }

        /// <summary>
        /// Inserts an element into the <see cref="T:System.Collections.ObjectModel.Collection`1" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item" /> should be inserted.</param>
        /// <param name="item">The <see cref="OrderApprovalViewModel" /> to insert.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index" /> must be non-negative and less than or equal to the size of the collection.
        /// </exception>
        protected override void InsertItem(int index, OrderApprovalViewModel item)
        {
            // The owner is set before the base insert, so any notification raised during insertion
            // already sees this list.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Convert a IEnumerable of order approval dto into a ViewModelObjectList of OrderApprovalViewModel.
        /// </summary>
        /// <param name="dtoList">The dto list.</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        /// <returns></returns>
        internal static OrderApprovalViewModelList ToViewModelObjectList(IEnumerable<IOrderApprovalDto> dtoList, bool readOnly = false)
        {
            // A null input gives a null list rather than an empty one, so callers must check for
            // null; an empty input gives an empty list.
            OrderApprovalViewModelList viewModelList = null;
            if (dtoList != null)
            {
                viewModelList = new OrderApprovalViewModelList(readOnly);
                foreach (var dto in dtoList)
                {
                    viewModelList.Add(new OrderApprovalViewModel(dto));
                }
            }
            return viewModelList;
        }
    }
    /// <summary>
    /// One approval record of a purchase order: who approved it and when. It is always read-only
    /// and can never be deleted.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, UserName={this.UserName}")]
    internal class OrderApprovalViewModel : ViewModelObjectBase<IOrderApprovalDto>, IReadOnlyPropertyObject
    {
        private OrderApprovalViewModelList viewModelList;
        private IOrderApprovalDto approvalDto;

        /// <summary>
        /// Gets or sets the view model list.
        /// </summary>
        /// <value>
        /// The view model list.
        /// </value>
        internal OrderApprovalViewModelList ViewModelList { get => this.viewModelList; set => this.viewModelList = value; }

        #region IReadOnlyPropertyObject
        /// <summary>
        /// Gets a value indicating whether this instance has error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has error; otherwise, <c>false</c>.
        /// </value>
        public bool HasError => false;
        #endregion

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public override int Id
        {
            get
            {
                // The id is the order's id, so several approvals of the same order share one Id.
                return this.ModelObject.OrderId;
            }
        }

        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName
        {
            get
            {
                return this.ModelObject.UserName;
            }
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime DateTime
        {
            get
            {
                return this.ModelObject.DateTime;
            }
        }

        /// <summary>
        /// Gets the model object.
        /// </summary>
        /// <value>
        /// The model object.
        /// </value>
        public override IOrderApprovalDto ModelObject
        {
            get
            {
                return this.approvalDto;
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        [ValvoNia.Base.Attributes.TradKeyWordAttribute("OrderApproval")]
        public override string DisplayName
        {
            get
            {
                // The row is shown by the approving user's name only.
                return this.UserName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderApprovalViewModel" /> class.
        /// </summary>
        /// <param name="approvalDto">The order approval dto.</param>
        /// <exception cref="System.ArgumentNullException">approvalDto</exception>
        public OrderApprovalViewModel(IOrderApprovalDto approvalDto)
        {
            // All read-through properties dereference the dto without a check.
            if (approvalDto == null)
                throw new ArgumentNullException("approvalDto");

            this.approvalDto = approvalDto;
        }
        /// <summary>
        /// Returns if can delete the object
        /// </summary>
        /// <returns>Can delete or not</returns>
        public bool CanDeleteObject()
        {
            // Approval records cannot be deleted from this screen.
            return false;
        }

        /// <summary>
        /// Determines whether [is read only property] [the specified property name].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        ///   <c>true</c> if [is read only property] [the specified property name]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // Every column is read-only whatever the owning list's IsReadOnly flag says.
            return true;
        }

        /// <summary>
        /// Overload of base funciton : Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Notifications are dropped while the owning list has its list-changed events switched
            // off.
            if (this.ViewModelList != null && this.ViewModelList.RaiseListChangedEvents == false)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
