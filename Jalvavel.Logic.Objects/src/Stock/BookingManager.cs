/*
 * Groups pending stock changes into one object: stock article keys to create, used article ids,
 * bookings to create, update and delete, and nesting stock entries and nesting ids to delete,
 * create or update. Every collection starts null, so callers must assign each one before adding to
 * it; the HashSet members keep one entry per id.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Nesting;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("")]
    public class BookingManager : IBookingManager
    {
        public IStockArticleKeyList StockArticleToCreateKeyList { get; set; }

        public HashSet<int> UsedStockArticleIdList { get; set; }

        public List<IBookingSave> BookingToCreateList { get; set; }

        public IBookingSaveKeyList BookingToUpdateKeyList { get; set; }

        public HashSet<int> BookingToDeleteList { get; set; }

        public HashSet<int> NeststkToDeleteList { get; set; }

        public List<INeststk> NeststkToCreateList { get; set; }

        public List<INeststk> NeststkToUpdateList { get; set; }

        public HashSet<int> NestingToUpdateList { get; set; }
    }
}
