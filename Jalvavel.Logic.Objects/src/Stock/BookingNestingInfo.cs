/*
 * Carries one booking request as three plain values, a booking id, an order detail project id and
 * a quantity to book, exposed through IBookingNestingInfo with no logic beyond storing what is
 * set.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public class BookingNestingInfo
        : IBookingNestingInfo
    {
        #region Properties

        int _bookingId;

        public int BookingId
        {
            get { return _bookingId; }
            set
            {
                _bookingId = value;
            }
        }

        int _orderDetailProjectId;

        public int OrderDetailProjectId
        {
            get { return _orderDetailProjectId; }
            set
            {
                _orderDetailProjectId = value;
            }
        }

        double _quantityToBook;

        /// <summary>
        /// A double, so fractional quantities fit; the setter keeps any value, including zero or a
        /// negative number, unchecked.
        /// </summary>
        public double QuantityToBook
        {
            get { return _quantityToBook; }
            set
            {
                _quantityToBook = value;
            }
        }
        #endregion
    }
}
