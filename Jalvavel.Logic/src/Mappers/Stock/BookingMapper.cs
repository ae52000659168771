/*
 * Converts stock bookings between three shapes, in both directions, as extension methods: the
 * transfer DTO, the domain POCO, and the flat save objects that hold only ids. Each single-item
 * converter returns null for null input, and each list or dictionary converter returns null for
 * null or empty input and sends every item through the single-item converter. Nested project,
 * contract, plate offcut, stock article, tracking and location objects go through their own
 * mappers, while the save shapes reduce them to ids, sometimes falling back from a missing scalar
 * id to the nested object's id. Stock movements and incoming booking info are also turned into a
 * booking save DTO and an incoming info DTO.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Tools;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
    internal static partial class BookingMapper
    {
        /// <summary>
        /// Returns null rather than an empty list when the input is null or has no items, so
        /// callers must check for null. The sequence is enumerated twice, first by Any and then by
        /// the loop, and each element goes through ToPoco, so a null element becomes a null entry
        /// in the result.
        /// </summary>
        internal static List<IBooking> ToPocoList(this IEnumerable<IBookingDto> bookingDtos)
        {
            List<IBooking> bookings = null;

            if (bookingDtos != null && bookingDtos.Any())
            {
                bookings = new List<IBooking>();

                foreach (IBookingDto bookingDto in bookingDtos)
                {
                    bookings.Add(bookingDto.ToPoco());
                }
            }
            return bookings;
        }

        /// <summary>
        /// Builds a Booking from the DTO, returning null for a null DTO; nested objects are handed
        /// to their own mappers, while NestingNumber, FabJobName and FabJobStatus are copied as
        /// plain values.
        /// </summary>
        internal static IBooking ToPoco(this IBookingDto bookingDto)
        {
            IBooking booking = null;

            if (bookingDto != null)
            {
                // ProjectId and ContractId prefer the DTO's own id and fall back to the nested
                // object's id, so ProjectId null with Project.Id 5 yields 5. StockArticle is
                // mapped from the nested DTO when present; otherwise a StockArticleId of 42 yields
                // a stub article holding only Id 42, and an id of 0 or less yields null.
                // PlateOffcutId is taken only from the nested offcut, so it is null when that
                // object is absent.
                booking = new Booking
                              {
                                  Id = bookingDto.Id,
                                  CompanyId = bookingDto.CompanyId,
                                  ProjectId = bookingDto.ProjectId ?? bookingDto.Project?.Id,
                                  Project = ProjectManager.ProjectMapper.ToPoco(bookingDto.Project),
                                  ContractId = bookingDto.ContractId ?? bookingDto.Contract?.Id,
                                  Contract = ProjectManager.ContractMapper.ToPoco(bookingDto.Contract),
                                  Quantity = bookingDto.Quantity,
                                  NestingNumber = bookingDto.NestingNumber,
                                  FabJobName = bookingDto.FabJobName,
                                  NestingId = bookingDto.NestingId,
                                  Length = bookingDto.Length,
                                  PlateOffcut =
                                      Nesting.PlateOffcutMapper.ToPoco.PlateOffcutDto(bookingDto.PlateOffcut),
                                  Width = bookingDto.Width,
                                  PlateOffcutId = bookingDto.PlateOffcut?.Id,
                                  StockArticleId = bookingDto.StockArticleId,
                                  StockArticle = bookingDto.StockArticle != null
                                                     ? StockArticleMapper.ToPoco.StockArticleDto(
                                                           bookingDto.StockArticle)
                                                     : (bookingDto.StockArticleId > 0
                                                            ? new Objects.Stock.StockArticle
                                                                  {Id = bookingDto.StockArticleId}
                                                            : null),
                                  Status = bookingDto.Status,
                                  BookingDateTime = bookingDto.BookingDateTime,
                                  FabJobStatus = bookingDto.FabJobStatus,
                                  Tracking = TrackingMapper.ToPoco.TrackingDto(bookingDto.Tracking),
                                  Origin = bookingDto.Origin,
                                  Comment1 = bookingDto.Comment1,
                                  Comment2 = bookingDto.Comment2,
                                  Comment3 = bookingDto.Comment3,
                                  OptionOriginalQuantity = bookingDto.OptionOriginalQuantity,
                                  Location = Base.LocationMapper.ToPoco.LocationDto(bookingDto.Location)
                              };
            }

            return booking;
        }

        /// <summary>
        /// Flattens the DTO into a BookingSave that holds ids instead of nested objects, returning
        /// null for a null DTO.
        /// </summary>
        internal static IBookingSave ToSavePoco(this IBookingDto bookingDto)
        {
            IBookingSave bookingSave = null;

            if (bookingDto != null)
            {
                // StorageId and LocationId both come from the nested location, and TrackingId and
                // PlateOffcutId from their nested objects, so each is null when its object is
                // absent. Unlike ToPoco, ProjectId and ContractId are copied as they stand, with
                // no fallback to the nested project or contract.
                bookingSave = new BookingSave
                                  {
                                      Id = bookingDto.Id,
                                      CompanyId = bookingDto.CompanyId,
                                      ProjectId = bookingDto.ProjectId,
                                      ContractId = bookingDto.ContractId,
                                      StorageId = bookingDto.Location?.StorageId,
                                      LocationId = bookingDto.Location?.Id,
                                      TrackingId = bookingDto.Tracking?.Id,
                                      NestingId = bookingDto.NestingId,
                                      PlateOffcutId = bookingDto.PlateOffcut?.Id,
                                      StockArticleId = bookingDto.StockArticleId,
                                      Length = bookingDto.Length,
                                      Width = bookingDto.Width,
                                      Quantity = bookingDto.Quantity,
                                      Status = bookingDto.Status,
                                      BookingDateTime = bookingDto.BookingDateTime,
                                      Origin = bookingDto.Origin,
                                      OptionOriginalQuantity = bookingDto.OptionOriginalQuantity,
                                      Comment1 = bookingDto.Comment1,
                                      Comment2 = bookingDto.Comment2,
                                      Comment3 = bookingDto.Comment3
                                  };
            }

            return bookingSave;
        }

        /// <summary>
        /// The source already holds flat ids, so they are copied field by field and no nested
        /// object is read; only the LocationId the save DTO carries is used, and no StorageId is
        /// derived here.
        /// </summary>
        internal static IBookingSave ToSavePoco(this IBookingSaveDto bookingDto)
        {
            IBookingSave bookingSave = null;

            if (bookingDto != null)
            {
                bookingSave = new BookingSave
                                  {
                                      Id = bookingDto.Id,
                                      CompanyId = bookingDto.CompanyId,
                                      ProjectId = bookingDto.ProjectId,
                                      ContractId = bookingDto.ContractId,
                                      LocationId = bookingDto.LocationId,
                                      TrackingId = bookingDto.TrackingId,
                                      NestingId = bookingDto.NestingId,
                                      PlateOffcutId = bookingDto.PlateOffcutId,
                                      StockArticleId = bookingDto.StockArticleId,
                                      Length = bookingDto.Length,
                                      Width = bookingDto.Width,
                                      Quantity = bookingDto.Quantity,
                                      Status = bookingDto.Status,
                                      BookingDateTime = bookingDto.BookingDateTime,
                                      Origin = bookingDto.Origin,
                                      OptionOriginalQuantity = bookingDto.OptionOriginalQuantity,
                                      Comment1 = bookingDto.Comment1,
                                      Comment2 = bookingDto.Comment2,
                                      Comment3 = bookingDto.Comment3
                                  };
            }

            return bookingSave;
        }

        /// <summary>
        /// Builds the save shape from a domain booking: TrackingId and PlateOffcutId come from the
        /// booking's scalar ids, while StorageId and LocationId are read through its Location and
        /// are null when Location is null.
        /// </summary>
        internal static IBookingSave ToSavePoco(this IBooking booking)
        {
            IBookingSave bookingSave = null;

            if (booking != null)
            {
                bookingSave = new BookingSave
                                  {
                                      Id = booking.Id,
                                      CompanyId = booking.CompanyId,
                                      ProjectId = booking.ProjectId,
                                      ContractId = booking.ContractId,
                                      StorageId = booking.Location?.StorageId,
                                      LocationId = booking.Location?.Id,
                                      TrackingId = booking.TrackingId,
                                      NestingId = booking.NestingId,
                                      PlateOffcutId = booking.PlateOffcutId,
                                      StockArticleId = booking.StockArticleId, 
                                      Length = booking.Length,
                                      Width = booking.Width,
                                      Quantity = booking.Quantity,
                                      Status = booking.Status,
                                      BookingDateTime = booking.BookingDateTime,
                                      Origin = booking.Origin,
                                      OptionOriginalQuantity = booking.OptionOriginalQuantity,
                                      Comment1 = booking.Comment1,
                                      Comment2 = booking.Comment2,
                                      Comment3 = booking.Comment3
                                  };
            }

            return bookingSave;
        }

        /// <summary>
        /// Same null-for-null-or-empty rule as ToPocoList; each booking goes through ToDto, and a
        /// null booking becomes a null entry.
        /// </summary>
        internal static List<IBookingDto> ToDtoList(this List<IBooking> bookingList)
        {
            List<IBookingDto> bookingDtos = null;

            if (bookingList != null && bookingList.Count > 0)
            {
                bookingDtos = new List<IBookingDto>();

                foreach (IBooking booking in bookingList)
                {
                    bookingDtos.Add(booking.ToDto());
                }
            }
            return bookingDtos;
        }

        /// <summary>
        /// Keys each converted DTO by the booking's Id and returns null for a null or empty list.
        /// Dictionary.Add throws an ArgumentException when two bookings share an Id, and a null
        /// element throws when its Id is read.
        /// </summary>
        internal static Dictionary<int, IBookingDto> ToDtoDictionary(this List<IBooking> bookingList)
        {
            Dictionary<int, IBookingDto> dictionary = null;

            if (bookingList != null && bookingList.Count > 0)
            {
                dictionary = new Dictionary<int, IBookingDto>();

                foreach (IBooking booking in bookingList)
                {
                    dictionary.Add(booking.Id, booking.ToDto());
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Builds a BookingDto from the domain booking, or returns null for null. The project and
        /// contract mapper results are cast with as, so a result that is not a ProjectDto or
        /// ContractDto becomes null instead of throwing.
        /// </summary>
        internal static IBookingDto ToDto(this IBooking booking)
        {
            IBookingDto dto = null;
            if (booking != null)
            {
                // PlateOffcut is mapped from the nested offcut when present; otherwise a
                // PlateOffcutId of 7 yields a stub PlateOffcutDto holding only Id 7, and no id
                // yields null. Description is carried into the DTO here as well.
                dto = new BookingDto
                          {
                              Id = booking.Id, 
                              CompanyId = booking.CompanyId,
                              ProjectId = booking.ProjectId,
                              Project = ProjectManager.ProjectMapper.ToDto(booking.Project) as ProjectDto,
                              ContractId = booking.ContractId,
                              Contract = ProjectManager.ContractMapper.ToDto(booking.Contract) as ContractDto,
                              Quantity = booking.Quantity,
                              NestingId = booking.NestingId,
                              NestingNumber = booking.NestingNumber,
                              FabJobName = booking.FabJobName,
                              Length = booking.Length,
                              Width = booking.Width,
                              PlateOffcut = booking.PlateOffcut != null ? Nesting.PlateOffcutMapper.ToDto.PlateOffcut(booking.PlateOffcut) :
                                  (booking.PlateOffcutId.HasValue ? new PlateOffcutDto{Id = booking.PlateOffcutId.Value} : null),
                              StockArticleId = booking.StockArticleId,
                              StockArticle = StockArticleMapper.ToDto.StockArticle(booking.StockArticle),
                              Status = booking.Status,
                              BookingDateTime = booking.BookingDateTime,
                              FabJobStatus = booking.FabJobStatus,
                              OptionOriginalQuantity = booking.OptionOriginalQuantity,
                              Description = booking.Description,
                              Location = Base.LocationMapper.ToDto.Location(booking.Location)
                          };

                // Storage is set only when both the location and its storage exist; otherwise
                // dto.Storage keeps the value the new BookingDto starts with.
                if (booking.Location != null && booking.Location.Storage != null)
                {
                    dto.Storage = Base.StorageMapper.ToDto(booking.Location.Storage);
                }

                // These members are assigned through the IBookingDto variable after the object
                // exists, so they rely on the interface exposing setters for Tracking, Origin and
                // the three comments.
                dto.Tracking = TrackingMapper.ToDto.Tracking(booking.Tracking);
                dto.Origin = booking.Origin;
                dto.Comment1 = booking.Comment1;
                dto.Comment2 = booking.Comment2;
                dto.Comment3 = booking.Comment3;
            }

            return dto;
        }

        /// <summary>
        /// Flattens a booking DTO into the save DTO, returning null for null; ProjectId and
        /// ContractId fall back to the nested objects' ids, and PlateOffcutId comes only from the
        /// nested offcut.
        /// </summary>
        internal static IBookingSaveDto ToSaveDto(this IBookingDto booking)
        {
            IBookingSaveDto bookingSaveDto = null;

            if (booking != null)
            {
                // LocationId and TrackingId become 0 when the nested location or tracking is
                // missing, instead of null as in the save POCOs; a location with Id 12 gives 12.
                bookingSaveDto = new BookingSaveDto
                                     {
                                         Id = booking.Id,
                                         CompanyId = booking.CompanyId,
                                         ProjectId = booking.ProjectId ?? booking.Project?.Id,
                                         ContractId = booking.ContractId ?? booking.Contract?.Id,
                                         Length = booking.Length,
                                         Width = booking.Width,
                                         Quantity = booking.Quantity,
                                         BookingDateTime = booking.BookingDateTime,
                                         NestingId = booking.NestingId,
                                         PlateOffcutId = booking.PlateOffcut?.Id,
                                         StockArticleId = booking.StockArticleId,
                                         Status = booking.Status,
                                         LocationId = booking.Location?.Id ?? 0,
                                         TrackingId = booking.Tracking?.Id ?? 0,
                                         Origin = booking.Origin,
                                         OptionOriginalQuantity = booking.OptionOriginalQuantity,
                                         Comment1 = booking.Comment1,
                                         Comment2 = booking.Comment2,
                                         Comment3 = booking.Comment3
                                     };

                // When the booking has no positive article id but carries an article object, that
                // object is passed with the save DTO to SetStockArticleToCreate; with a positive
                // id such as 42, only the id is sent. The check reads the id already copied into
                // the save DTO.
                if (bookingSaveDto.StockArticleId <= 0 && booking.StockArticle != null)
                {
                    StockArticleMapper.SetStockArticleToCreate(bookingSaveDto, booking.StockArticle);
                }
            }

            return bookingSaveDto;
        }

        /// <summary>
        /// Same mapping as the DTO overload, except that PlateOffcutId prefers the nested offcut's
        /// id and falls back to the booking's own PlateOffcutId, so a booking with no offcut object
        /// but PlateOffcutId 7 saves 7.
        /// </summary>
        internal static IBookingSaveDto ToSaveDto(this IBooking booking)
        {
            IBookingSaveDto bookingSaveDto = null;

            if (booking != null)
            {
                bookingSaveDto = new BookingSaveDto
                                     {
                                         Id = booking.Id,
                                         CompanyId = booking.CompanyId,
                                         ProjectId = booking.ProjectId ?? booking.Project?.Id,
                                         ContractId = booking.ContractId ?? booking.Contract?.Id,
                                         Length = booking.Length,
                                         Width = booking.Width,
                                         Quantity = booking.Quantity,
                                         BookingDateTime = booking.BookingDateTime,
                                         NestingId = booking.NestingId,
                                         PlateOffcutId = booking.PlateOffcut?.Id ?? booking.PlateOffcutId,
                                         StockArticleId = booking.StockArticleId,
                                         Status = booking.Status,
                                         LocationId = booking.Location?.Id ?? 0,
                                         TrackingId = booking.Tracking?.Id ?? 0,
                                         Origin = booking.Origin,
                                         OptionOriginalQuantity = booking.OptionOriginalQuantity,
                                         Comment1 = booking.Comment1,
                                         Comment2 = booking.Comment2,
                                         Comment3 = booking.Comment3
                                     };

                // Same article rule as the DTO overload: a booking with StockArticleId 0 and an
                // article object passes that object to SetStockArticleToCreate.
                if (bookingSaveDto.StockArticleId <= 0 && booking.StockArticle != null)
                {
                    StockArticleMapper.SetStockArticleToCreate(bookingSaveDto, booking.StockArticle);
                }
            }

            return bookingSaveDto;
        }


        /// <summary>
        /// Turns a stock movement into a booking save DTO, returning null for null; the movement's
        /// Id is reused as the booking Id and MvtDateTime becomes BookingDateTime.
        /// </summary>
        internal static IBookingSaveDto ToBookingSaveDto(this IStockMovementDto stockMovementDto)
        {
            IBookingSaveDto bookingSaveDto = null;

            if (stockMovementDto != null)
            {
                // NestingId is always null, Status is always ToCheck and Origin is always
                // StockMovement, whatever the movement holds; OptionOriginalQuantity and the
                // comments are not assigned, and LocationId and TrackingId fall back to 0 as in
                // ToSaveDto.
                bookingSaveDto = new BookingSaveDto
                                     {
                                         Id = stockMovementDto.Id,
                                         CompanyId = stockMovementDto.CompanyId,
                                         ProjectId = stockMovementDto.ProjectId ?? stockMovementDto.Project?.Id,
                                         ContractId = stockMovementDto.ContractId ?? stockMovementDto.Contract?.Id,
                                         Length = stockMovementDto.Length,
                                         Width = stockMovementDto.Width,
                                         Quantity = stockMovementDto.Quantity,
                                         BookingDateTime = stockMovementDto.MvtDateTime,
                                         NestingId = null,
                                         PlateOffcutId = stockMovementDto.PlateOffcut?.Id,
                                         StockArticleId = stockMovementDto.StockArticleId,
                                         Status = BookingStatus.ToCheck,
                                         LocationId = stockMovementDto.Location?.Id ?? 0,
                                         TrackingId = stockMovementDto.Tracking?.Id ?? 0,
                                         Origin = BookingOrigins.StockMovement                                         
                                     };
            }

            return bookingSaveDto;
        }

        /// <summary>
        /// Copies the incoming booking info fields into a new DTO and derives its week number from
        /// BookingDateTime, returning null for null info.
        /// </summary>
        internal static IncomingBookingInfoDto ToIncomingBookingInfoDto(this IIncomingBookingInfo info)
        {
            IncomingBookingInfoDto incomingInfo = null;

            if (info != null)
            {
                incomingInfo = new IncomingBookingInfoDto();

                incomingInfo.NestingNumber = info.NestingNumber;
                incomingInfo.Quantity = info.Quantity;
                incomingInfo.ProjectName = info.ProjectName;
                incomingInfo.Weight = info.Weight;
                incomingInfo.ContractName = info.ContractName;
                incomingInfo.StockArticleNumber = info.StockArticleNumber;
                incomingInfo.BookingDateTime = info.BookingDateTime;

                // WeekNumber is computed only when a booking date exists; without one it keeps the
                // DTO's initial value, and if GetWeekNumber returns null for a date, 0 is stored
                // instead.
                if (incomingInfo.BookingDateTime.HasValue)
                {
                    WeekNumber weekNumber = WeekNumber.GetWeekNumber(incomingInfo.BookingDateTime.Value);

                    incomingInfo.WeekNumber = weekNumber != null ? weekNumber.Number : 0;
                }

            }

            return incomingInfo;
        }

        /// <summary>
        /// Maps each info through ToIncomingBookingInfoDto into a list returned as IEnumerable;
        /// null or empty input returns null, and the input is enumerated twice, once by Any and
        /// once by the loop.
        /// </summary>
        internal static IEnumerable<IncomingBookingInfoDto> ToIncomingBookingInfoDtos(
            this IEnumerable<IIncomingBookingInfo> infos)
        {
            List<IncomingBookingInfoDto> dtos = null;

            if (infos != null && infos.Any())
            {
                dtos = new List<IncomingBookingInfoDto>();
                foreach (IIncomingBookingInfo info in infos)
                {
                    dtos.Add(info.ToIncomingBookingInfoDto());
                }
            }
            return dtos;
        }

    }
}
