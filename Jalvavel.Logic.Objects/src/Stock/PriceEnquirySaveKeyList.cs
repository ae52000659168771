/*
 * Keyed collection of price enquiry saves whose key is each enquiry's Id, plus an interface
 * exposing the keyed lookup.
 */
using System;
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// PriceEnquirySaveKeyList interface.
    /// </summary>
    public interface IPriceEnquirySaveKeyList : IKeyList<int, IPriceEnquirySave>
    {
    }

    public class PriceEnquirySaveKeyList : KeyList<int, IPriceEnquirySave>, IPriceEnquirySaveKeyList
    {
        protected override Int32 GetKeyForItem(IPriceEnquirySave priceEnquiry)
        {
            return priceEnquiry.Id;
        }
        #region Access by interface (can not override return type)
        /// <summary>
        /// This explicit interface indexer forwards to the class's own indexer, because the class
        /// cannot override the return type of the interface indexer.
        /// </summary>
        IPriceEnquirySave IKeyList<int, IPriceEnquirySave>.this[Int32 key]
        {
            get { return (this[key]); }
        }
        #endregion
    }
}
