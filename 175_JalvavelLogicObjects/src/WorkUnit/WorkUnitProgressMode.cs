namespace Jalvavel.Logic.Objects.WorkUnit
{
    /// <summary>
    /// How progress on a work unit is reported.
    /// </summary>
    public enum WorkUnitProgressMode
    {
        /// <summary>
        /// Progress is not tracked.
        /// </summary>
        NoProgression =0,
        /// <summary>
        /// Progress is given as a percentage.
        /// </summary>
        Percent = 1,
        /// <summary>
        /// Another version's names: no progress (InlineWorkUnit) and a finite, counted progress
        /// (BenchDataWorkUnit).
        /// </summary>
        Disabled = NoProgression,
        FINITE = Percent,
        // Other-version modes (Jalvavel.Logic's BenchDataService, WorkUnitRunningContext): a progress with no end, a progress the unit reports itself; own values (chosen).
        INFINITE = 2,
        Manual = 3
    }
}
