/*
 * Wraps shipping-product DTOs in view models for a destock grid and checks each row's selected
 * stock bookings against the quantity to ship. ToViewModelObjectList builds the list from DTOs,
 * and InsertItem gives each row a back-reference to its list. Each row shows its DTO's fields as
 * they are and derives its destock columns from SelectedStockLevelBookingViewModels. A row reports
 * an error whenever the summed selected quantity is missing or differs from QuantityToShip. Change
 * notifications from a row are dropped while its owning list has RaiseListChangedEvents turned
 * off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.ProjectManager;
using ZalneBex.Ship;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Holds destock rows and fixes the read-only flag at construction, since the flag has no
    /// setter.
    /// </summary>
    internal class ShippingProductDestockViewModelList : ViewModelObjectList<ShippingProductDestockViewModel, IShippingProductDto>
    {
        private bool readOnly;

        public bool IsReadOnly
        {
            get
            {
                return this.readOnly;
            }
        }

        public ShippingProductDestockViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Every insert sets the row's back-reference before the base insert, so a row's
        /// RaisePropertyChanged can check this list's RaiseListChangedEvents.
        /// </summary>
        protected override void InsertItem(int index, ShippingProductDestockViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// A null input returns null rather than an empty list, so callers must check for null;
        /// each DTO becomes one row, in the enumeration's order.
        /// </summary>
        internal static ShippingProductDestockViewModelList ToViewModelObjectList(IEnumerable<IShippingProductDto> dtoList, bool readOnly = false)
        {
            ShippingProductDestockViewModelList viewModelList = null;

            if (dtoList != null)
            {
                viewModelList = new ShippingProductDestockViewModelList(readOnly);

                foreach (IShippingProductDto dtoListEntity in dtoList)
                    viewModelList.Add(new ShippingProductDestockViewModel(dtoListEntity));
            }

            return viewModelList;
        }
    }

    /// <summary>
    /// Every row is read-only and cannot be deleted; the one validation rule is the quantity match
    /// in IsDestockQuantityDifferent.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, ShipmentName={this.ShipmentName}, PackageNumber={this.PackageNumber}, ProjectName={this.ProjectName}")]
    internal class ShippingProductDestockViewModel : ViewModelObjectBase<IShippingProductDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo, IDataErrorInfo
    {
        /// <summary>
        /// Set by the owning list on insert; stays null for a row not added to a list, and such a
        /// row raises every notification.
        /// </summary>
        private ShippingProductDestockViewModelList viewModelList;
        /// <summary>
        /// Never null after construction, so the pass-through properties read it without a null
        /// check.
        /// </summary>
        private IShippingProductDto shippingProduct;
        /// <summary>
        /// Built on first read of Project and kept, so later reads return the same instance.
        /// </summary>
        private ProjectViewModel project;
        private ContractViewModel contract;
        private List<ShippingProductStockLevelBookingViewModel> selectedStockLevelBookingViewModels;

        internal ShippingProductDestockViewModelList ViewModelList
        {
            get
            {
                return this.viewModelList;
            }
            set
            {
                this.viewModelList = value;
            }
        }

        /// <summary>
        /// Same test as HasErrorForSave and the "Error" column; all three change together.
        /// </summary>
        public bool HasError
        {
            get
            {
                return this.IsDestockQuantityDifferent();
            }
        }

        /// <summary>
        /// Always 0 for every row, so Id cannot tell rows apart; Key combines the detail ids
        /// instead.
        /// </summary>
        public override int Id
        {
            get
            {
                return 0;
            }
        }

        public override IShippingProductDto ModelObject
        {
            get
            {
                return this.shippingProduct;
            }
        }

        public override string DisplayName
        {
            get
            {
                return null;
            }
        }

        public int? ShipmentId
        {
            get
            {
                return this.ModelObject.ShipmentId;
            }
        }

        public string ShipmentName
        {
            get
            {
                return this.ModelObject.ShipmentName;
            }
        }

        public string ProjectName
        {
            get
            {
                return this.ModelObject.ProjectName;
            }
        }

        /// <summary>
        /// A null or non-positive ProjectId leaves the field null, and the check runs again on the
        /// next read; a lifted comparison with null is false, so a null id never builds a view
        /// model.
        /// </summary>
        public ProjectViewModel Project
        {
            get
            {
                if (this.project == null && this.ModelObject.ProjectId > 0)
                {
                    this.project = new ProjectViewModel(new ProjectDto
                    {
                        Id = this.ModelObject.ProjectId.GetValueOrDefault(),
                        Name = this.ModelObject.ProjectName
                    });
                }

                return this.project;
            }
        }

        public string ContractName
        {
            get
            {
                return this.ModelObject.ContractName;
            }
        }

        /// <summary>
        /// Builds the contract view model only when ContractId has a value greater than 0;
        /// otherwise returns null and tries again on the next read.
        /// </summary>
        public ContractViewModel Contract
        {
            get
            {
                if (this.contract == null)
                {
                    int? contractId = this.ModelObject.ContractId;
                    int num = 0;
                    if (contractId.GetValueOrDefault() > num & contractId.HasValue)
                    {
                        this.contract = new ContractViewModel(new ContractDto
                        {
                            Id = this.ModelObject.ContractId.Value,
                            Name = this.ModelObject.ContractName
                        });
                    }
                }

                return this.contract;
            }
        }

        public string DrawingName
        {
            get
            {
                return this.ModelObject.DrawingName;
            }
        }

        public string AssemblyName
        {
            get
            {
                return this.ModelObject.AssemblyName;
            }
        }

        public int? PackageId
        {
            get
            {
                return this.ModelObject.PackageId;
            }
        }

        public string PackageNumber
        {
            get
            {
                return this.ModelObject.PackageNumber;
            }
        }

        public string ProductName
        {
            get
            {
                return this.ModelObject.ProductName;
            }
        }

        public int? StockArticleId
        {
            get
            {
                return this.ModelObject.StockArticleId;
            }
        }

        public int QuantityToShip
        {
            get
            {
                return this.ModelObject.QuantityToShip;
            }
        }

        /// <summary>
        /// With ShipmentDetailId 5 and PackageDetailId 7 this gives
        /// "ShipmentDetailId=5_PackageDetailId=7"; a null id formats as an empty string.
        /// </summary>
        public string Key
        {
            get
            {
                return string.Format("ShipmentDetailId={0}_PackageDetailId={1}", this.ModelObject.ShipmentDetailId, this.ModelObject.PackageDetailId);
            }
        }

        public string DestockLinkText
        {
            get
            {
                return Traduction.TradWord("Destocker");
            }
        }

        /// <summary>
        /// Only assigning a new list raises the notifications; adding to or removing from the
        /// current list in place does not refresh the derived columns.
        /// </summary>
        public List<ShippingProductStockLevelBookingViewModel> SelectedStockLevelBookingViewModels
        {
            get
            {
                return this.selectedStockLevelBookingViewModels;
            }
            set
            {
                this.selectedStockLevelBookingViewModels = value;
                // These five properties are computed from the selected list and store nothing, so
                // the UI learns of a change only from these events.
                this.RaisePropertyChanged("DestockTrackingNumber");
                this.RaisePropertyChanged("DestockStorageLocationNames");
                this.RaisePropertyChanged("DestockProjectName");
                this.RaisePropertyChanged("DestockContractName");
                this.RaisePropertyChanged("DestockSelectedQuantity");
            }
        }

        /// <summary>
        /// One selected booking gives its tracking number; more than one gives a translated error
        /// text; an empty or null selection gives null.
        /// </summary>
        public string DestockTrackingNumber
        {
            get
            {
                var destockLine = this.GetSingleDestockLine();
                int? destockLinesCount = destockLine.destockLinesCount;
                ShippingProductStockLevelBookingViewModel stockLevelBookingViewModel = destockLine.vm;
                if (stockLevelBookingViewModel != null)
                    return stockLevelBookingViewModel.TrackingNumber;
                if (destockLinesCount.GetValueOrDefault() > 1 & destockLinesCount.HasValue)
                    return Traduction.TradWord("<Erreur : ligne non reconnue>");
                return null;
            }
        }

        /// <summary>
        /// Follows the same one, many, or none rule as DestockTrackingNumber, here for storage
        /// location names.
        /// </summary>
        public string DestockStorageLocationNames
        {
            get
            {
                var destockLine = this.GetSingleDestockLine();
                int? destockLinesCount = destockLine.destockLinesCount;
                ShippingProductStockLevelBookingViewModel stockLevelBookingViewModel = destockLine.vm;
                if (stockLevelBookingViewModel != null)
                    return stockLevelBookingViewModel.StorageLocationNames;
                if (destockLinesCount.GetValueOrDefault() > 1 & destockLinesCount.HasValue)
                    return Traduction.TradWord("<Erreur : ligne non reconnue>");
                return null;
            }
        }

        /// <summary>
        /// Follows the same one, many, or none rule, returning the booking's project name.
        /// </summary>
        public string DestockProjectName
        {
            get
            {
                var destockLine = this.GetSingleDestockLine();
                int? destockLinesCount = destockLine.destockLinesCount;
                ShippingProductStockLevelBookingViewModel stockLevelBookingViewModel = destockLine.vm;
                if (stockLevelBookingViewModel != null)
                    return stockLevelBookingViewModel.ProjectName;
                if (destockLinesCount.GetValueOrDefault() > 1 & destockLinesCount.HasValue)
                    return Traduction.TradWord("<Erreur : ligne non reconnue>");
                return null;
            }
        }

        /// <summary>
        /// Follows the same one, many, or none rule, returning the booking's contract name.
        /// </summary>
        public string DestockContractName
        {
            get
            {
                var destockLine = this.GetSingleDestockLine();
                int? destockLinesCount = destockLine.destockLinesCount;
                ShippingProductStockLevelBookingViewModel stockLevelBookingViewModel = destockLine.vm;
                if (stockLevelBookingViewModel != null)
                    return stockLevelBookingViewModel.ContractName;
                if (destockLinesCount.GetValueOrDefault() > 1 & destockLinesCount.HasValue)
                    return Traduction.TradWord("<Erreur : ligne non reconnue>");
                return null;
            }
        }

        /// <summary>
        /// Null when no list is assigned; an empty list sums to 0, and that counts as a match when
        /// QuantityToShip is 0.
        /// </summary>
        public int? DestockSelectedQuantity
        {
            get
            {
                if (this.selectedStockLevelBookingViewModels == null)
                    return new int?();
                // Adds up each booking's SelectedQuantity after passing it through ToInt32 with an
                // argument of 0; two bookings of 4 and 6 give 10.
                return new int?(this.selectedStockLevelBookingViewModels.Sum(vm => vm.SelectedQuantity.ToInt32(0)));
            }
        }

        /// <summary>
        /// Always true, so a mismatched quantity is shown as an error but does not stop a save.
        /// </summary>
        public bool AllowSavingIfError
        {
            get
            {
                return true;
            }
        }

        public string Error
        {
            get
            {
                return this[nameof(Error)];
            }
        }

        /// <summary>
        /// Only the "Error" key reports a message, so no single column is ever marked; every other
        /// column name returns null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Error" && this.IsDestockQuantityDifferent())
                    return Traduction.TradWord("La quantité à sortir du stock est différente de la quantité à expédier.");
                return null;
            }
        }

        public bool HasErrorForSave
        {
            get
            {
                return this.IsDestockQuantityDifferent();
            }
        }

        /// <summary>
        /// Reports an error unless the sum has a value equal to QuantityToShip. For example, with
        /// QuantityToShip 10, bookings of 4 and 6 give no error, while 4 alone, or no list at all,
        /// gives an error.
        /// </summary>
        private bool IsDestockQuantityDifferent()
        {
            int? destockSelectedQuantity = this.DestockSelectedQuantity;
            int quantityToShip = this.QuantityToShip;
            if (!(destockSelectedQuantity.GetValueOrDefault() == quantityToShip & destockSelectedQuantity.HasValue))
                return true;
            return false;
        }

        public ShippingProductDestockViewModel(IShippingProductDto shippingProduct)
        {
            // A null DTO throws at once, which keeps ModelObject non-null for the life of the row.
            this.shippingProduct = shippingProduct != null ? shippingProduct : throw new ArgumentNullException(nameof(shippingProduct));
        }

        /// <summary>
        /// The count is null when no list is assigned. A vm is returned only when the count is
        /// exactly 1; for 0, many, or null the vm is null, and the caller uses the count to tell
        /// many apart from none.
        /// </summary>
        private (int? destockLinesCount, ShippingProductStockLevelBookingViewModel vm) GetSingleDestockLine()
        {
            ShippingProductStockLevelBookingViewModel stockLevelBookingViewModel = null;
            int? count = this.selectedStockLevelBookingViewModels?.Count;

            if (count.GetValueOrDefault() == 1)
                stockLevelBookingViewModel = this.selectedStockLevelBookingViewModels.First();

            return (count, stockLevelBookingViewModel);
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Every property is read-only whatever name is passed, so editing happens only by
        /// assigning SelectedStockLevelBookingViewModels from code.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Skips the event while the owning list has RaiseListChangedEvents turned off; a row
            // with no owning list always raises.
            if (this.ViewModelList != null && !this.ViewModelList.RaiseListChangedEvents)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
