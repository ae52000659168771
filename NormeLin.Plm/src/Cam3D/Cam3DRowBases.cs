namespace NormeLin.Plm.Cam3D
{
    // Column names of the part-content tables that Cam3DPartRowManager selects its rows from (another version's row-base classes).
    // COL_PCE_ID is the PCE_ID column of each table; the folding parameters' company column is named after itself (chosen).
    internal static class PARTGRAPHICS_Row_Base { public const string COL_PCE_ID = "PCE_ID"; }
    internal static class PARTPBGEOMETRY_Row_Base { public const string COL_PCE_ID = "PCE_ID"; }
    internal static class PARTDEFORMATION_Row_Base { public const string COL_PCE_ID = "PCE_ID"; }
    internal static class PARTDEFORMATIONITEM_Row_Base { public const string COL_PCE_ID = "PCE_ID"; }
    internal static class FOLDINGPARAMETERS_Row_Base { public const string COL_COM_ID = "COM_ID"; } // chosen
}
