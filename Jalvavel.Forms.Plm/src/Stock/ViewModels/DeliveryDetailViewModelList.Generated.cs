/*
 * Holds the delivery-detail rows of one order, with helpers for selection and for entering
 * quantities in bulk. The constructor never allows new rows. Remove and edit follow the Function
 * flags, or default to true without one, and the list is read-only only if neither is allowed.
 * ToViewModelObjectList converts the order DTO through DeliveryDetail.From.OrderDto and wraps each
 * result as a row that is not new. InsertItem links each row to the list and gives new rows
 * negative order-detail numbers.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Linq;
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class DeliveryDetailViewModelList : Processes.Api.Model.ViewModels.ViewModelObjectList<DeliveryDetailViewModel, IDeliveryDetailDto>
    {
        /// <summary>
        /// Worked out again on each read by scanning the rows.
        /// </summary>
        public bool HasSelected { get { return this.Any(vm => vm.Selected); } }
        private bool _isReadOnly = false;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        public DeliveryDetailViewModelList(int orderId, Function function, Unite displayUnit)
        {
			_orderId = orderId; 
            AllowNew = false;
            AllowRemove = (function != null) ? function.bDelete : true;
            AllowEdit = (function != null) ? function.bModification : true;
            bool allowOperation = AllowEdit || AllowNew || AllowRemove;
            _isReadOnly = !allowOperation;

            _displayUnit = displayUnit;
        }

        /// <summary>
        /// Flips each row on its own, so selected rows become unselected and the others become
        /// selected.
        /// </summary>
        public void InvertAll()
        {
            foreach (var val in this)
            {
                val.InvertSelection();
            }
        }

        public void SelectAll()
        {
            foreach (var val in this)
            {
                val.Selected = true;
            }
        }

		public void UnselectAll()
        {
            foreach (var val in this)
            {
                val.Selected = false;
            }
        }

        public bool HasQuantityInput()
        {
            return this.Any(det => det.DeliveredQuantity > 0);
        }

        public bool HasAnyInput()
        {
            return this.Any(det => det.DeliveredQuantity > 0);
        }

        /// <summary>
        /// True if any row lacks either a storage or a location. An empty list gives false.
        /// </summary>
        public bool HasNotStorageOrLocation()
        {
            return this.Any(det => det.Storage == null || det.Location == null);
        }

        protected override void InsertItem(int index, DeliveryDetailViewModel item)
        {
            item.ViewModelList = this;
            if(item.IsNew)
            {
                int newDetailId = -1;
                // The query runs before base.InsertItem, so the incoming item is not yet counted
                // among the new rows.
                IEnumerable<DeliveryDetailViewModel> newDetails = this.Where(det => det.IsNew);
                if (newDetails.Any())
                {
                    // Numbers count down from the lowest new row. The first new row gets -1, and
                    // with new rows at -1 and -2 the next one gets -3.
                    newDetailId = newDetails.Min(det => det.OrderDetailNumber) - 1;
				}
                item.OrderDetailNumber = newDetailId;
            }
            base.InsertItem(index, item);
        }       

        internal static DeliveryDetailViewModelList ToViewModelObjectList(int orderId, IOrderDto orderDto, Function function, bool isValuationEnabled, Unite displayUnit)
        {
            DeliveryDetailViewModelList list = new DeliveryDetailViewModelList(orderId, function, displayUnit);
            List<IDeliveryDetailDto> dtos = DeliveryDetail.From.OrderDto(orderDto);
            if (dtos != null)
            {
                if (dtos.Any())
                    foreach (IDeliveryDetailDto dto in dtos) list.Add(new DeliveryDetailViewModel(isValuationEnabled, dto, displayUnit, false));
            }
            return list;
        }

		/// <summary>
		/// Sets each selected row that already exists to its remaining quantity. For example,
		/// Quantity 10 with 4 already delivered gives 6. Selected new rows are left as they are.
		/// </summary>
		public void InputAllLeftQuantities()
        {
            foreach (var val in this)
            {
                if (val.Selected && !val.IsNew)
                {
                    val.DeliveredQuantity = val.Quantity - val.AlreadyDeliveredQuantity;
                }
            }
        }

        /// <summary>
        /// Unlike InputAllLeftQuantities, this also resets selected new rows to 0.
        /// </summary>
        public void ResetInputQuantities()
        {
            foreach (var val in this)
            {
                if (val.Selected)
                {
                    val.DeliveredQuantity = 0;
                }
            }
        }

        private int _orderId = -1;

        private readonly Unite _displayUnit;
    }
}
