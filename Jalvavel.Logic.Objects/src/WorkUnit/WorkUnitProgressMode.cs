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
        Manual = 3,
        // The mode GarteVia.API's WorkUnitRunner polls the unit's reported percentage for; no part gives its value.
        ProgressReport = 4, // chosen
        // The mode GarteVia.Cn.API's WorkUnitRunner (105, another version of 177's) polls the percentage for; no part gives its value.
        ProgressBar = 5 // chosen
    }
}
