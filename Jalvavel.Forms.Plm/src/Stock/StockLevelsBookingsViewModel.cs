/*
 * Holds the booking entry fields of a stock levels form: a date and time, a contract and a
 * project. It is not backed by a record, so ModelObject is null and Id is -1. Each setter raises a
 * change notification only when its value actually changes, unless the owning list has
 * notifications off. The owning list also decides whether every property is read-only.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class StockLevelsBookingsViewModel : ViewModelObjectBase<IBookingDto>, IReadOnlyPropertyObject
	{
		private StockLevelsBookingsViewModelList vml;
        private ContractViewModel cvm;
        private ProjectViewModel pvm;
        /// <summary>
        /// Initialised in the constructor and changed through the Datetime setter.
        /// </summary>
        private DateTime dat;

        // ========== INTERNAL PROPERTIES ==========
        internal StockLevelsBookingsViewModelList ViewModelList
		{
			get => this.vml;
			set => this.vml = value;
		}

		// ========== PUBLIC PROPERTIES ==========
		public bool HasError => false;
		/// <summary>
		/// No record backs this view model, so no member may read data through ModelObject.
		/// </summary>
		public override IBookingDto ModelObject => null;
        public override int Id => -1;

        public DateTime Datetime
        {
            get => this.dat;
            set
            {
                // The equality test keeps repeated assignments of the same value from raising a
                // notification.
                if (this.dat != value)
                {
                    this.dat = value;
                    this.RaisePropertyChanged(nameof(Datetime));
                }
            }
        }

        public ContractViewModel Contract
        {
			get => this.cvm;
			set
			{
				if (this.cvm != value)
				{
					this.cvm = value;
					this.RaisePropertyChanged(nameof(Contract));
				}
			}
		}

		public ProjectViewModel Project
        {
			get => this.pvm;
			set
			{
				if (this.pvm != value)
				{
					this.pvm = value;
					this.RaisePropertyChanged(nameof(Project));
				}
			}
		}

        public override string DisplayName => "";

        // ========== CONSTRUCTOR ==========
        public StockLevelsBookingsViewModel()
        {
			// Starts from the current local time passed through RemoveMs.
			this.dat = DateTimeExtensions.RemoveMs(DateTime.Now);
        }

        // ========== PUBLIC METHODS ==========
        public bool CanDeleteObject() => false;

		public bool IsReadOnlyProperty(string propertyName)
		{
			// Every property reports read-only only when the list is read-only.
			if (this.ViewModelList is not null)
			{
				if (this.ViewModelList.IsReadOnly)
				{
					return true;
				}
			}
			return false;
		}

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When the owning list has RaiseListChangedEvents off, the Datetime, Contract and
            // Project changes are applied without notification.
            if (this.ViewModelList is not null && !this.ViewModelList.RaiseListChangedEvents)
            {
                return;
            }

            base.RaisePropertyChanged(propertyName);
        }
    }
}
