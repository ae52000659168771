/*
 * Bank holiday kinds: recurring by calendar date, recurring relative to Easter, or occurring once.
 */
namespace ValvoNia.Base.Enums
{
    public enum BankHolidayType 
    {
        CalendarRecurring = 0,
        EasterRelativeRecurring = 1,
        CalendarUnique = 2,
    }
}
