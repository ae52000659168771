/*
 * Wraps one stock level record as a row in which the user picks a quantity to book for shipping,
 * bounded by an available quantity. The row carries its own validation: the selected quantity must
 * lie between zero and AvailableQuantity. The result is exposed through HasError, HasErrorForSave
 * and the data error indexer. Only SelectedQuantity is editable, unless the owning list is
 * read-only. The owning list can also suppress change notifications.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, TrackingNumber={this.TrackingNumber}, ProjectName={this.ProjectName}, Quantity={this.Quantity}, SelectedQuantity={this.SelectedQuantity}")]
    internal class ShippingProductStockLevelBookingViewModel : ViewModelObjectBase<IStockLevelDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo
	{
		// ========== PRIVATE FIELDS ==========
		private ShippingProductStockLevelBookingViewModelList vml;
		private IStockLevelDto res;
        private double selectedQuantity;
        /// <summary>
        /// Both quantities start at 0. Until AvailableQuantity is assigned, any positive selection
        /// counts as an error.
        /// </summary>
        private double availableQuantity;

        // ========== INTERNAL PROPERTIES ==========
        internal ShippingProductStockLevelBookingViewModelList ViewModelList
		{
			get => this.vml;
			set => this.vml = value;
		}

		public bool HasError
		{
			get => this.CheckErrors();
		}

		/// <summary>
		/// Every row reports the same Id, 0, so Id cannot tell rows apart.
		/// </summary>
		public override int Id => 0;

		// ========== PUBLIC PROPERTIES ==========
		public override IStockLevelDto ModelObject => this.res;

		public override string DisplayName => null;

		public string TrackingNumber => this.ModelObject.Tracking.Number;
		/// <summary>
		/// Location and its Storage are dereferenced without null checks, so both must be present
		/// on the record.
		/// </summary>
		public string StorageLocationNames => this.ModelObject.Location.Storage.Name + " - " + this.ModelObject.Location.Name;
		public string ProjectName => this.ModelObject.Project?.Name;
		public string ContractName => this.ModelObject.Contract?.Name;
		public double Quantity => this.ModelObject.StockQuantity;

		public double AvailableQuantity 
		{ 
			get => this.availableQuantity;
			// Assigning this raises no notification, so bound error displays are not refreshed
			// until another property changes.
			set => this.availableQuantity = value;
		}

        public double SelectedQuantity
        {
            get => this.selectedQuantity;

            set
            {
				// There is no equality check, so each assignment raises a notification even when
				// the value is unchanged.
				this.selectedQuantity = value;
				this.RaisePropertyChanged(nameof(this.SelectedQuantity));
            }
        }

        public bool AllowSavingIfError => true;
		/// <summary>
		/// Delegates to the indexer with the key "Error", which is the only key that can return a
		/// message.
		/// </summary>
		public string Error => this[nameof(this.Error)];
		public string this[string columnName]
		{
			get
			{
				// The range message is reported only under the row's Error key (as the shipping
				// destock row); every other column returns no error.
				if (columnName == nameof(this.Error))
				{
					if (this.CheckErrors())
					{
						return Traduction.TradWord("Vous étes en dehors des bornes");
					}
				}
				return null;
			}
		}
		public bool HasErrorForSave => this.CheckErrors();

		private bool CheckErrors()
        {
			// The bounds are inclusive. Example: with AvailableQuantity 10, a selection of 10 or 0
			// passes, while 12 or -1 is an error.
			if ((this.SelectedQuantity < 0) || (this.SelectedQuantity > this.AvailableQuantity))
			{
				return true;
			}
			return false;
		}

		// ========== CONSTRUCTOR ==========

		public ShippingProductStockLevelBookingViewModel(IStockLevelDto stockLevel)
        {
			// This check guarantees the non-null ModelObject that the name properties dereference.
			if (stockLevel is null)
			{
				throw new ArgumentNullException(nameof(stockLevel));
			}

			this.res = stockLevel;
		}

        // ========== PUBLIC METHODS ==========
        public bool CanDeleteObject() => false;

		public bool IsReadOnlyProperty(string propertyName)
		{
			// A read-only list makes every property read-only; otherwise only SelectedQuantity is
			// editable.
			if (this.ViewModelList is not null && this.ViewModelList.IsReadOnly)
			{
				return true;
			}
			if (propertyName == nameof(this.SelectedQuantity))
			{
				return false;
			}
			return true;
		}

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When the owning list has RaiseListChangedEvents off, SelectedQuantity changes are
            // applied without notification.
            if (this.ViewModelList is not null && !this.ViewModelList.RaiseListChangedEvents)
            {
                return;
            }

            base.RaisePropertyChanged(propertyName);
        }
    }
}
