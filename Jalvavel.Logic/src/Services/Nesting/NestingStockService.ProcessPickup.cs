/*
 * Records the stock pickup of a nesting. Each nesting stock entry without a plate offcut is
 * matched against the pending booking and nesting-stock lists the caller collects, and its
 * quantity is either merged into a matching pending booking or booked anew through CreateBooking.
 * A full pickup turns the existing nesting-stock record itself into nesting output. A partial
 * pickup clones that record into a new output record and lowers the original's quantity. The
 * caller owns both lists, both update flags and both insert-key counters, and they are changed in
 * place, so repeated calls with the same references keep keys distinct and let later entries find
 * bookings added earlier.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        /// <summary>
        /// The counters are passed by ref so the caller sees every key handed out here, and the two
        /// flags are only ever set to true, never reset.
        /// </summary>
        public void ProcessPickup(ZalneBex.Nesting.NestingNestingStockDto nestingNestingStockDto, ref List<Jalvavel.Logic.Objects.Nesting.INeststk> nstToSaveList, ref bool updateNST, ref int nstInsertKey, ref List<Jalvavel.Logic.Objects.Stock.IBooking> booToSaveList, ref bool updateBOO, ref int booInsertKey)
        {
            Jalvavel.Logic.Objects.Stock.Booking booAdded;
            NestingStockDtoList ls = nestingNestingStockDto.NestingStockDtoList;
            // Only entries with a null PlateOffcutId are processed, and the rest are ignored by
            // this method.
            List<ZalneBex.Nesting.INeststkDto> ls_ = ls.Where((ZalneBex.Nesting.NeststkDto a) => { return a.PlateOffcutId == null; }).ToList<ZalneBex.Nesting.INeststkDto>();
            using (IEnumerator<ZalneBex.Nesting.INeststkDto> nestingStockDtoListEnumerator = ls_.GetEnumerator())
            {
                while (nestingStockDtoListEnumerator.MoveNext())
                {
                    ZalneBex.Nesting.INeststkDto nstToProcess = nestingStockDtoListEnumerator.Current;
                    // The entry's OriginId is copied into TrackingId before matching, because both
                    // the booking lookup below and CreateBooking's Tracking use TrackingId.
                    nstToProcess.TrackingId = nstToProcess.OriginId;
                    // nstExisting is the pending record with the same Id and is dereferenced right
                    // after, so the caller's list must already hold a record for every processed
                    // entry.
                    Jalvavel.Logic.Objects.Nesting.INeststk nstExisting = nstToSaveList.FirstOrDefault((Logic.Objects.Nesting.INeststk a) => { return a.Id == nstToProcess.Id; });
                    Jalvavel.Logic.Objects.Stock.IBooking booExistingUsed = booToSaveList.FirstOrDefault((Logic.Objects.Stock.IBooking a) => { return a.Tracking != null && a.Tracking.Id == nstToProcess.TrackingId; });
                    // A pending record counts as the one used by the matched booking when its
                    // OriginId equals that booking's Id as text, and with no matched booking
                    // nothing matches.
                    Jalvavel.Logic.Objects.Nesting.INeststk nstExistingUsed = nstToSaveList.FirstOrDefault((Logic.Objects.Nesting.INeststk a) => { return booExistingUsed != null && a.OriginId == booExistingUsed.Id.ToString(); });
                    // Equal quantities mean the whole record is picked up. For example, existing 5
                    // and processed 5 take this branch, while existing 5 and processed 3 take the
                    // partial branch.
                    bool adding = (nstExisting.Quantity == nstToProcess.Quantity);
                    if (adding == true)
                    {
                        updateBOO = true;
                        updateNST = true;
                        // A merge happens only when both a booking with the same tracking and its
                        // linked record are already pending, and otherwise a new booking is
                        // created below.
                        if ((booExistingUsed != null))
                        {
                            if ((nstExistingUsed != null))
                            {
                                booExistingUsed.Quantity += nstToProcess.Quantity.ToDouble(0);
                                nstExistingUsed.Quantity = (nstExistingUsed.Quantity + nstToProcess.Quantity);
                                // The merge adds the quantity to both the booking and its record
                                // and then skips the rest of the loop body, so nstExisting keeps
                                // its quantity and origin.
                                this.DeductPlateOffcutValue(nstExisting.Id, nstExistingUsed, isDeleted: false, nestingStockId: 0);
                                this.UpdateLocalProperities(nstExisting);
                                continue;
                            }
                        }

                        Jalvavel.Logic.Objects.Stock.Booking bookingOrigin = this.CreateBooking(nestingNestingStockDto, nstToProcess, ref booInsertKey);
                        booToSaveList.Add(bookingOrigin);

                        nstExisting.ProjectId = bookingOrigin.ProjectId;
                        nstExisting.ContractId = bookingOrigin.ContractId;
                        // Virtual stock becomes VirtualNestingOutput, and any other stock type
                        // becomes NestingOutput.
                        nstExisting.StockType = ((nstToProcess.StockType == ValvoNia.Base.Enums.StockType.Virtual) ? ValvoNia.Base.Enums.StockType.VirtualNestingOutput : ValvoNia.Base.Enums.StockType.NestingOutput);
                        // The record is linked to the new booking by its insert key, because the
                        // booking has no saved Id yet.
                        nstExisting.OriginId = bookingOrigin.InsertKey.ToString();
                    }
                    else
                    {
                        // A partial pickup is handled only for a positive quantity below the
                        // existing one, so processing 0 or more than is present changes nothing.
                        if (nstToProcess.Quantity > 0)
                        {
                            if (nstExisting.Quantity > nstToProcess.Quantity)
                            {
                                updateBOO = true;
                                updateNST = true;
                                if ((booExistingUsed != null))
                                {
                                    if ((nstExistingUsed != null))
                                    {
                                        booExistingUsed.Quantity += nstToProcess.Quantity.ToDouble(0);
                                        nstExistingUsed.Quantity = (nstExistingUsed.Quantity + nstToProcess.Quantity);
                                        this.DeductPlateOffcutValue(nstExisting.Id, nstExistingUsed, isDeleted: false, nestingStockId: 0);
                                        // In a partial merge the picked quantity moves off the
                                        // original record. For example, existing 5 and picked 3
                                        // leave 2 on the original.
                                        nstExisting.Quantity = (nstExisting.Quantity - nstToProcess.Quantity);
                                        continue;
                                    }
                                }
                                booAdded = this.CreateBooking(nestingNestingStockDto, nstToProcess, ref booInsertKey);
                                booToSaveList.Add(booAdded);
                                // The clone copies the original record's other fields, and the
                                // lines after it reset the identity, quantity and links for the
                                // new output record.
                                Jalvavel.Logic.Objects.Nesting.INeststk nstAdded = (Jalvavel.Logic.Objects.Nesting.INeststk)((ICloneable)nstExisting).Clone();
                                // The counter's current value becomes the new record's key, and
                                // the counter then moves down by one so the next record gets a
                                // different key.
                                nstAdded.InsertKey = nstInsertKey--;
                                // An Id of 0 keeps the clone from matching the original record in
                                // later Id lookups.
                                nstAdded.Id = 0;
                                // The booking's quantity, which was converted to double from the
                                // entry's quantity, is converted back to an integer for the
                                // record.
                                nstAdded.Quantity = booAdded.Quantity.ToInt32(0);
                                nstAdded.OriginId = booAdded.InsertKey?.ToString();
                                nstAdded.StockType = ((nstToProcess.StockType == ValvoNia.Base.Enums.StockType.Virtual) ? ValvoNia.Base.Enums.StockType.VirtualNestingOutput : ValvoNia.Base.Enums.StockType.NestingOutput);
                                nstAdded.ContractId = booAdded.ContractId;
                                nstAdded.ProjectId = booAdded.ProjectId;
                                nstToSaveList.Add(nstAdded);
                                this.DeductPlateOffcutValue(nstExisting.Id, nstAdded, isDeleted: false, nestingStockId: 0);
                                // The original is reduced only after the clone takes the picked
                                // amount. For example, 10 minus 4 leaves 6 on the original and 4
                                // on the new record.
                                nstExisting.Quantity = (nstExisting.Quantity - nstToProcess.Quantity);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one unsaved booking for the entry's quantity, dated with the nesting's
        /// provisional date and tagged as coming from nesting stock, and uses up one key from the
        /// booking counter.
        /// </summary>
        private Jalvavel.Logic.Objects.Stock.Booking CreateBooking(ZalneBex.Nesting.NestingNestingStockDto nestingNestingStockDto, ZalneBex.Nesting.INeststkDto nstToProcess, ref int booInsertKey)
        {
            Jalvavel.Logic.Objects.Stock.Booking bookingOrigin = new Jalvavel.Logic.Objects.Stock.Booking();
            // The booking takes the counter's current value, and the counter then moves down by
            // one for the next booking.
            bookingOrigin.InsertKey = booInsertKey--;
            bookingOrigin.NestingId = nestingNestingStockDto.Id;
            bookingOrigin.Origin = BookingOrigins.NestingNeststk;
            bookingOrigin.BookingDateTime = nestingNestingStockDto.ProvisionalDate;
            bookingOrigin.Quantity = nstToProcess.Quantity.ToDouble(0);
            bookingOrigin.CompanyId = nestingNestingStockDto.CompanyId;
            bookingOrigin.ProjectId = nstToProcess.ProjectId;
            bookingOrigin.ContractId = nstToProcess.ContractId;
            // StockArticleId, LocationId, StorageId and TrackingId must all have values, because
            // reading Value on an empty nullable throws InvalidOperationException. Missing Length
            // or Width becomes 0.
            bookingOrigin.StockArticleId = nstToProcess.StockArticleId.Value;
            bookingOrigin.Length = nstToProcess.Length.GetValueOrDefault();
            bookingOrigin.Width = nstToProcess.Width.GetValueOrDefault();
            bookingOrigin.Location = new Logic.Objects.Base.Location
            {
                Id = nstToProcess.LocationId.Value,
                StorageId = nstToProcess.StorageId.Value
            };
            // The tracking id set here is what ProcessPickup later compares against when it looks
            // for a pending booking to merge into.
            bookingOrigin.Tracking = new Jalvavel.Logic.Objects.Stock.Tracking { Id = nstToProcess.TrackingId.Value };
            bookingOrigin.Comment1 = CreateComment();
            
            // A plate offcut is attached only for a positive id, so a null, zero or negative id
            // leaves PlateOffcut unset.
            if (nstToProcess.PlateOffcutId != null)
            {
                int plateOffcutId = nstToProcess.PlateOffcutId.GetValueOrDefault();
                if (plateOffcutId > 0)
                {
                    bookingOrigin.PlateOffcut = new Jalvavel.Logic.Objects.Nesting.PlateOffcut() { Id = plateOffcutId };
                }
            }
            return bookingOrigin;
        }
    }
}
