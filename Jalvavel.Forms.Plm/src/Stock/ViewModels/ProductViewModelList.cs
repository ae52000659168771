using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// List version of IProductDto view model
    /// </summary>
    internal class ProductViewModelList : ViewModelObjectList<ProductViewModel, IProductDto>
    {
        private bool readOnly;

        public bool IsReadOnly => readOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductViewModelList"/> class.
        /// </summary>
        public ProductViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        protected override void InsertItem(int index, ProductViewModel item)
        {
            // Each item gets a back-reference so that its read-only and notification checks use
            // this list.
            item.ViewModelList = this;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Converts a collection of IProductDto into a ProductViewModelList.
        /// </summary>
        internal static ProductViewModelList ToViewModelObjectList(IEnumerable<IProductDto> dtoList, bool readOnly = false)
        {
            // A null source gives null, not an empty list; callers must check.
            ProductViewModelList result = null;

            if (dtoList != null)
            {
                result = new ProductViewModelList(readOnly);

                foreach (var item in dtoList)
                {
                    // A null element makes the constructor throw and stops the conversion.
                    result.Add(new ProductViewModel(item));
                }
            }

            return result;
        }
    }
}
