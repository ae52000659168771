using System;
using System.Threading.Tasks;

namespace ObvaTec.Tools;

/// <summary>
/// Written for the build: the context lookup that IWeekService names and the creation that loadWeekCache calls,
/// which no piece holds. One context is built per first day of the week and kept in the cache.
/// </summary>
public partial class WeekService
{
    public Task<WeekContext> GetContext(DayOfWeek firstDayOfWeek)
    {
        return _cache.GetOrAdd(firstDayOfWeek, loadWeekCache);
    }

    private Task<WeekContext> createWeekContext(DayOfWeek firstDayOfWeek)
    {
        return Task.Run(() => new WeekContext(firstDayOfWeek));
    }
}
