/*
 * Holds movement view models built from stock levels, one per level, and offers bulk selection
 * over them. The factory copies identifiers, length and width into a new StockInternalMovementDto.
 * It also hands each view model the level's related article, tracking, location and offcut
 * objects, together with stock quantity, booked quantity and booking id. InsertItem links each
 * item back to this list, and the read-only flag given at construction is exposed through
 * IsReadOnly.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Stock;
using ZalneBex.Base;
using ValvoNia.Base.Data;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class StockInternalMovementViewModelList : ViewModelObjectList<StockInternalMovementViewModel, IStockInternalMovementDto>
    {
        private bool _readOnly;
        public bool IsReadOnly
        {
            get { return this._readOnly; }
        }

        public StockInternalMovementViewModelList(bool readOnly = false)
        {
            this._readOnly = readOnly;
        }
        protected override void InsertItem(int index, StockInternalMovementViewModel item)
        {
            // Every inserted item gets this list as its ViewModelList, whether it comes from the
            // factory or from outside.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }
        internal static StockInternalMovementViewModelList ToViewModelObjectList(IEnumerable<IStockLevelDto> dtoList, bool readOnly = false)
        {
            StockInternalMovementViewModelList viewModels = null;

            // A null source returns null, and an empty one returns an empty list.
            if (dtoList != null)
            {
                viewModels = new StockInternalMovementViewModelList(readOnly);

                foreach (IStockLevelDto dto in dtoList)
                {
                    StockInternalMovementDto stockInternalMovementDto = new StockInternalMovementDto();
                    // Each id prefers the loaded related object's Id and falls back to the plain
                    // id field only when that object is null. For example, StockArticle null with
                    // StockArticleId 7 gives 7, while a loaded StockArticle with Id 9 gives 9
                    // whatever StockArticleId holds.
                    stockInternalMovementDto.StockArticleId = dto.StockArticle == null ? dto.StockArticleId : dto.StockArticle.Id;
                    stockInternalMovementDto.TrackingId = dto.Tracking == null ? dto.TrackingId : dto.Tracking.Id;
                    stockInternalMovementDto.PlateOffcutId = dto.PlateOffcut == null ? dto.PlateOffcutId : dto.PlateOffcut.Id;
                    stockInternalMovementDto.Length = dto.Length;
                    stockInternalMovementDto.Width = dto.Width;
                    stockInternalMovementDto.CurrentLocationId = dto.Location == null ? dto.LocationId : dto.Location.Id;
                    // The related objects are passed as they are and may be null when only the id
                    // fields were filled.
                    StockInternalMovementViewModel viewModel = new StockInternalMovementViewModel(stockInternalMovementDto, dto.StockArticle, dto.Tracking, dto.Location, dto.PlateOffcut)
                    {
                        CurrentQuantity = dto.StockQuantity,
                        BookedQuantity = dto.BookedQuantity,                        
                        UniqueBookingId = dto.UniqueBookingId
                    };

                    viewModels.Add(viewModel);
                }
            }

            return viewModels;
        }
        /// <summary>
        /// Calls InvertSelection on every item in list order.
        /// </summary>
        public void InvertAll()
        {
            foreach (StockInternalMovementViewModel animal in this)
            {
                animal.InvertSelection();
            }
        }
        /// <summary>
        /// Assigns Selected on every item in turn, so there is no single bulk notification from
        /// this method.
        /// </summary>
        public void SelectAll()
        {
            foreach (StockInternalMovementViewModel animal in this)
            {
                animal.Selected = true;
            }
        }
        public void UnselectAll()
        {
            // Clears selection item by item, the same way SelectAll sets it.
            foreach (StockInternalMovementViewModel animal in this)
            {
                animal.Selected = false;
            }
        }

    }
}
