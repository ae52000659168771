/*
 * Wraps one booking record as a selectable row for a stock-level booking grid. Most properties
 * read through from the booking, using null-conditional chains so missing parts show as null. Only
 * Selected, QuantityToBook, Contract, Project and ProfileNameDisplay can be set. The owning list,
 * set through ViewModelList when the row is inserted, decides whether the row is read-only and
 * whether its change notifications are raised.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
  [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
  internal class StockLevelsBookingViewModel: ViewModelObjectBase<IBookingDto>, IReadOnlyPropertyObject
  {
    /// <summary>
    /// Set by StockLevelsBookingViewModelList.InsertItem. While it is null, IsReadOnlyProperty and
    /// RaisePropertyChanged act as if the row had no list.
    /// </summary>
    internal StockLevelsBookingViewModelList ViewModelList { get; set; }

    #region ViewModelObjectrelated
    public bool HasError { get => false; }


    #endregion

    public override IBookingDto ModelObject { get; }

    /// <summary>
    /// Every instance reports -1, so the Id in DebuggerDisplay is the same for all bookings.
    /// </summary>
    public override int Id { get => -1 ; }

    private bool _selected = false;
    public bool Selected
    {
      get => _selected;
      set
      {
        if ( _selected != value)
        {
          _selected = value;
          RaisePropertyChanged("Selected");
        }
      }
    }
    public string TrackingNumber => ModelObject?.Tracking?.Number;

    public string ProfileName => ModelObject?.StockArticle?.Profile?.Name;
    public string EquivalentProfileName { get; set; }

    private string _profileNameDisplay;
    public string ProfileNameDisplay
    {
      get => _profileNameDisplay;
      set
      {
        if (_profileNameDisplay != value)
        {
          _profileNameDisplay = value;
          RaisePropertyChanged("ProfileNameDisplay");
        }
      }
    }
    public string MaterialName => ModelObject?.StockArticle?.Material?.Name;
    public string TreatmentName => ModelObject?.StockArticle?.Treatment?.Name;
    public string ProductName => ModelObject?.StockArticle?.Product?.Name;
    public double? Length => ModelObject?.Length;
    public double? Width => ModelObject?.Width;
    public string PlateOffcutName => ModelObject?.PlateOffcut?.Name;
    public string StorageName => ModelObject?.Storage?.Name;

    public string LocationName => ModelObject?.Location?.Name;

    /// <summary>
    /// Becomes 0.0 when no quantity is present, and then QuantityToBook accepts only 0.
    /// </summary>
    public double AvailableQuantity => ModelObject?.Quantity ?? 0.0;

    public ZalneBex.ProjectManager.IContractDto Contract {
      get => ModelObject.Contract;
      set
      {
        // ContractName is derived from Contract, so both notifications are raised after the
        // contract changes.
        if(ModelObject.Contract != value)
        {
          // A value that is not a ContractDto is stored as null by the "as" cast.
          ModelObject.Contract = value as ZalneBex.ProjectManager.ContractDto;
          RaisePropertyChanged("Contract");
          RaisePropertyChanged("ContractName");
        }
      }
    }

    public string ContractName => ModelObject?.Contract?.Name;

    public ZalneBex.ProjectManager.IProjectDto Project
    {
      get => ModelObject.Project;
      set
      {
        if( ModelObject.Project != value)
        {
          ModelObject.Project = value as ZalneBex.ProjectManager.ProjectDto;
          RaisePropertyChanged("Project");
          RaisePropertyChanged("ProjectName");
        }
      }
    }


    public string ProjectName => ModelObject?.Project?.Name;

    private double _quantityToBook;
    public double QuantityToBook
    {
      get => _quantityToBook;
      set
      {
        if (_quantityToBook != value)
        {
          // Values above the available quantity are ignored silently, with no notification. For
          // example, with 5 available, setting 7 keeps the old value and setting 3 is accepted.
          // Because the comparison is negated, NaN is also rejected, since any comparison with NaN
          // is false.
          if (!(value <= AvailableQuantity))
            return;

          // Rejects negative values, and NaN for the same reason as the check above.
          if (!(value >= 0.0))
            return;

          _quantityToBook = value;
          RaisePropertyChanged("QuantityToBook");
        }
      }
    }

    public override string DisplayName => null;

    public StockLevelsBookingViewModel(IBookingDto booking)
    {
      // This guard keeps ModelObject non-null, so the null-conditional getters only matter for the
      // nested parts of the booking.
      if(booking == null)
        throw new ArgumentNullException("booking");

      ModelObject = booking;
    }

    public void InvertSelection()
    {
      Selected = !Selected;

    }

    public void ChangeDisplayUnit(Unite displayUnit)
    {
      // Without a profile, ProfileNameDisplay keeps its previous value.
      if (ModelObject.StockArticle.Profile == null)
        return;

      // The profile's own name is shown when the unit is Unknown, when it matches the profile's
      // unit, or when there is no equality profile. Otherwise the equality profile's name is
      // shown. For example, a profile in unit A shown in unit B, with an equality profile present,
      // displays the equality profile's name.
      ProfileNameDisplay = displayUnit == Unite.Unknown || displayUnit == ModelObject.StockArticle.Profile.Unit || ModelObject.StockArticle.EqualityProfile == null
        ? ModelObject.StockArticle.Profile.Name
        : ModelObject.StockArticle.EqualityProfile.Name;
    }

    #region IReadOnlyProperty
    public bool CanDeleteObject()
    {
      return false;
    }

    public bool IsReadOnlyProperty(string propertyName)
    {
      // A read-only list locks every property, including QuantityToBook and Selected.
      if(ViewModelList != null && ViewModelList.IsReadOnly)
        return true;

      // Otherwise only QuantityToBook and Selected are editable.
      return propertyName != "QuantityToBook" && propertyName != "Selected";
    }

    #endregion

    public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
      // While the owning list has list-changed events turned off, every notification from this row
      // is dropped here, including those from the setters above.
      if(ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
        return;

      base.RaisePropertyChanged(propertyName);
    }
  }
}
