/*
 * Holds InventoryViewModel items whose add, remove and edit rights come from a Function's
 * creation, delete and modification flags. All three rights are denied when readOnly is set or the
 * function is null. A ListChanged handler gives each added item with a non-positive model Id a
 * temporary negative Id.
 */
using Jalvavel.Processes.Api.Model.ViewModels;

using ValvoNia.Base;
using ZalneBex;

using ZalneBex.Stock;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class InventoryViewModelList : ViewModelObjectList<InventoryViewModel, IInventoryDto>
    {
        #region Public Properties

        public bool IsReadOnly { get; }

        #endregion

        #region Business Logic

        /// <summary>
        /// Incremented only by ToViewModelObjectList, once per loaded DTO; items added later leave
        /// it unchanged.
        /// </summary>
        public int InitialItemCount { get; internal set; }

        /// <summary>
        /// Next temporary Id to hand out. It counts down from -1 and is kept separately for each
        /// list instance.
        /// </summary>
        private int newObjectId = -1;

        public InventoryViewModelList(Function function,   bool readOnly = false)
        {
            AllowNew = !readOnly && (function != null&&function.bCreation );
            AllowRemove = !readOnly && (function != null&&function.bDelete);
            AllowEdit = !readOnly && (function != null&&function.bModification) ;

            // True as soon as any one of the three rights is denied. For example, a list that
            // allows creation and modification but denies deletion is still read-only.
            IsReadOnly = !AllowEdit || !AllowNew || !AllowRemove;
            ListChanged += new ListChangedEventHandler(HandleListChanged);
        }

        private void HandleListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Two added items with Id 0 receive -1, then -2, while an item with Id 7 keeps its
                // Id. This also runs for items loaded by ToViewModelObjectList, because the
                // handler is attached in the constructor.
                if (this[e.NewIndex].ModelObject.Id <= 0)
                { 
                    this[e.NewIndex].ModelObject.Id = newObjectId--;
                }
            }
        }
        #endregion

        #region Data Conversion

        internal static InventoryViewModelList ToViewModelObjectList(IEnumerable<IInventoryDto> dtoList, Function function, bool isValuationEnabled, bool readOnly = false)
        {
            InventoryViewModelList viewModelObjectList = new InventoryViewModelList(function, readOnly);
            // A null dtoList yields an empty list here, not null.
            if (dtoList != null)
                foreach (IInventoryDto dto in dtoList)
                {
                    viewModelObjectList.Add(new InventoryViewModel(isValuationEnabled, dto));
                    viewModelObjectList.InitialItemCount++;
                }
            return viewModelObjectList;
        }

        #endregion
        

    }
}
