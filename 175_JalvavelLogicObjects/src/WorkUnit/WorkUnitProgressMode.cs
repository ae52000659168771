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
        Percent = 1
    }
}
