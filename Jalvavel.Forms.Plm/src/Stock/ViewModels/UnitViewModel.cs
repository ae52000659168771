/*
 * Wraps a non-null unit record for display, passing through its Id, Name, Category and
 * Coefficient. It links back to its owning list so that list can silence change notifications.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	[System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
	class UnitViewModel : ViewModelObjectBase<IUnitDto>, IReadOnlyPropertyObject
	{
		/// <summary>
		/// Set by UnitViewModelList when the item is inserted, and null for an item that is in no
		/// list.
		/// </summary>
		private UnitViewModelList viewModelList;
		internal UnitViewModelList ViewModelList
		{
			get => viewModelList;
			set => viewModelList = value;
		}

		public bool HasError => false;
		public override int Id => ModelObject.Id;
		public string Name => ModelObject.Name;
		public string Category => ModelObject.Category;
		public double Coefficient => ModelObject.Coefficient;

		/// <summary>
		/// Readonly and null-checked in the constructor, so the pass-through properties never read
		/// from a null record.
		/// </summary>
		readonly IUnitDto unit;
		public override IUnitDto ModelObject => unit;

		[TradKeyWord("Unite")]
		public override string DisplayName => Name;

		public UnitViewModel(IUnitDto unit) : base()
		{
			if (unit == null)
			{
				throw new ArgumentNullException(nameof(unit));
			}
			this.unit = unit;
		}

		public bool CanDeleteObject()
			=> false;

		public bool IsReadOnlyProperty(string propertyName)
		{
			if (ViewModelList != null)
			{
				var readOnly = ViewModelList.IsReadOnly;
				return true;
			}
			return true;
		}

		public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// While the owning list has list-changed events off, property notifications are
			// dropped as well; an item in no list always raises them.
			if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
				return;
			base.RaisePropertyChanged(propertyName);
		}
	}
}
