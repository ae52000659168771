/*
 * Wraps a non-null treatment record for display, reading Id, Name and Description straight from
 * it. It links back to its owning list so that list can silence change notifications.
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
	class TreatmentViewModel : ViewModelObjectBase<ITreatmentDto>, IReadOnlyPropertyObject
	{
		/// <summary>
		/// Set by TreatmentViewModelList when the item is inserted, and null for an item that is in
		/// no list.
		/// </summary>
		private TreatmentViewModelList viewModelList;
		internal TreatmentViewModelList ViewModelList
		{
			get => viewModelList;
			set => viewModelList = value;
		}

		public bool HasError => false;
		public override int Id => ModelObject.Id;
		public string Name => ModelObject.Name;
		public string Description => ModelObject.Description;

		/// <summary>
		/// Readonly and null-checked in the constructor, so the pass-through properties never read
		/// from a null record.
		/// </summary>
		readonly ITreatmentDto treatment;
		public override ITreatmentDto ModelObject => treatment;

		[TradKeyWord("Traitement")]
		public override string DisplayName => Name;

		public TreatmentViewModel(ITreatmentDto Treatment) : base()
		{
			if (Treatment == null)
			{
				throw new ArgumentNullException(nameof(Treatment));
			}
			treatment = Treatment;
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
			// While the owning list has list-changed events turned off, property notifications are
			// dropped too; an item in no list always raises them.
			if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
				return;
			base.RaisePropertyChanged(propertyName);
		}
	}
}
