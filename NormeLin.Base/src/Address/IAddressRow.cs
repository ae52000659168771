/*
 * Declares the contract for an address row: its columns are exposed as untyped object values, and
 * the row also has read-only linked-address columns, two boolean flags and a method that returns
 * the address as display text.
 */
using NormeLin;
using System.Diagnostics.Contracts;

namespace NormeLin.Base.Address
{
    public interface IAddressRow
    {
        #region Accessors

        // AdressRow Columns
        object ADR_ID { get; set; }
        object ADR_AD1 { get; set; }
        object ADR_AD2 { get; set; }
        object ADR_CIT { get; set; }
        object ADR_ZIP { get; set; }
        object ADR_STA { get; set; }
        object CTY_ID { get; set; }
        object ADR_TEL { get; set; }
        object ADR_FAX { get; set; }
        object ADR_EML { get; set; }
        object ADR_CNT { get; set; }

        // Used address columns
        object ADR_LNK_NAM { get; }
        object ADR_LNK_DES { get; }
        object ADR_LNK_ID { get; }
        object ADR_TYP { get; }
        /// <summary>
        /// Unlike the four get-only columns above it, this type identifier can also be set through
        /// the interface.
        /// </summary>
        object ADR_TYP_ID { get; set; }

        bool IsCompany { get; }
        bool UsedInShipment { get; }
        #endregion

        #region Methods
        string ToViewAddressString();

        #endregion

    }
}
