/*
 * Holds the feedback bar stock view models shown in a form and turns them back into DTO lists.
 * Each inserted item gets a reference back to this list. Each removed item is marked Deleted and
 * its DTO is kept in a separate deleted list, so removals are not lost. The saving and processing
 * queries return the DTOs of remaining items, filtered by output length or by selection, followed
 * by those deleted DTOs.
 */
using ZalneBex.Enums.Feedback;
using ZalneBex.Feedback;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class FeedbackBarStockViewModelList : ViewModelObjectList<FeedbackBarStockViewModel, IFeedbackBarStockDto>
    {
        private bool _readOnly;
        /// <summary>
        /// Created on the first removal, so it stays null until an item is removed; DTOs stay here
        /// after their view models have left the list.
        /// </summary>
        private List<IFeedbackBarStockDto> _deletedItems;
        public bool IsReadOnly { get { return _readOnly; } }
        public FeedbackBarStockViewModelList(bool readOnly = false)
        {
            _readOnly = readOnly;
        }

        protected override void InsertItem(int index, FeedbackBarStockViewModel item)
        {
            // Links the item to its owning list before it is stored.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            if(item is not null)
            {
                // The removed item is marked Deleted and its DTO queued, so GetForSaving and
                // GetSelectedToProcess still pass it on.
                item.Status = FeedbackBarStockStatus.Deleted;
                _deletedItems ??= new();
                _deletedItems.Add(item.ModelObject);
            }
            base.RemoveItem(index);
        }

        internal static FeedbackBarStockViewModelList ToViewModelObjectList(IEnumerable<IFeedbackBarStockDto> dtoList, bool isValuationEnabled, bool readOnly = false)
        {
            // Returns null, not an empty list, when dtoList is null.
            FeedbackBarStockViewModelList vmList = null;
            if (dtoList != null)
            {
                vmList = new FeedbackBarStockViewModelList(readOnly);
                foreach (var dto in dtoList)
                    vmList.Add(new FeedbackBarStockViewModel(isValuationEnabled, dto));
            }
            return vmList;
        }

        internal IEnumerable<IFeedbackBarStockDto> GetAllOutputs()
        {
            // The query is deferred, so it reflects the list as it is when enumerated; items with
            // an OutputLength of zero or less are left out.
            return (from fbs in this
                    where fbs.OutputLength > 0
                    select fbs.ModelObject);
        }

        internal IEnumerable<IFeedbackBarStockDto> GetSelectedOutputs()
        {
            return (from fbs in this
                    where fbs.Selected
                    select fbs.ModelObject);
        }

        internal IEnumerable<IFeedbackBarStockDto> GetAllOtherOutputs(int ffcId)
        {
            return (from fbs in this
                    where fbs.Id != ffcId && fbs.OutputLength > 0
                    select fbs.ModelObject);
        }

        internal IEnumerable<IFeedbackBarStockDto> GetDeletedItems()
        {
            // Null until something has been removed.
            return _deletedItems;
        }

        internal List<IFeedbackBarStockDto> GetSelectedToProcess()
        {
            var result = new List<IFeedbackBarStockDto>();
            result.AddRange(GetSelectedOutputs());
            // Deleted DTOs follow the selected ones; for example, two selected items and one
            // removal give three entries.
            if (_deletedItems?.Count>0)
                result.AddRange(_deletedItems);
            return result;
        }

        internal List<IFeedbackBarStockDto> GetForSaving()
        {
            var result = new List<IFeedbackBarStockDto>();
            result.AddRange(GetAllOutputs());
            if (_deletedItems?.Count>0)
                result.AddRange(_deletedItems);
            return result;
        }


        public void InvertAll()
        {
            foreach (FeedbackBarStockViewModel item in this)
                item.InvertSelection();
        }

        public void SelectAll()
        {
            foreach (FeedbackBarStockViewModel item in this)
                item.Selected = true;
        }

        public void UnselectAll()
        {
            foreach (FeedbackBarStockViewModel item in this)
                item.Selected = false;
        }
    }

}
