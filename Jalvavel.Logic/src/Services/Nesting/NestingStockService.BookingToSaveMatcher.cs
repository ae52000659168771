/*
 * Holds predicates that pick bookings, nest stock lines, order details and bars out of lists. Each
 * class keeps the object to compare against in a field, and its method tests one candidate against
 * that field. A booked stock line refers to a booking through its OriginId text, so the booking
 * side is turned into a string before comparing. Location, tracking and plate offcut are compared
 * by Id, and a missing reference counts as 0.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services;
using ZalneBex;
using ZalneBex.Nesting;
using System.Transactions;
using Newtonsoft.Json.Linq;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Services.Nesting;
using System.Security.Policy;
using System.Runtime.CompilerServices;
using ZalneBex.Enums;
using Jalvavel.Logic.Repositories;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Objects;
using ZalneBex.Base;
using Jalvavel.Logic.Services.Base;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        private sealed partial class BookingToSaveMatcher
        {
            /// <summary>
            /// Matches a booking with no nesting whose origin, company, project, contract, article,
            /// length, width, location, tracking and plate offcut all equal booToSave's. For
            /// example, a booking with no Location matches one whose Location has Id 0, because
            /// both sides become 0.
            /// </summary>
            internal bool IsEquivalentFreeBooking(IBooking boo)
            {
                return boo.NestingId == null && boo.Origin == booToSave.Origin && boo.CompanyId == booToSave.CompanyId && boo.ProjectId == booToSave.ProjectId &&
                                  boo.ContractId == booToSave.ContractId && boo.StockArticleId == booToSave.StockArticleId && (boo.Location?.Id ?? 0) == (booToSave.Location?.Id ?? 0) && (boo.Tracking?.Id ?? 0) == (booToSave.Tracking?.Id ?? 0) &&
                                  boo.Length == booToSave.Length && boo.Width == booToSave.Width && (boo.PlateOffcut?.Id ?? 0) == (booToSave.PlateOffcut?.Id ?? 0);
            }

            /// <summary>
            /// Uses exactly the same comparison as IsEquivalentFreeBooking, so both methods accept
            /// and reject the same bookings.
            /// </summary>
            internal bool IsEquivalentFreeBookingForUpdate(IBooking boo)
            {
                return boo.NestingId == null && boo.Origin == booToSave.Origin && boo.CompanyId == booToSave.CompanyId && boo.ProjectId == booToSave.ProjectId &&
                                  boo.ContractId == booToSave.ContractId && boo.StockArticleId == booToSave.StockArticleId && (boo.Location?.Id ?? 0) == (booToSave.Location?.Id ?? 0) && (boo.Tracking?.Id ?? 0) == (booToSave.Tracking?.Id ?? 0) &&
                                  boo.Length == booToSave.Length && boo.Width == booToSave.Width && (boo.PlateOffcut?.Id ?? 0) == (booToSave.PlateOffcut?.Id ?? 0);
            }
        }

        private sealed class UsedBookingStockMatcher
        {
            public IBooking booExistingUsed;

            internal bool IsBookedStockOfUsedBooking(INeststk nst)
            {
                // Only Booked and BookedRemnant lines are tested. OriginId is a string, so it is
                // compared with the booking's IdOrInsertKey converted to text.
                return (nst.StockType == StockType.Booked || nst.StockType == StockType.BookedRemnant) && nst.OriginId == booExistingUsed?.IdOrInsertKey.ToString();
            }
        }

        private sealed class NestStockToProcessMatcher
        {
            public INeststkDto nstToProcess;

            internal bool HasSameId(INeststk x)
            {
                return x.Id == nstToProcess.Id;
            }

            internal bool IsSameStockInOtherNesting(INeststk nst)
            {
                // All three values are turned into ints before comparing, so the enum stock types
                // compare by number. Two OriginId texts that convert to the same int also count as
                // equal.
                return nst.NestingId == nstToProcess.OtherNestingId.ToInt32() && nst.StockType.ToInt32() == nstToProcess.StockType.ToInt32() && nst.OriginId.ToInt32() == nstToProcess.OriginId.ToInt32();
            }
        }

        private sealed class AvailableBookingStockMatcher
        {
            public IBooking booExistingAvailable;

            internal bool IsBookedStockOfAvailableBooking(INeststk nst)
            {
                return (nst.StockType == StockType.Booked || nst.StockType == StockType.BookedRemnant) && nst.OriginId == booExistingAvailable?.IdOrInsertKey.ToString();
            }
        }

        private sealed class AvailableBookingIdStockMatcher
        {
            public IBooking booExistingAvailable;

            internal bool IsBookedStockOfAvailableBookingId(INeststk nst)
            {
                // Unlike the other booked-stock matchers, this one compares OriginId with the
                // booking's Id alone, not IdOrInsertKey.
                return (nst.StockType == StockType.Booked || nst.StockType == StockType.BookedRemnant) && nst.OriginId == booExistingAvailable?.Id.ToString();
            }
        }

        private sealed class NestingBookingMatcher
        {
            public INeststkDto nstToProcess;
            public ik nestingScope;

            internal bool HasSameId(INeststk nst)
            {
                return nst.Id == nstToProcess.Id;
            }

            internal bool IsMatchingNestingBooking(IBooking boo)
            {
                // Unlike the free-booking checks, the booking must carry the scope's nesting Id
                // and company and have Nesting origin. The other fields come from the nest stock
                // DTO. A null Width or PlateOffcutId there counts as 0, so a DTO without a width
                // matches a booking of width 0.
                return boo.NestingId == nestingScope.nestingNestingStockDto.Id && boo.Origin == BookingOrigins.Nesting && boo.CompanyId == nestingScope.nestingNestingStockDto.CompanyId && boo.ProjectId == nstToProcess.ProjectId &&
                       boo.ContractId == nstToProcess.ContractId && boo.StockArticleId == nstToProcess.StockArticleId && (boo.Location?.Id ?? 0) == nstToProcess.LocationId && (boo.Tracking?.Id ?? 0) == nstToProcess.TrackingId &&
                       boo.Length == nstToProcess.Length && boo.Width == (nstToProcess.Width ?? 0) && (boo.PlateOffcut?.Id ?? 0) == (nstToProcess.PlateOffcutId ?? 0);
            }
        }

        private sealed class UsedBookingStockFinder
        {
            public IBooking booExistingUsed;

            internal bool IsBookedStockOfUsedBooking(INeststk nst)
            {
                // Applies the same test as UsedBookingStockMatcher.IsBookedStockOfUsedBooking: a
                // Booked or BookedRemnant line whose OriginId equals the booking's IdOrInsertKey
                // as text.
                return (nst.StockType == StockType.Booked || nst.StockType == StockType.BookedRemnant) && nst.OriginId == booExistingUsed?.IdOrInsertKey.ToString();
            }
        }

        private sealed class OrderDetailLinkMatcher
        {
            public INeststk nstToLink;

            internal bool IsLinkedOrderDetail(OrderDetailProject odp)
            {
                // OriginId is turned into an int and compared with the order detail's InsertKey,
                // not with its Id.
                return odp.InsertKey == nstToLink.OriginId.ToInt32();
            }
        }

        private sealed class BookingLinkMatcher
        {
            public INeststk nstToLink;

            internal bool IsLinkedBooking(IBooking boo)
            {
                // Follows the same link rule as for order details: the stock line's OriginId, as
                // an int, must equal the booking's InsertKey.
                return boo.InsertKey == nstToLink.OriginId.ToInt32();
            }
        }

        private sealed class BarStockMatcher
        {
            public INestBar barToLink;

            internal bool IsStockOfBar(INeststk nst)
            {
                // A bar is tied to its stock line by the line's InsertKey, which the bar keeps in
                // NestDorrevikId.
                return nst.InsertKey == barToLink.NestDorrevikId;
            }
        }

        private sealed partial class BarLinkScope
        {
            /// <summary>
            /// The bar whose stock line is being looked up, compared through its NestDorrevikId.
            /// </summary>
            public INestBar barToLink;
        }
    }
}
