/*
 * Holds document view models and attaches itself to each inserted item. It numbers new unnumbered
 * items and keeps the DTOs of removed items so callers can fetch them through GetDeletedItems.
 * ToViewModelObjectList builds such a list from DTOs, with the read-only flag fixed at
 * construction and read by each item's IsReadOnlyProperty.
 */
using ZalneBex.Documents;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class DocumentViewModelList : ViewModelObjectList<DocumentViewModel, IDocumentDto>
    {

        bool _isReadOnly;

        public bool IsReadOnly
        { get { return _isReadOnly; } }

        private List<IDocumentDto> _deletedItems;

        private bool _autoNumber;
        public bool AutoNumber { get => _autoNumber; set => _autoNumber = value; }

        public DocumentViewModelList(bool readOnly = false)
        {
            _isReadOnly = readOnly;
        }

        internal IEnumerable<IDocumentDto> GetDeletedItems()
        {
            return _deletedItems;
        }

        protected override void InsertItem(int index, DocumentViewModel item)
        {
            item.ViewModelList = this;

            // An item with no id and no number gets one more than the current maximum, or 0 in an
            // empty list; for example, existing numbers 0 and 3 give 4. The list is attached
            // first, so the item already refers to this list when its Number is set.
            if (item.Id <= 0 && item.Number <= 0) item.Number = this.Count > 0 ? this.Max(doc => doc.Number) + 1 : 0;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            if (!(item == null))
            {
                // Created on the first removal, so GetDeletedItems returns null until something is
                // removed. After that it returns this live list rather than a copy.
                if (_deletedItems == null)
                    _deletedItems = new List<IDocumentDto>();
                _deletedItems.Add(item.ModelObject);
            }

            base.RemoveItem(index);
        }

        internal static DocumentViewModelList ToViewModelObjectList(IEnumerable<IDocumentDto> dtoList, bool readOnly = false)
        {
            var vmList = new DocumentViewModelList(readOnly);
            if (dtoList != null)
            {
                foreach (var item in dtoList)
                {
                    // Each Add passes through InsertItem, so DTOs whose Id and Number are both
                    // zero or less get numbered here too. A null dtoList yields an empty list.
                    vmList.Add(new DocumentViewModel(item));
                }
            }

            return vmList;
        }
    }
}
