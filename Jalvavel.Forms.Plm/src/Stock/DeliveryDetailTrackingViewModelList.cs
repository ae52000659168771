/*
 * Flattens deliveries into one row per tracking of each delivery detail. All rows share the
 * caller's display unit and a read-only flag, which they read back through their ViewModelList.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class DeliveryDetailTrackingViewModelList : ViewModelObjectList<DeliveryDetailTrackingViewModel, IDeliveryDetailDto>
    {
        public bool IsReadOnly { get; } = false;

        public DeliveryDetailTrackingViewModelList(bool readOnly = false)
        {
            this.IsReadOnly = readOnly;
        }

        /// <summary>
        /// Linking each row here is what lets its IsReadOnlyProperty see this list's IsReadOnly.
        /// </summary>
        protected override void InsertItem(int index, DeliveryDetailTrackingViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// A null input returns null, and deliveries whose Details are null or empty are skipped.
        /// Each tracking of each detail becomes a row: a delivery whose two details have one and
        /// three trackings adds four rows, while a detail with no trackings adds none.
        /// </summary>
        internal static DeliveryDetailTrackingViewModelList ToViewModelObjectList(IEnumerable<IDeliveryDto> deliveriesDtoList, Unite displayUnit, bool readOnly = false) 
        {
            DeliveryDetailTrackingViewModelList list = null;
            if (deliveriesDtoList != null)
            {
                list = new DeliveryDetailTrackingViewModelList(readOnly);
                foreach (var dlv in deliveriesDtoList.Where(dlv => dlv.Details != null && dlv.Details.Any()))
                {
                    foreach(var dlvItem in dlv.Details)
                    {
                        foreach(var tracking in dlvItem.Trackings)
                        {
                            list.Add(new DeliveryDetailTrackingViewModel(dlvItem, tracking, displayUnit));
                        }
                    }
                }
            }
            return list;
        }
    }
}
