namespace ElnoRa.Data.Alridex.Plan
{
    /// <summary>
    /// The schedule rows' column names of another version that ResourceNode shows its resource's calendars by (in no part).
    /// </summary>
    internal static class Scd
    {
        internal static class ScdRow
        {
            // The calendar's name column (SCD_NAM, as 030's schedule queries read it); this version's rows carry no separate short name.
            internal const string ScdshortName_Field = "SCD_NAM";
        }
    }
}
