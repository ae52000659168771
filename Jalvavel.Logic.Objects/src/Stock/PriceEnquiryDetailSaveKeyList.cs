/*
 * Keyed collection of price enquiry detail saves, keyed by each detail's Id through GetKeyForItem,
 * plus an interface that exposes the same keyed lookup.
 */
using System;
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// PriceEnquiryDetailSaveKeyList interface.
    /// </summary>
    public interface IPriceEnquiryDetailSaveKeyList : IKeyList<int, IPriceEnquiryDetailSave>
    {
    }

    public class PriceEnquiryDetailSaveKeyList : KeyList<int, IPriceEnquiryDetailSave>, IPriceEnquiryDetailSaveKeyList
    {
        protected override Int32 GetKeyForItem(IPriceEnquiryDetailSave detail)
        {
            return detail.Id;
        }
        #region Access by interface (can not override return type)
        /// <summary>
        /// This explicit interface indexer forwards to the class's own indexer, so a lookup through
        /// the interface returns the same item as a direct lookup.
        /// </summary>
        IPriceEnquiryDetailSave IKeyList<int, IPriceEnquiryDetailSave>.this[Int32 key]
        {
            get { return (this[key]); }
        }
        #endregion
    }
}
