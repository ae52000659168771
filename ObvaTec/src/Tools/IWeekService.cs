using ObvaTec.Tools;

namespace ObvaTec.Tools;

/// <summary>
/// The result is returned as a task, so implementations may look the context up asynchronously.
/// </summary>
public interface IWeekService
{
    /// <summary>
    /// Calculates the week of the year and the year of the weekend based on the specified first day of the week.
    /// </summary>
    /// <param name="firstDayOfWeek">The day of the week considered as the first day.</param>
    /// <returns>
    /// A structure containing the calculated week number and the year in which the weekend falls.
    /// </returns>
    Task<WeekContext> GetContext(DayOfWeek firstDayOfWeek);
}
