/*
 * A collection of treatment view models with a read-only flag fixed at construction; every
 * inserted item is pointed back at the list.
 */
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	class TreatmentViewModelList : ViewModelObjectList<TreatmentViewModel, ITreatmentDto>
	{
		bool isReadOnly;
		public bool IsReadOnly => isReadOnly;

		public TreatmentViewModelList(bool readOnly = false) : base()
		{
			isReadOnly = readOnly;
		}

		/// <summary>
		/// Overriding insertion means every item gets its back-link before it joins the list.
		/// </summary>
		protected override void InsertItem(int index, TreatmentViewModel item)
		{
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}

		/// <summary>
		/// Null input gives null, not an empty list. Each record becomes a view model, and a null
		/// record makes that constructor throw.
		/// </summary>
		internal static TreatmentViewModelList ToViewModelObjectList(IEnumerable<ITreatmentDto> dtoList, bool readOnly = false)
		{
			TreatmentViewModelList viewModelList = null;
			if (dtoList != null)
			{
				viewModelList = new TreatmentViewModelList(readOnly);
				foreach (var dto in dtoList)
					viewModelList.Add(new TreatmentViewModel(dto));
			}
			return viewModelList;
		}
	}
}
