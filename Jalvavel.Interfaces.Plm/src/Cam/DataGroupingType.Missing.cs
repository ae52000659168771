namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// Another version's names for the 3DCUT export's grouping (ExportOptions.DataGrouping, an int over GroupType), as the plate
    /// section nesting export sets it; no part gives their values.
    /// </summary>
    internal static class DataGroupingType
    {
        public const int H2T1 = 6; // chosen (past GroupType.Part)
    }
}
