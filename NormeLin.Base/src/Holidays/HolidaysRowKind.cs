/*
 * Classifies holiday rows: All is 0, bank holiday is 1 and vacation is 2.
 */
namespace NormeLin.Base.Holidays
{
    public enum HolidaysRowKind
    {
        All = 0,
        BankHoliday = 1,
        Vacation = 2,
    }
}
