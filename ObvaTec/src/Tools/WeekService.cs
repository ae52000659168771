/*
 * Keeps a thread-safe cache of WeekContext build tasks keyed by the first day of the week.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace ObvaTec.Tools;

public partial class WeekService : IWeekService
{
    private readonly ConcurrentDictionary<DayOfWeek, Task<WeekContext>> _cache = new();

    public WeekService()
    {
    }
    private Task<WeekContext> loadWeekCache(DayOfWeek key)
    {
        return createWeekContext(key);
    }
}
