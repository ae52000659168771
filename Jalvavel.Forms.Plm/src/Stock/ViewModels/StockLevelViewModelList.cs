/*
 * Builds lists of stock level view models from DTOs and records in InitialItemCount how many rows
 * each build added. One factory mirrors the DTOs one to one with a chosen read-only flag, and
 * returns null when given no DTOs. The other creates a list that forbids adding, removing and
 * editing. It can fold matching rows together and converts each kept row to a display unit.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Collections;
using ValvoNia.Base.Collections;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class StockLevelViewModelList: ViewModelObjectList<StockLevelViewModel, 
                                                    IStockLevelDto>
    {
        #region IReadOnlyPropertyObject
        public new bool IsReadOnly
        {
            get { return isReadOnly; }
        }


        private int? initialItemCount = null;
       
        /// <summary>
        /// Reads 0 until a factory first increments it; the increments go through this getter and
        /// the internal setter.
        /// </summary>
        public int InitialItemCount 
        {
            get => initialItemCount.GetValueOrDefault(); 
            internal set => initialItemCount = value;
        }
        #endregion IReadOnlyPropertyObject


        private bool isReadOnly = true;


        public StockLevelViewModelList(bool readOnly = false)
        {
            this.isReadOnly = readOnly;
        }

        /// <summary>
        /// Locks the list against adding, removing and editing and marks it read-only.
        /// </summary>
        public StockLevelViewModelList(Function function)
            : base()
        {
            this.AllowNew = false;
            this.AllowRemove = false;
            this.AllowEdit = false;

            this.isReadOnly = true;
        }


        #region Methods
        /// <summary>
        /// Returns null rather than an empty list when dtoList is null; rows keep their own units
        /// because ChangeDisplayUnit isn't called here.
        /// </summary>
        internal new static StockLevelViewModelList ToViewModelObjectList(IEnumerable<IStockLevelDto> dtoList, bool isValuationEnabled, bool readOnly = false)
        {
            StockLevelViewModelList vmList = null;
            if (dtoList != null)
            {
                vmList = new StockLevelViewModelList(readOnly);

                foreach (var sdtly in dtoList)
                {
                    vmList.Add(new StockLevelViewModel(isValuationEnabled, sdtly));
                    ++vmList.InitialItemCount;
                }
            }
            return vmList;
        }

        internal static StockLevelViewModelList ToViewModelObjectList(IEnumerable<IStockLevelDto> dtoList, Function function, 
                                                                      bool isValuationEnabled, Unite displayUnit, bool isSummed = false)
        {
            StockLevelViewModel newVm;
            bool matchFound;
            // Always creates the list, so a null dtoList yields an empty, locked list.
            StockLevelViewModelList vmList = new StockLevelViewModelList(function);
            if (dtoList != null)
            {
                foreach (var sdtly in dtoList)
                {                    
                    matchFound = false;
                    newVm = new StockLevelViewModel(isValuationEnabled, sdtly);
                    if (isSummed)
                    {
                        // When summing, the new row is offered to each existing row through
                        // AddIfSame; the first row that accepts it ends the search, and the new
                        // row is not added.
                        foreach (StockLevelViewModel vm in vmList)
                        {
                            if (vm.AddIfSame(newVm))
                            {
                                matchFound = true;
                                break;
                            }
                        }
                    }

                    // Only rows that were not folded into another get the display unit and are
                    // counted. Example: DTOs A, B, A' where A' matches A give two rows and an
                    // InitialItemCount of 2.
                    if (!matchFound)
                    {
                        newVm.ChangeDisplayUnit(displayUnit);
                        vmList.Add(newVm);
                        ++vmList.InitialItemCount;
                    }
                }
            }
            return vmList;
        }

        #endregion Methods
    }
}
