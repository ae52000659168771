/*
 * Holds the detail rows of a stock order as bindable view models and keeps their OrderDetailNumber
 * sequence consistent. The static factories build the list from DTOs and count the loaded rows in
 * InitialItemCount. New rows take the highest current number plus one, a move renumbers every row
 * from 1, and a removal shifts later in-progress rows down where that number is free. Every
 * inserted row gets a back reference to this list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class OrderDetailViewModelList : ViewModelObjectList<OrderDetailViewModel, IOrderDetailDto>
    {
        #region Champs

        private bool _isReadOnly;
        /// <summary>
        /// Null until the first increment or the first AddingNew; the getter reads null as 0.
        /// </summary>
        private int? _initialItemCount;
        private readonly bool _isValuationEnabled;
        /// <summary>
        /// New rows get -1 as OrderId when the list was built without an order id.
        /// </summary>
        private int _orderId = -1;
        private readonly Unite _displayUnit;

        #endregion

        #region Propriétés

        public bool IsReadOnly => _isReadOnly;
        public int InitialItemCount
        {
            get => _initialItemCount.GetValueOrDefault();
            internal set => _initialItemCount = value;
        }
        public override bool AllowMove => true;

        #endregion

        #region Constructeurs

        public OrderDetailViewModelList(bool isValuationEnabled, Unite displayUnit, bool readOnly = true)
        {
            _isValuationEnabled = isValuationEnabled;
            _isReadOnly = readOnly;
            _displayUnit = displayUnit;
        }

        /// <summary>
        /// A null function grants every right. The list becomes read-only if any right is denied,
        /// e.g. bDelete false alone makes it read-only.
        /// </summary>
        public OrderDetailViewModelList(int orderId, Function function, bool isValuationEnabled, Unite displayUnit)
        {
            _orderId = orderId;
            AllowNew = function?.bCreation ?? true;
            AllowRemove = function?.bDelete ?? true;
            AllowEdit = function?.bModification ?? true;
            _isReadOnly = !AllowEdit || !AllowNew || !AllowRemove;
            _isValuationEnabled = isValuationEnabled;
            _displayUnit = displayUnit;
        }

        #endregion

        #region Méthodes publiques

        #endregion

        #region Méthodes protégées

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // Captures the pre-existing row count only once, and only if no factory has set it
            // already.
            _initialItemCount ??= Count;
            e.NewObject = CreateDetailViewModel();
            base.OnAddingNew(e);
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
            // Only moves renumber. Moving the third row to the top gives it 1 and the former first
            // row 2.
            if (e.ListChangedType != ListChangedType.ItemMoved) return;
            var i = 1;
            foreach (var det in this)
            {
                det.OrderDetailNumber = i;
                i++;
            }
        }

        protected override void InsertItem(int index, OrderDetailViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            // Starts at index because the following rows have shifted into it. With numbers 1,2,3,
            // removing 2 moves 3 to index 1, and it becomes 2 if it is in progress and 2 is
            // unused.
            for (var i = index; i < Count; i++)
            {
                var det = this[i];
                if (det == null || !det.IsInProgress()) continue;
                var newNumber = det.OrderDetailNumber - 1;
                if (this.FirstOrDefault(other => other.OrderDetailNumber == newNumber) == null)
                    det.OrderDetailNumber = newNumber;
            }
        }

        #endregion

        #region Méthodes privées

        private OrderDetailViewModel CreateDetailViewModel()
        {
            var num = 1;
            // Max plus one avoids duplicates when numbers have gaps: rows numbered 1 and 4 give 5,
            // not 3.
            if (Count > 0) num = this.Max(det => det.OrderDetailNumber) + 1;

            return new OrderDetailViewModel(_isValuationEnabled, _displayUnit) { OrderId = _orderId, OrderDetailNumber = num, };
        }

        #endregion

        #region Méthodes internes

        internal static OrderDetailViewModelList ToViewModelObjectList(int orderId, IEnumerable<IOrderDetailDto> dtoList, Function function, bool isValuationEnabled, Unite displayUnit)
        {
            var vmList = new OrderDetailViewModelList(orderId, function, isValuationEnabled, displayUnit);
            if (dtoList != null)
                foreach (var dto in dtoList)
                {
                    vmList.Add(new OrderDetailViewModel(isValuationEnabled, dto, displayUnit));
                    // Counts each loaded DTO; the first increment on a null field yields 1.
                    vmList.InitialItemCount++;
                }

            return vmList;
        }

        /// <summary>
        /// Builds a read-only list whose new rows keep OrderId -1.
        /// </summary>
        internal static OrderDetailViewModelList ToViewModelObjectList(IEnumerable<IOrderDetailDto> dtoList, bool isValuationEnabled, Unite displayUnit)
        {
            var vmList = new OrderDetailViewModelList(isValuationEnabled, displayUnit);
            if (dtoList != null)
                foreach (var dto in dtoList)
                {
                    vmList.Add(new OrderDetailViewModel(isValuationEnabled, dto, displayUnit));
                    vmList.InitialItemCount++;
                }

            return vmList;
        }

        #endregion
    }
}
