/*
 * Reads, creates, updates, deletes and releases stock bookings. Each call passes its filters and
 * the provider's Connection to Booking_Factory, and BookingMapper turns the returned Booking_Table
 * rows into IBooking objects. Creation runs through the shared newBookings table:
 * BeginCreateBookings loads an empty table, AddBooking appends mapped rows, Booking_Factory.Save
 * writes them and EndCreateBookings drops the table, so one instance must run these steps in that
 * order. Updates load the stored rows by id, overwrite them from the incoming objects and save
 * only when the table reports pending changes; a SQL duplicate-key error becomes a LogicException.
 */
using NormeLin.Base.Booking;
using NormeLin.Base.Providers.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Providers.Stock
{
    class BookingProvider : ProviderBase, IBookingProvider
    {
        /// <summary>
        /// Holds the table being filled between BeginCreateBookings and EndCreateBookings, shared
        /// by AddBooking and CreateBookings; null means no creation batch is open.
        /// </summary>
        private Booking_Table newBookings;

        public BookingProvider(IDbParams dbParams) : base(dbParams) { }

        /// <summary>
        /// Appends one booking as a new row. It opens a batch only when none is open and closes
        /// only a batch it opened itself, so a caller's open batch stays open. With save false it
        /// returns null and leaves saving to the caller.
        /// </summary>
        private IBooking AddBooking(IBooking booking, bool save = true)
        {
            if (booking == null)
            {
                throw new ArgumentNullException(ed.azm(422382));
            }

            bool tableCreated = false;
            if (newBookings == null)
            {
                // Remembers whether this call opened the batch, so that only this call closes it
                // below.
                tableCreated = BeginCreateBookings();
            }

            IBooking result = null;
            // The mapper builds the row against newBookings, so the row matches that table's
            // layout before NewRow adds it.
            Booking_Row bookingRow = BookingMapper.BookingToNewBookingRow(booking, newBookings);
            newBookings.NewRow(bookingRow);
            if (save)
            {
                Booking_Factory.Save(newBookings, Connection);
                // The saved table is searched for the row whose BOO_ID, read as an int with 0 as
                // fallback, equals that of the added row, and that row is mapped with every
                // expansion.
                result = BookingMapper.BookingRowToBooking(newBookings.FirstOrDefault(x => x.BOO_ID.ToInt32(0) == bookingRow.BOO_ID.ToInt32(0)), expandMode: BookingExpandMode.All);
            }

            if (tableCreated)
            {
                EndCreateBookings();
            }

            return result;
        }

        /// <summary>
        /// Sends every filter, the status and the expansion mode to one factory query, then maps
        /// with the same expansion mode; a null mapped list gives null rather than an empty list.
        /// </summary>
        public List<IBooking> GetBookings(int cpyId, int cntId, int comId, int nesId, int staId, double len, double wdt, int ploId, int trkId, int locId, BookingStatus bookingStatusFilter = BookingStatus.All, BookingExpandMode expandMode = BookingExpandMode.Packages)
        {
            BookingList bookings = BookingMapper.BookingTableToBookingsList(Booking_Factory.GetBookings(cpyId, cntId, comId, nesId, staId, len, wdt, ploId, trkId, locId, bookingStatusFilter, expandMode, Connection), expandMode: expandMode);
            if(bookings == null)
            {
                return null;
            }
            return bookings.ToList<IBooking>();
        }

        public List<IBooking> GetByStockArticleId(int stockArticleId)
        {
            BookingList bookings = BookingMapper.BookingTableToBookingsList(Booking_Factory.GetByStockArt(stockArticleId, Connection), expandMode: BookingExpandMode.Packages);
            if (bookings == null)
            {
                return null;
            }
            return bookings.ToList<IBooking>();
        }

        /// <summary>
        /// Replaces any open batch with a fresh empty table read through the connection; returns
        /// false when the factory gives no table.
        /// </summary>
        public bool BeginCreateBookings()
        {
            newBookings = Booking_Factory.GetEmptyTable(Connection);
            return newBookings != null;
        }

        /// <summary>
        /// Drops the batch table from the provider without saving it.
        /// </summary>
        public bool EndCreateBookings()
        {
            newBookings = null;
            return true;
        }

        /// <summary>
        /// A null list throws, and an empty list returns null before any table is opened. Each
        /// booking is added with save false so that all rows go out in one Save call, and the whole
        /// saved table is then mapped with the requested expansion.
        /// </summary>
        public List<IBooking> CreateBookings(List<IBooking> bookings, BookingExpandMode expandMode = BookingExpandMode.None)
        {
            if (bookings == null)
            {
                throw new ArgumentNullException(ed.azm(422312));
            }

            BookingList GetBook = null;

            if (bookings.Count <= 0)
            {
                return null;
            }

            BeginCreateBookings();

            foreach (var x in bookings)
            {
                AddBooking(x, false);
            }

            Booking_Factory.Save(newBookings, Connection);

            // Mapping has to happen before EndCreateBookings, which sets newBookings to null.
            GetBook = BookingMapper.BookingTableToBookingsList(newBookings, expandMode: expandMode);
            
            EndCreateBookings();

            if (GetBook == null)
            {
                return null;
            }
            return GetBook.ToList<IBooking>();
        }

        public int DeleteBookings(int[] booIds)
        {
            // The ids pass through a hash set, so duplicates collapse: {4, 4, 7} is sent as {4,
            // 7}. Returns the count the factory reports.
            return Booking_Factory.DeleteByIds(booIds.ToHashSet(), Connection);
        }

        /// <summary>
        /// A null list throws, and an empty list returns null without a query. All ids are loaded
        /// in one query, each incoming booking is mapped onto its stored row, and null is returned
        /// when nothing changed.
        /// </summary>
        public List<IBooking> UpdateBookings(List<IBooking> bookings)
        {
            if (bookings == null)
            {
                throw new ArgumentNullException(ed.azm(517072));
            }

            List<IBooking> bookingList = null;

            try
            {
                if(bookings.Count > 0)
                {
                    Booking_Table bookingFromDB = Booking_Factory.GetByIds(bookings.Select(book => book.Id).ToHashSet(), Connection);

                    // Throws when none of the ids exist; a partly found set is caught by the
                    // per-booking lookup below.
                    if (bookingFromDB == null || bookingFromDB.Count == 0)
                    {
                        throw new ArgumentNullException(ed.azm(517081));
                    }

                    //Mapping des données
                    foreach (var currentBooking in bookings)
                    {
                        Booking_Row bookingRow = bookingFromDB.FindPrimaryKey(currentBooking.Id);
                        if (bookingRow != null)
                            BookingMapper.BookingToBookingRow(currentBooking, bookingRow);
                        else
                            throw new ArgumentNullException(ed.azm(517034));
                    }

                    // Saves and maps only when the mapping changed a row; otherwise bookingList
                    // stays null.
                    if (bookingFromDB.PendingChanges)
                    {
                        Booking_Factory.Save(bookingFromDB, Connection);
                        bookingList = BookingMapper.BookingTableToBookingsList(bookingFromDB, expandMode: BookingExpandMode.None).ToList<IBooking>();
                    }
                }
            }
            catch (SP_SQLDatabaseException ex)
            {
                // Only a database exception wrapping a SqlException is inspected. The duplicate
                // case becomes ObjectAlreadyExists, keeping the message, the detail and the
                // SqlException as inner error; every other error propagates.
                if (ex.BaseException != null && ex.BaseException is SqlException)
                {
                    var sqlEx = (SqlException)ex.BaseException;
                    // Duplicate error number 2627
                    if (sqlEx.Number == 2627)
                    {
                        throw new Jalvavel.Logic.Objects.Exceptions.LogicException(ErrorCode.ObjectAlreadyExists, ex.Message, ex.MessageDetail, sqlEx);
                    }
                }
                
                throw ex;
            }
            catch
            {
                throw;
            }
            

            return bookingList;

        }

        public IBooking GetBooking(int bookingId, BookingExpandMode expandMode)
        {
            Booking_Table bookings = Booking_Factory.GetBooking(bookingId, expandMode, Connection);

            // Only the first row the query returns is mapped, with the requested expansion.
            return BookingMapper.BookingRowToBooking(bookings?.FirstOrDefault(), expandMode: expandMode);
        }

        public int GetBookedQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int nestingId, int storageId, int locationId, double length, double width, int contractId, int projectId, int plateOffcutId, int productId)
        {
            return Booking_Factory.GetBookedQuantity(dateTime, profileId, materialId, treatmentId, trackingId, nestingId, storageId, locationId, length, width, contractId, projectId, plateOffcutId, productId, Connection);
        }

        public BookingList GetStockArticleBookings(IStockMovement stockOutput, int contractId = -1,int projectId = -1, int nestingId = -1)
        {

            // Missing profile, material, treatment and product ids are sent as -1, and a missing
            // plate offcut as 0. TrackingId is read through Value, so a movement without a
            // tracking id throws InvalidOperationException here.
            Booking_Table mvts = Booking_Factory.GetStockArticleBookings(stockOutput.MvtDateTime, stockOutput.StockArticle.ProfileId ?? -1, stockOutput.StockArticle.MaterialId ?? -1, stockOutput.StockArticle.TreatmentId ?? -1, stockOutput.StockArticle.ProductId ?? -1, stockOutput.TrackingId.Value, -1, stockOutput.StorageId, stockOutput.LocationId, stockOutput.Length, stockOutput.Width, contractId, projectId, stockOutput.PlateOffcutId ?? 0, Connection);
            return BookingMapper.BookingTableToBookingsList(mvts, expandMode: BookingExpandMode.None);
        }

        public BookingList GetStockArticleOptions(IBookingSave booking)
        {

            // Missing contract, project, storage and location ids are sent as -1. The result is
            // mapped with location expansion, as in the two id-based readers below.
            Booking_Table mvts = Booking_Factory.GetStockArticleOptions(booking.BookingDateTime, booking.CompanyId, booking.StockArticleId, booking.Length, booking.Width, booking.ContractId ?? -1, booking.ProjectId ?? -1, booking.StorageId ?? -1,booking.LocationId ?? -1, Connection);

            return BookingMapper.BookingTableToBookingsList(mvts, expandMode: BookingExpandMode.Location);
        }

        public BookingList GetBookingList(int nestingId, HashSet<int> bookingIdList)
        {
            Booking_Table mvts = Booking_Factory.GetByNestingIdAndIds(nestingId,bookingIdList, Connection);

            return BookingMapper.BookingTableToBookingsList(mvts, expandMode: BookingExpandMode.Location);
        }

        public BookingList GetByIds(HashSet<int> bookingIdList)
        {
            Booking_Table mvts = Booking_Factory.GetByIds(bookingIdList, Connection);

            return BookingMapper.BookingTableToBookingsList(mvts, expandMode: BookingExpandMode.Location);
        }

        public List<IBooking> GetBookingsAndEquivalentsByNestingId(int nestingId, HashSet<int> bookingIdList)
        { 
            // Maps without expansion; a null mapped list returns null.
            Booking_Table mvts = Booking_Factory.GetBookingsAndEquivalentsByNestingId(nestingId, bookingIdList, Connection);
            BookingList res = BookingMapper.BookingTableToBookingsList(mvts, expandMode: BookingExpandMode.None);
            if (res == null)
            {
                return null;
            }
            return res.ToList<IBooking>();
        }

        
        public void ReleaseBookingByIds(HashSet<int> bookingIdList)
        {
            // Passes the ids straight to the factory; nothing is returned to the caller.
            Booking_Factory.ReleaseBookingByIds(bookingIdList,Connection);
        }


        public List<IBooking> GetBookingsByTrackingIds(HashSet<int> trkIds, BookingExpandMode expandMode = BookingExpandMode.None)
        {
            // Maps with the same expansion mode that was used for the query.
            return BookingMapper.BookingTableToBookingsList(Booking_Factory.GetByTrackingIds(trkIds, expandMode, Connection), expandMode: expandMode).ToList<IBooking>();
        }

        /// <summary>
        /// Reads the same column from the first two result rows, as ints with 0 as fallback. The
        /// first row gives OptionsCount and the second BookingsCount: rows holding 3 and 5 yield
        /// OptionsCount 3 and BookingsCount 5. A null result or fewer than two rows returns null.
        /// </summary>
        public IBookingStats GetBookingStats(int companyId)
        {
            DataRow secondStat;
            IBookingStats bookingStats = null;
            var res = Booking_Factory.GetBookingStats(companyId, Connection);
            if(res != null && res.Rows.Count > 0)
            {
                DataRow firstStat = res.Rows[0];

                if(res.Rows.Count > 1)
                {
                    bookingStats = new BookingStats { OptionsCount = firstStat[ed.azm(516346)].ToInt32(0) };
                    secondStat = res.Rows[1];
                    bookingStats.BookingsCount = secondStat[ed.azm(516346)].ToInt32(0);
                }
                
            }
            return bookingStats;
        }
    }
}
