/*
 * Converts stock bookings between data rows and logic objects in both directions.
 * BookingRowToBooking reads one row into a Booking. BookingExpandMode decides which related
 * objects it builds from the joined columns: contract, project, stock article, location, storage,
 * tracking and plate offcut. BookingTableToBookingsList applies it to a whole table.
 * BookingToBookingRow and ToRow write back the other way, from a full IBooking or a flat
 * IBookingSave, and their new-row variants create a fresh row for a table first; the incoming-info
 * methods project rows into a lighter summary of quantity, date, nesting number and contract and
 * project names.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Booking;
using NormeLin.Base.Nesting;
using NormeLin.Base.StockArticle;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    using Booking = Jalvavel.Logic.Objects.Stock.Booking;
    using Contract = Jalvavel.Logic.Objects.ProjectManager.Contract;
    using Location = Jalvavel.Logic.Objects.Base.Location;
    using Project = Jalvavel.Logic.Objects.ProjectManager.Project;
    using Storage = Jalvavel.Logic.Objects.Base.Storage;
    using Tracking = Jalvavel.Logic.Objects.Stock.Tracking;

    /// <summary>
    /// Holds no fields, so every method works only on its arguments and calls can be made in any
    /// order.
    /// </summary>
    public static class BookingMapper
    {
        /// <summary>
        /// Returns null for a null row. Scalar columns are always copied, while related objects are
        /// built only for the flags set in expandMode. Integer ids read with ToInt32(0) become 0
        /// when missing, and enum columns fall back to Undefined, or to All for the fab job status.
        /// </summary>
        internal static Booking BookingRowToBooking(Booking_Row bookingRow, StockArticle_Table stockArticleTable = null, BookingExpandMode expandMode = BookingExpandMode.Full)
        {
            Booking booking = null;
            if (bookingRow != null)
            {
                // The Booking comes from the row's logic object reference instead of being
                // constructed here, and the properties below are then assigned onto it.
                booking = bookingRow.GetLogicObjectReference<Booking>();
                booking.NestingId = bookingRow.NES_ID.ToInt32Nullable();
                booking.Id = bookingRow.BOO_ID.ToInt32();
                booking.Quantity = bookingRow.BOO_QTY.ToDoubleEx();
                booking.Length = bookingRow.BOO_LEN.ToDouble();
                booking.Width = bookingRow.BOO_WDT.ToDouble();
                booking.Comment1 = bookingRow.BOO_CMT1.ToTrimNullable();
                booking.Comment2 = bookingRow.BOO_CMT2.ToTrimNullable();
                booking.OptionOriginalQuantity = bookingRow.BOO_OPT_QTY.ToDoubleNullable();
                booking.StockArticleId = bookingRow.STA_ID.ToInt32(0);
                booking.CompanyId = bookingRow.CPY_ID.ToInt32(0);
                booking.Comment3 = bookingRow.BOO_CMT3.ToTrimNullable();
                booking.Description = bookingRow.BOO_DES.ToTrimNullable();
                booking.Status = bookingRow.BOO_STATE.ToEnumType(BookingStatus.Undefined);
                booking.Origin = bookingRow.BOO_ORG.ToEnumType(BookingOrigins.Undefined);
                booking.ProjectId = bookingRow.COM_ID.ToInt32Nullable();
                booking.ContractId = bookingRow.CNT_ID.ToInt32Nullable();
                booking.NestingNumber = bookingRow.NES_BON.ToInt32Nullable();
                booking.FabJobStatus = bookingRow.MEF_STA.ToEnumType(MefStatusFilter.All);
                booking.FabJobName = bookingRow.MEF_NAM.ToTrimNullable();
                booking.PlateOffcutId = bookingRow.PLO_ID.ToInt32Nullable();
                if (expandMode.HasFlag(BookingExpandMode.Full))
                {
                    // A null nullable id compares false against 0, so a null or non-positive
                    // CNT_ID leaves Contract unset; the project check below behaves the same way
                    // for COM_ID.
                    if (booking.ContractId > 0)                
                        booking.Contract = new Contract() { Id = bookingRow.CNT_ID.ToInt32(0), Name = bookingRow.CNT_NAM.ToTrimNullable(), Description = bookingRow.CNT_DES.ToTrimNullable() };
                    if (booking.ProjectId > 0)
                        booking.Project = new Project() { Id = bookingRow.COM_ID.ToInt32(0), Name = bookingRow.COM_NAM.ToTrimNullable() , Description=bookingRow.COM_DES.ToTrimNullable()};
                    // The stock article is looked up by its primary key only when a positive id
                    // comes with a non-null, non-empty stockArticleTable; otherwise StockArticle
                    // stays unset.
                    if (booking.StockArticleId > 0)
                    {
                        if (stockArticleTable != null)
                            if (stockArticleTable.Count > 0)
                                booking.StockArticle = stockArticleTable.FindPrimaryKey(booking.StockArticleId).StockArticleRowToStockArticle();
                    }
                }
                if (expandMode.HasFlag(BookingExpandMode.Nested))
                {
                    var locId = bookingRow.LOC_ID.ToInt32Nullable();
                    // Location is created only for a positive LOC_ID, and its Storage only for a
                    // positive STR_ID; for example, LOC_ID 12 with STR_ID 0 gives a Location with
                    // StorageId 0 and no Storage.
                    if (locId > 0)
                    {
                        booking.Location = new Location()
                        {
                            Id = locId.GetValueOrDefault(),
                            Name = bookingRow.LOC_NAM.ToTrimNullable()
                        };
                        booking.Location.StorageId = bookingRow.STR_ID.ToInt32(0);
                        if (booking.Location.StorageId > 0)
                        {
                            booking.Location.Storage = new Storage
                            {
                                Id = booking.Location.StorageId,
                                Name = bookingRow.STR_NAM.ToTrimNullable()
                            };
                            // The storage takes the row's CPY_ID, the same column that fills
                            // booking.CompanyId.
                            booking.Location.Storage.CompanyId = bookingRow.CPY_ID.ToInt32(0);
                        }
                    }
                    // Tracking is built only for a positive TRK_ID, carrying TRK_NAM as its
                    // number.
                    var trackingId = bookingRow.TRK_ID.ToInt32Nullable();
                    if (trackingId > 0)
                    {
                        booking.Tracking = new Tracking()
                        {
                            Id = trackingId.GetValueOrDefault(),
                            Number = bookingRow.TRK_NAM.ToTrimNullable(),
                        };
                    }
                    // PlateOffcut is built only for a positive PLO_ID, carrying PLO_NAM as its
                    // name.
                    var plateOffcutId = bookingRow.PLO_ID.ToInt32Nullable();
                    if (plateOffcutId > 0)
                    {
                        booking.PlateOffcut = new PlateOffcut()
                        {
                            Id = plateOffcutId.GetValueOrDefault(),
                            Name = bookingRow.PLO_NAM.ToTrimNullable(),
                        };
                        booking.PlateOffcutId = plateOffcutId;
                    }
                }
                else
                {
                    // Without the Nested flag, Location and Tracking are always created with ids
                    // only, using 0 for null columns, so they are never null here.
                    // BookingToBookingRow then writes these ids back, so a null LOC_ID would
                    // return to the row as 0.
                    booking.Location = new Location() { Id = bookingRow.LOC_ID.ToInt32(0), StorageId = bookingRow.STR_ID.ToInt32(0) };
                    booking.Tracking = new Tracking() { Id = bookingRow.TRK_ID.ToInt32(0) };
                }
                // These two assignments run after the mode branches, so the date and TrackingId
                // are filled whatever expandMode holds.
                booking.BookingDateTime = bookingRow.BOO_DAT.ToDateTime();
                booking.TrackingId = bookingRow.TRK_ID.ToInt32Nullable();
            }
            return booking;
        }

        /// <summary>
        /// Always returns a list, which is empty for a null or empty table and never null; each row
        /// is mapped with the same stock article table and expand mode.
        /// </summary>
        internal static BookingList BookingTableToBookingsList(Booking_Table bookingTable, StockArticle_Table stockArticleTable = null, BookingExpandMode expandMode = BookingExpandMode.Full)
        {
            var bookings = new BookingList();
            if (bookingTable != null)
                if (bookingTable.Count > 0)
                    foreach (Booking_Row bookingRow in bookingTable)
                        bookings.Add(BookingRowToBooking(bookingRow, stockArticleTable, expandMode));
            return bookings;
        }

        /// <summary>
        /// Builds a row for the table's underlying data table and fills it through
        /// BookingToBookingRow; bookingTable is dereferenced at once, so it must not be null.
        /// </summary>
        internal static Booking_Row BookingToNewBookingRow(IBooking booking, Booking_Table bookingTable)
        {
            var bookingRow = new Booking_Row(bookingTable.GetTable());
            BookingToBookingRow(booking, bookingRow);
            return bookingRow;
        }

        /// <summary>
        /// Writes the full state of the booking into an existing row. Storage and location columns
        /// are only written when Location is set, and the tracking column only when Tracking is
        /// set. When they are absent, the row keeps its earlier values. PLO_ID, by contrast, is
        /// always written and falls back to PlateOffcutId when PlateOffcut is null.
        /// </summary>
        internal static void BookingToBookingRow(this IBooking booking, Booking_Row bookingRow)
        {
            bookingRow.LogicObject = booking;

            bookingRow.NES_ID = booking.NestingId;
            bookingRow.STA_ID = booking.StockArticleId;
            bookingRow.BOO_QTY = booking.Quantity;
            bookingRow.BOO_LEN = booking.Length;
            bookingRow.BOO_WDT = booking.Width;
            bookingRow.BOO_OPT_QTY = booking.OptionOriginalQuantity;
            bookingRow.BOO_CMT1 = booking.Comment1;
            bookingRow.BOO_CMT2 = booking.Comment2;
            bookingRow.BOO_CMT3 = booking.Comment3;
            bookingRow.BOO_ORG = booking.Origin;
            bookingRow.BOO_STATE = booking.Status;
            bookingRow.CNT_ID = booking.ContractId;
            bookingRow.CPY_ID = booking.CompanyId;
            bookingRow.COM_ID = booking.ProjectId;
            bookingRow.BOO_DAT = booking.BookingDateTime;
            if (booking.Location != null)
            {
                bookingRow.STR_ID = booking.Location.StorageId;
                bookingRow.LOC_ID = booking.Location.Id;
            }
            if (booking.Tracking != null)
            {
                bookingRow.TRK_ID = booking.Tracking.Id;
            }
            // A missing PlateOffcut falls back to the booking's flat PlateOffcutId, so a booking
            // mapped without the nested objects keeps its plate offcut id.
            bookingRow.PLO_ID = booking.PlateOffcut?.Id ?? booking.PlateOffcutId;
        }

        /// <summary>
        /// Unlike BookingToBookingRow, this writes every column, including STR_ID, LOC_ID, TRK_ID
        /// and PLO_ID, unconditionally from flat ids, so the save object's values replace whatever
        /// the row held. Neither method writes NES_BON or the name and description columns.
        /// </summary>
        public static void ToRow(this IBookingSave bookingSave, Booking_Row bookingRow)
        {
            bookingRow.LogicObject = bookingSave;

            bookingRow.NES_ID = bookingSave.NestingId;
            bookingRow.STA_ID = bookingSave.StockArticleId;
            bookingRow.BOO_QTY = bookingSave.Quantity;
            bookingRow.BOO_LEN = bookingSave.Length;
            bookingRow.BOO_WDT = bookingSave.Width;
            bookingRow.BOO_OPT_QTY = bookingSave.OptionOriginalQuantity;
            bookingRow.BOO_CMT1 = bookingSave.Comment1;
            bookingRow.BOO_CMT2 = bookingSave.Comment2;
            bookingRow.BOO_CMT3 = bookingSave.Comment3;
            bookingRow.BOO_ORG = bookingSave.Origin;
            bookingRow.BOO_STATE = bookingSave.Status;
            bookingRow.CNT_ID = bookingSave.ContractId;
            bookingRow.CPY_ID = bookingSave.CompanyId;
            bookingRow.COM_ID = bookingSave.ProjectId;
            bookingRow.STR_ID = bookingSave.StorageId;
            bookingRow.LOC_ID = bookingSave.LocationId;
            bookingRow.BOO_DAT = bookingSave.BookingDateTime;
            bookingRow.TRK_ID = bookingSave.TrackingId;
            bookingRow.PLO_ID = bookingSave.PlateOffcutId;
        }

        /// <summary>
        /// Works like BookingToNewBookingRow but fills the new row through ToRow from the flat save
        /// object.
        /// </summary>
        public static Booking_Row ToNewRow(this IBookingSave bookingSave, Booking_Table bookingTable)
        {
            var bookingRow = new Booking_Row(bookingTable.GetTable());
            bookingSave.ToRow(bookingRow);
            return bookingRow;
        }

        /// <summary>
        /// Returns null for a null row. Only quantity, which defaults to 0 when missing, nesting
        /// number, booking date and contract and project names are read; the nesting number is
        /// turned into a string.
        /// </summary>
        internal static IIncomingBookingInfo ToIncomingBookingInfo(this Booking_Row bookingRow)
        {
            IIncomingBookingInfo incomingBookingInfo = null;
            if (bookingRow != null)
            {
                incomingBookingInfo = new IncomingBookingInfo();
                incomingBookingInfo.Quantity = bookingRow.BOO_QTY.ToDouble(0);
                incomingBookingInfo.NestingNumber = bookingRow.NES_BON.ToStringValue();
                incomingBookingInfo.BookingDateTime = bookingRow.BOO_DAT.ToDateTimeNullable();
                incomingBookingInfo.ContractName = bookingRow.CNT_NAM.ToStringValue();
                incomingBookingInfo.ProjectName = bookingRow.COM_NAM.ToStringValue();
            }
            return incomingBookingInfo;
        }

        /// <summary>
        /// Returns null, not an empty sequence, for a null or empty table, unlike
        /// BookingTableToBookingsList, so callers must check for null; otherwise each row is mapped
        /// through ToIncomingBookingInfo into a list.
        /// </summary>
        internal static IEnumerable<IIncomingBookingInfo> ToIncomingBookingInfos(this Booking_Table bookingTable)
        {
            List<IIncomingBookingInfo> bookings = null;
            if (bookingTable != null)
                if (bookingTable.Any())
                {
                    bookings = new List<IIncomingBookingInfo>();
                    foreach (Booking_Row bookingRow in bookingTable)
                        bookings.Add(bookingRow.ToIncomingBookingInfo());
                }

            return bookings;
        }
    }
}
