/*
 * Holds storage threshold rows whose editing rights come from a Function. The creation, deletion
 * and modification flags become AllowNew, AllowRemove and AllowEdit, and the read-only flag is
 * derived from them. Inserted rows get a back-reference to this list. Rows come either from a
 * static factory over existing threshold records or from AddNewStorageThreshold, which creates a
 * default row.
 */
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Plm;
using ZalneBex.Base;
using ZalneBex.Stock;
using System.Linq;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
  internal class StorageThresholdViewModelList : ViewModelObjectList<StorageThresholdViewModel, IStorageThresholdDto>
  {
    private readonly bool _readOnly;
    private readonly Unite _displayUnit;

    /// <summary>
    /// False for an empty list.
    /// </summary>
    public bool HasSelected => this.Any(vm => vm.Selected);

    public bool IsReadOnly => _readOnly;

    public StorageThresholdViewModelList(Function function) 
    {
      // A null function grants all three rights, so the list is editable.
      AllowNew = function?.bCreation ?? true;
      AllowRemove = function?.bDelete ?? true;
      AllowEdit = function?.bModification ?? true;

      // Read-only only when all three rights are denied. For example, with creation and deletion
      // denied but modification allowed, the list is still writable.
      var isWriteAccessible = AllowEdit || AllowNew || AllowRemove;
      _readOnly = !isWriteAccessible;
    }

    protected override void InsertItem(int index, StorageThresholdViewModel item)
    {
      item.ViewModelList = this;
      base.InsertItem(index, item);
    }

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

    public void AddNewStorageThreshold(int companyId, int stockArticleId, int valuationUnitId,
      Profile_Category profileCategory, IStorageDto storageDto, ILocationDto locationDto)
    {
      var vm = new StorageThresholdViewModel(_displayUnit);

      // Fills in the identifying fields of the new record before the storage and location are
      // assigned.
      vm.ModelObject.ProfileCategory = profileCategory;
      vm.ModelObject.CompanyId = companyId;
      vm.ModelObject.StockArticleId = stockArticleId;
      vm.SetStorageAndLocation(storageDto, locationDto);

      // New thresholds start with length 0, minimum 1 and maximum 100.
      vm.Length = 0;
      vm.Minimum = 1;
      vm.Maximum = 100;

      // Adding goes through InsertItem, so the new row gets the back-reference.
      Add(vm);
    }


    /// <summary>
    /// Unlike the booking list's factory, this returns an empty list when dtoList is null, and each
    /// row is created with false as its third argument.
    /// </summary>
    internal static StorageThresholdViewModelList ToViewModelObjectList(IEnumerable<IStorageThresholdDto> dtoList, Function function, Unite displayUnit)
    {
      StorageThresholdViewModelList viewModelList = null;

      viewModelList = new StorageThresholdViewModelList(function);
      if (dtoList != null)
      {
        foreach (var dto in dtoList)
        {
          viewModelList.Add(new StorageThresholdViewModel(dto, displayUnit, false));
        }
      }
      return viewModelList;
    }

  }
}
