using System.Collections.Generic;
using Jalvavel.Logic.Objects.Nesting;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Manager of booking object
    /// </summary>
    public interface IBookingManager : ILogicObject
    {

        /// <summary>
        /// List of stock articles wich will be inserted
        /// </summary>
        IStockArticleKeyList StockArticleToCreateKeyList { set; get; }

        /// <summary>
        /// List of stock articles ids wich will be used
        /// </summary>
        HashSet<int> UsedStockArticleIdList { set; get; }

        /// <summary>
        /// List of bookings need to reserve stocks
        /// </summary>
        List<IBookingSave> BookingToCreateList { set; get; }

        /// <summary>
        /// List of bookings need to update stocks
        /// </summary>
        IBookingSaveKeyList BookingToUpdateKeyList { get; set; }

        /// <summary>
        /// List of bookings need to remove reservated stocks
        /// </summary>
        HashSet<int> BookingToDeleteList { set; get; }

        /// <summary>
        /// List of nestings nesting-plate to remove
        /// </summary>
        HashSet<int> NeststkToDeleteList { set; get; }

        /// <summary>
        /// List of nestings nesting-plate to insert
        /// </summary>
        List<INeststk> NeststkToCreateList { set; get; }

        /// <summary>
        /// List of nestings nesting-plate to udate
        /// </summary>
        List<INeststk> NeststkToUpdateList { set; get; }

        /// <summary>
        /// List of nestings ids to update
        /// </summary>
        HashSet<int> NestingToUpdateList { set; get; }
    }

}
