using NormeLin;
using System.Collections.Generic;
using System.ComponentModel;

namespace NormeLin.Base.Address
{
    /// <summary>
    /// A binding list of used address rows, so it can be bound directly to grids and lists.
    /// </summary>
    public interface IUsedAddressList : IBindingList
    {
        #region Methods
        /// <summary>
        /// Indicates if the dependencyLinked adress is enabled on the current row.
        /// </summary>
        bool LinkedAddressEnabled { get; }
        /// <summary>
        /// Gets the Adress List.
        /// </summary>
        IAddressList AddressList { get; }
        /// <summary>
        /// Sorted view of the used rows, exposed separately from the binding order.
        /// </summary>
        List<IUsedAddressRow> SortedList { get; }
        #endregion
    }
}
