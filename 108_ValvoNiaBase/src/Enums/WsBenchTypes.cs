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
        Area = 3
    }
}
