/*
 * Declares the tracking auto-number patterns, numbered 1 to 6, so 0 matches no pattern.
 */
namespace ZalneBex.Enums.Stock
{
    public enum TrackingAutoNumberPattern
    {
        Increment = 1,

        YearIncrement = 2,

        YearMonthIncrement = 3,

        PrefixIncrement = 4,

        PrefixYearIncrement = 5,

        PrefixYearMonthIncrement = 6
    }
}
