/*
 * Holds booking view models as a list that keeps the DTO of each row removed through RemoveItem,
 * so a caller can fetch deletions later with GetDeletedItems. Each inserted item gets a
 * back-reference to this list.
 */
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels {
	internal class BookingViewModelList : ViewModelObjectList<BookingViewModel, IBookingDto> {
		#region Private properties
		private bool isReadOnly;
		#endregion Private properties

		#region Public properties
		public bool IsReadOnly => this.isReadOnly;
		#endregion Public properties

		#region Constructor
		public BookingViewModelList(bool readOnly = false) {
			this.isReadOnly = readOnly;
		}
		#endregion Constructor

		#region Private properties

		private List<IBookingDto> deletedItems;

		#endregion Private properties

		#region Protected overrides methods
		protected override void InsertItem(int index, BookingViewModel item) {
			// Set on every insert, including the Add calls in ToViewModelObjectList, so each item
			// can reach its owning list.
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}
		protected override void RemoveItem(int index) {
			// Read before base.RemoveItem, because after removal the index no longer refers to
			// this item. The list of deleted DTOs is created on first removal.
			BookingViewModel itemToDelete = this[index];
			if(itemToDelete != null) {
				if(this.deletedItems == null) { this.deletedItems = new List<IBookingDto>(); }
				this.deletedItems.Add(itemToDelete.ModelObject);
			}
			base.RemoveItem(index);
		}
		#endregion Protected overrides methods

		#region Internal static methods
		/// <summary>
		/// A null dtoList returns null rather than an empty list.
		/// </summary>
		internal static BookingViewModelList ToViewModelObjectList(IEnumerable<IBookingDto> dtoList, bool isValuationEnabled, bool readOnly = false) {
			BookingViewModelList viewModels = null;
			if(dtoList != null) {
				viewModels = new BookingViewModelList(readOnly);
				foreach(IBookingDto iDto in dtoList) {
					viewModels.Add(new BookingViewModel(isValuationEnabled, iDto));
				}
			}
			return viewModels;
		}
		#endregion Internal static methods

		/// <summary>
		/// Returns null when nothing has been removed yet.
		/// </summary>
		public IEnumerable<IBookingDto> GetDeletedItems() {
			return this.deletedItems;
		}
	}
}
