/*
 * Holds the project-level rows of one delivery detail and takes its permissions from a Function.
 * AllowNew, AllowRemove and AllowEdit each take the matching flag, or true when no function is
 * given. The list is read-only only when all three are false. ToViewModelObjectList builds the
 * list and wraps each DTO, and InsertItem links every inserted row back to this list so the row
 * can consult IsReadOnly.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class DeliveryDetailProjectViewModelList : ViewModelObjectList<DeliveryDetailProjectViewModel, IDeliveryDetailProjectDto>
    {
        private bool _isReadOnly = false;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        public DeliveryDetailProjectViewModelList(int deliveryDetailId, Function function)
        { 
            _deliveryDetailId = deliveryDetailId; 
			AllowNew = (function != null) ? function.bCreation : true;
            AllowRemove = (function != null) ? function.bDelete : true;
            AllowEdit = (function != null) ? function.bModification : true;
            bool allowOperation = AllowEdit || AllowNew || AllowRemove;
            _isReadOnly = !allowOperation;
        }

        /// <summary>
        /// True once any row has a positive DeliveredQuantity. Zero or negative entries count as no
        /// input, and an empty list gives false.
        /// </summary>
        public bool HasQuantityInput()
        {
            return this.Any(det => det.DeliveredQuantity > 0);
        }

        protected override void InsertItem(int index, DeliveryDetailProjectViewModel item)
        { item.ViewModelList = this; base.InsertItem(index, item); }

        internal static DeliveryDetailProjectViewModelList ToViewModelObjectList(int deliveryDetailId, IEnumerable<IDeliveryDetailProjectDto> dtoList, Function function)
        {
            DeliveryDetailProjectViewModelList list = new DeliveryDetailProjectViewModelList(deliveryDetailId, function);
            // A null source yields an empty list that still carries the permissions.
            if (dtoList != null)
            {
                foreach (IDeliveryDetailProjectDto dto in dtoList) list.Add(new DeliveryDetailProjectViewModel(dto));
            }
            return list;
        }

        private int _deliveryDetailId = -1;
    }
}
