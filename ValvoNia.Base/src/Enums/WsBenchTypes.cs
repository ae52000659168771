namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The kinds of workstation benches (WsBenchTypeCollection).
    /// </summary>
    public enum WorkstationBenchType
    {
        SortingBench = 0,
        Bench = 1,
        NonBench = 2,
        Area = 3,
        /// <summary>The laser cutting bench that the workstation screen's laser power import (another version) creates; no part gives its value (chosen).</summary>
        LaserCutting = 4
    }
}
