/*
 * Exposes a plain List of Booking behind the IBookingList interface, adding no members.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
  /// <summary>
  /// BookingList interface.
  /// </summary>
  public interface IBookingList : IList<Booking>
  {
  }

  public class BookingList : List<Booking>, IBookingList
  {
  }
}
