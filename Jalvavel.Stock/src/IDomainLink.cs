/*
 * Pairs a DomainAction and an optional id with a payload of type TData.
 */
using System;

namespace Jalvavel.Stock
{
    public interface IDomainLink<TData> : IDomainLink
    {
        #region Properties

        DomainAction Action { get; set; }

        int? Id { get; set; }

        TData Data { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Every flag defaults to false, so omitted flags are passed as false.
        /// </summary>
        bool CheckAction(bool isAddAllowed = false, bool isUpdateAllowed = false, bool isKeepAllowed = false, bool isNoneAllowed = false);

        #endregion Methods
    }
}
