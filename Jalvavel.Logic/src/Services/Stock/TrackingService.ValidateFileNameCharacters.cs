/*
 * Checks text for characters the platform disallows in file names, and copies heat numbers from
 * trackings onto the nesting stock linked to them through bookings. The heat-number path goes from
 * tracking ids to bookings that have a positive nesting id, then to nesting stock for those
 * bookings, and back through the matching booking to its tracking. Each matched stock record is
 * collected on the context's heat manager list.
 */
namespace Jalvavel.Logic.Services.Stock
{
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Logic.Mappers.Stock;
    using Jalvavel.Logic.Objects.Documents;
    using Jalvavel.Logic.Objects.Nesting;
    using Jalvavel.Logic.Objects.Stock;
    using Jalvavel.Logic.Repositories.Documents;
    using Jalvavel.Logic.Repositories.Stock;
    using Jalvavel.Logic.Services.Base;
    using Jalvavel.Logic.Services.Documents;
    using ZalneBex.Documents;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Documents;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    internal partial class TrackingService : ServiceBase, ITrackingService
    {
        private void ValidateFileNameCharacters(string text, string textOrigin)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            // Every offending occurrence is kept, repeats included, so the error message lists
            // each one.
            var foundInvalidChars = new List<char>();

            for (int i = 0; i < text.Length; i++)
            {
                char character = text[i];

                if (invalidChars.Contains(character))
                {
                    foundInvalidChars.Add(character);
                }
            }

            // The error is raised only after the whole text is scanned, so one message reports all
            // bad characters; empty text passes.
            if (foundInvalidChars.Any())
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DocumentEmpty, textOrigin + ok.clk(25100) + string.Join(ok.clk(25177), foundInvalidChars));
            }
        }

        private void UpdateNestingStockHeatNumbers(ref TrackingService.ei context)
        {
            // The list is replaced on every call, so earlier entries are dropped and it stays
            // empty when nothing matches.
            context.heatManager.NeststkToUpdateList = new List<INeststk>();

            List<IBooking> bookings = bookingService.Value.GetBookingsByTrackingIdsPOCO(context.trackingIds);

            // Null bookings give null bookingIds, which the check below treats as no work.
            var bookingIds = bookings?.Where(boo => boo.NestingId > 0)
                .Select(boo => boo.Id)
                .ToHashSet();

            if (bookingIds != null && bookingIds.Any())
            {
                List<INeststk> neststkList = nestingStockService.Value.GetNestingStockByBookingIdsPOCO(bookingIds);

                if (neststkList != null && neststkList.Any())
                {
                    foreach (INeststk neststkToProcess in neststkList)
                    {
                        // OriginId is read as the booking id, with 0 as the fallback when it does
                        // not convert.
                        IBooking matchingBooking = bookings.FirstOrDefault(boo => boo.Id == ObjectExtensions.ToInt32(neststkToProcess.OriginId, 0));
                        if (matchingBooking != null)
                        {
                            ITrackingDto trackingDto = context.trackings.FirstOrDefault(trk => trk.Id == matchingBooking.TrackingId);
                            if (trackingDto != null)
                            {
                                // The stock's existing external reference is overwritten with the
                                // tracking's heat numbers.
                                neststkToProcess.ExternalReference = trackingDto.HeatNumbers;
                                context.heatManager.NeststkToUpdateList.Add(neststkToProcess);
                            }
                        }
                    }
                }
            }
        }
    }
}
