/*
 * Wraps one stock tracking record as a selectable row of a print list and exposes its article,
 * location and size data for display. Quantity, Length and Width setters write straight into the
 * wrapped record. CopiesNumber follows Quantity until it is given its own value. The owning
 * PrintTrackingViewModelList, attached when the row is inserted, controls two things: whether
 * every property reports read-only, and whether change notifications are raised at all. Raising a
 * CopiesNumber change at or below zero also clears the row's selection.
 */
using DevComponents.DotNetBar.Validator;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, Number={this.Number}, Quantity={this.Quantity}")]
    internal class PrintTrackingViewModel : ViewModelObjectBase<ITrackingDto>, IReadOnlyPropertyObject
	{
		// ========== PRIVATE FIELDS ==========
		private PrintTrackingViewModelList vml;
		private ITrackingDto trk;
		/// <summary>
		/// Holds a copy count set by the user. While null, CopiesNumber reports Quantity instead.
		/// </summary>
		private int? crn;
        private bool slt;
        /// <summary>
        /// The display unit given at construction; ProfileName compares the profile's unit against
        /// it.
        /// </summary>
        private readonly Unite unt;

        // ========== INTERNAL PROPERTIES ==========
        internal PrintTrackingViewModelList ViewModelList
		{
			// Null until PrintTrackingViewModelList.InsertItem attaches the row. While null,
			// IsReadOnlyProperty and RaisePropertyChanged skip their list checks.
			get => this.vml;
			set => this.vml = value;
		}

		// ========== PUBLIC PROPERTIES ==========
		public bool Selected
		{
			get => this.slt;
			set
			{
				// The equality test keeps repeated assignments of the same value from raising a
				// notification.
				if (this.slt != value)
				{
					this.slt = value;

					this.RaisePropertyChanged(nameof(Selected));
				}
			}
		}
		public bool HasError => false;
		public override int Id => this.ModelObject.Id;

		public string Number
		{
			get => this.ModelObject.Number;
			// Unlike the other setters here, Number is written through the base SetPropertyValue
			// helper with a PropertySetter, not by assigning to ModelObject directly.
			set => this.SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, nameof(Number)), value, nameof(Number), true);
		}

		public string ProfileName
		{
			get
			{
                // Returns an empty string, not null, when the article or its profile is missing.
                string profileName = String.Empty;
				if (this.ModelObject?.StockArticle?.Profile is not null)
				{
					// The equality profile's name is used only when the profile's unit differs
					// from the display unit and an equality profile exists. If the units differ
					// but there is no equality profile, the profile's own name is returned.
					if (this.ModelObject.StockArticle.Profile.Unit != this.unt && this.ModelObject.StockArticle.EqualityProfile is not null)
					{
						profileName = this.ModelObject.StockArticle.EqualityProfile.Name;
					}
					else
					{
						profileName = this.ModelObject.StockArticle.Profile.Name;
					}
				}
				return profileName;
			}
		}

        public string MaterialName => this.ModelObject?.StockArticle?.Material?.Name;
        public string TreatmentName => this.ModelObject?.StockArticle?.Treatment?.Name;
        public string ProductName => this.ModelObject?.StockArticle?.Product?.Name;

        public string LocationName => this.ModelObject?.Location?.Name;
        /// <summary>
        /// ModelObject is dereferenced without a null check; the constructor guarantees it is set.
        /// </summary>
        public int? LocationId => this.ModelObject.LocationId;

		public string PlateOffcutName => this.ModelObject.PlateOffcut?.Name;
		public int? PlateOffcutId => this.ModelObject.PlateOffcut?.Id;

		public int Quantity
		{
			get => this.ModelObject.Quantity.ToInt32();

			set
			{
				if (this.ModelObject.Quantity != value)
				{
					this.ModelObject.Quantity = value;
					this.RaisePropertyChanged(nameof(Quantity));
				}
			}
		}

		public int CopiesNumber
		{
			// Example: with crn null and Quantity 5 this returns 5. After CopiesNumber = 2 it
			// returns 2, even if Quantity changes later. Because the setter compares the null crn
			// with the value, the first assignment is stored even when it equals Quantity, so the
			// row then stops following Quantity for good.
			get => this.crn ?? this.Quantity;
			set
			{
				if (this.crn != value)
				{
					this.crn = value;

					this.RaisePropertyChanged(nameof(CopiesNumber));
				}
			}
		}

		public double Length
		{
			get => this.ModelObject.Length;
			set
			{
				if (this.ModelObject.Length != value)
				{
					this.ModelObject.Length = value;
					this.RaisePropertyChanged(nameof(Length));
				}
			}
		}

		public double Width
		{
			get => this.ModelObject.Width;
			set
			{
				if (this.ModelObject.Width != value)
				{
					this.ModelObject.Width = value;
					this.RaisePropertyChanged(nameof(Width));
				}
			}
		}

		public override ITrackingDto ModelObject => this.trk;

        [TradKeyWord("Id tracabilite")]
        public override string DisplayName => this.Number;

        // ========== CONSTRUCTOR ==========
        public PrintTrackingViewModel(ITrackingDto trackingDto, Unite displayUnit)
		{
			// This check guarantees the non-null ModelObject that the other members dereference
			// without "?.".
			if (trackingDto is null)
			{
				throw new ArgumentNullException(nameof(trackingDto));
			}

			this.trk = trackingDto;
			
			this.unt = displayUnit;
		}

		// ========== PUBLIC METHODS ==========
		public void InvertSelection()
		{
			// Goes through the Selected setter so that the usual change notification is raised.
			this.Selected = !this.Selected;
		}
		public bool CanDeleteObject() => false;

		public bool IsReadOnlyProperty(string propertyName)
		{
			// A read-only list overrides everything. Otherwise only Number and Quantity are
			// editable, so CopiesNumber, Length and Width report read-only even though they have
			// setters.
			if (this.ViewModelList is not null && this.ViewModelList.IsReadOnly)
			{
				return true;
			}

			if (propertyName is nameof(Number) or nameof(Quantity))
			{
				return false;
			}

			return true;
		}

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When the owning list has RaiseListChangedEvents off, the notification is dropped,
            // and so is the deselection check below. The backing values have already changed by
            // then.
            if (this.ViewModelList is not null && !this.ViewModelList.RaiseListChangedEvents)
            {
                return;
            }

            if (propertyName == nameof(CopiesNumber))
            {
                // Example: setting CopiesNumber to 0 on a selected row sets Selected to false.
                // That raises the Selected notification through this same method before the
                // CopiesNumber notification is raised.
                if (this.CopiesNumber <= 0 && this.Selected)
                {
                    this.Selected = false;
                }
            }

            base.RaisePropertyChanged(propertyName);
        }
    }
}
