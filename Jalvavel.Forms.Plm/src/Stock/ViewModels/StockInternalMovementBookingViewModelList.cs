/*
 * Builds bound lists of booking view models from one of two sources. General booking DTOs are
 * turned into fresh movement DTOs, while existing movement DTOs are wrapped as they are. A null
 * source gives null and an empty one gives an empty list. Each inserted item is linked back to the
 * list, so its read-only flag and change-event suppression reach every item.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Stock;
using ZalneBex.Base;
using ValvoNia.Base.Data;
using ZalneBex.ProjectManager;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class StockInternalMovementBookingViewModelList : ViewModelObjectList<StockInternalMovementBookingViewModel, IStockInternalMovementBookingDto>
    {
        /// <summary>
        /// Fixed at construction; items read it through their ViewModelList back-reference in
        /// IsReadOnlyProperty.
        /// </summary>
        private bool _readOnly;
        public bool IsReadOnly
        {
            get { return this._readOnly; }
        }

        public StockInternalMovementBookingViewModelList(bool readOnly = false)
        {
            this._readOnly = readOnly;
        }
        protected override void InsertItem(int index, StockInternalMovementBookingViewModel item)
        {
            // Sets the back-reference on every inserted item, so its read-only check and
            // notification suppression follow this list.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }
        internal static StockInternalMovementBookingViewModelList ToViewModelObjectList(IEnumerable<IBookingDto> dtoList, bool readOnly = false)
        {
            StockInternalMovementBookingViewModelList viewModels = null;

            if (dtoList != null)
            {
                viewModels = new StockInternalMovementBookingViewModelList(readOnly);

                foreach (IBookingDto dto in dtoList)
                {
                    // The fresh movement DTO carries only the booking's Id and starts at
                    // DestinationQuantity 0, so nothing moves until a quantity is entered.
                    IStockInternalMovementBookingDto internalMovementBookingDto = new StockInternalMovementBookingDto()
                    {
                        Id = dto.Id,
                        DestinationQuantity = 0
                    };
                    // ProjectName is null when the booking has no project. CurrentQuantity caps
                    // later DestinationQuantity edits; for example, Quantity 4 allows values from
                    // 0 to 4.
                    viewModels.Add(
                        new StockInternalMovementBookingViewModel(internalMovementBookingDto)
                        {
                            ProjectName = dto.Project?.Name,
                            NestingNumber = dto.NestingNumber,
                            CurrentQuantity = dto.Quantity
                        });
                }
            }

            return viewModels;
        }
        internal static StockInternalMovementBookingViewModelList ToViewModelObjectList(IEnumerable<IStockInternalMovementBookingDto> dtoList, bool readOnly = false)
        {
            StockInternalMovementBookingViewModelList viewModels = null;

            if (dtoList != null)
            {
                viewModels = new StockInternalMovementBookingViewModelList(readOnly);

                foreach (IStockInternalMovementBookingDto dto in dtoList)
                {
                    // Wrapped as they are, these DTOs keep their DestinationQuantity, but
                    // CurrentQuantity stays 0, so only zero passes the DestinationQuantity bound
                    // until CurrentQuantity is set.
                    viewModels.Add(new StockInternalMovementBookingViewModel(dto));
                }
            }

            return viewModels;
        }
    }
}
