using NormeLin;
using System.Diagnostics.Contracts;

namespace NormeLin.Base.Address
{
    /// <summary>
    /// Links a named use of an address to the address row itself.
    /// </summary>
    public interface IUsedAddressRow
    {
        #region Accessors

        // Used Address Columns
        object ADR_NAM { get; set; }
        object ADR_DES { get; set; }

        /// <summary>
        /// Read-only link key; the linked address changes only through SetAddressRow.
        /// </summary>
        object ADR_LNK_ID { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the Adress Row.
        /// </summary>
        /// <returns></returns>
        IAddressRow GetAddressRow();

        /// <summary>
        /// Sets the Adress Row.
        /// </summary>
        void SetAddressRow(IAddressRow addressRow);

        #endregion
    }
}
