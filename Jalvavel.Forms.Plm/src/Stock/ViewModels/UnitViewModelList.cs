/*
 * A collection of unit view models with a read-only flag fixed at construction; every inserted
 * item is pointed back at the list.
 */
using ValvoNia.Base.Data;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	class UnitViewModelList : ViewModelObjectList<UnitViewModel, IUnitDto>
	{
		bool isReadOnly;
		public bool IsReadOnly => isReadOnly;

		public UnitViewModelList(bool readOnly = false) : base()
		{
			isReadOnly = readOnly;
		}

		/// <summary>
		/// Overriding insertion means each item gets its back-link before it joins the list.
		/// </summary>
		protected override void InsertItem(int index, UnitViewModel item)
		{
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}

		/// <summary>
		/// Null input returns null, not an empty list, and a null record inside the input makes the
		/// view model constructor throw.
		/// </summary>
		internal static UnitViewModelList ToViewModelObjectList(IEnumerable<IUnitDto> dtoList, bool readOnly = false)
		{
			UnitViewModelList viewModelList = null;
			if (dtoList != null)
			{
				viewModelList = new UnitViewModelList(readOnly);
				foreach (var dto in dtoList)
					viewModelList.Add(new UnitViewModel(dto));
			}
			return viewModelList;
		}
	}
}
