/*
 * Holds the booking rows built from stock levels and is their owning list. Each inserted row gets
 * a back-reference, so it can read IsReadOnly and RaiseListChangedEvents. A static factory builds
 * the list, and the helpers change the selection of all rows at once.
 */
using System.Collections.Generic;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class StockLevelsBookingViewModelList: ViewModelObjectList<StockLevelsBookingViewModel, IBookingDto>
  {
    private readonly bool _readOnly;
    public bool IsReadOnly => _readOnly;

    public StockLevelsBookingViewModelList(bool readOnly = false)
      => _readOnly = readOnly;

    
    protected override void InsertItem(int index, StockLevelsBookingViewModel item)
    {
      // The back-reference is set before base insertion, so the row already sees this list while
      // the insertion is handled.
      item.ViewModelList = this;
      base.InsertItem(index, item);
    }



    /// <summary>
    /// Returns null, not an empty list, when dtoList is null. Each stock level is wrapped in a new
    /// BookingDto before it becomes a row.
    /// </summary>
    internal static StockLevelsBookingViewModelList ToViewModelObjectList(IEnumerable<IStockLevelDto> dtoList, bool readOnly = false)
    {
      StockLevelsBookingViewModelList viewModelList = null;
      if (dtoList != null)
      {
        viewModelList = new StockLevelsBookingViewModelList(readOnly);
        foreach (var dto in dtoList)
        {
          var vm = new StockLevelsBookingViewModel(new BookingDto(dto));
          viewModelList.Add(vm);
        }
      }
      return viewModelList;
    }

    /// <summary>
    /// Flips each row separately, so a mixed selection becomes its complement.
    /// </summary>
    public void InvertAll()
    {
      foreach (var vm in this)
        vm.InvertSelection();
    }

    public void SelectAll()
    {
      foreach (var vm in this)
        vm.Selected = true;
    }

    public void UnselectAll()
    {
      foreach (var vm in this)
        vm.Selected = false;
    }
  }
}
