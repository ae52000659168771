namespace NormeLin.Plm.Fabdet
{
    /// <summary>
    /// Manufacturing process written into the Fabdet queries as its name; the later sub-queries hard-code 'TEKLA_EE'.
    /// </summary>
    public enum ManufacturingProcess
    {
        TEKLA_EE
    }

    /// <summary>
    /// Types of the MEF detail rows (PLM_FABDET_PCE) the Fabdet updates keep to; their values are chosen.
    /// </summary>
    public enum MefTypes
    {
        Pce = 0,
        DetailedLayout = 1
    }

    internal static class MefTypesExtensions
    {
        // The enum's number, as the queries write it into their IN ( ) lists.
        public static int E2I(this MefTypes type) => (int)type;
    }

    /// <summary>
    /// Columns of the MEF detail table the Fabdet updates filter on; named after themselves (chosen).
    /// </summary>
    internal static class PlmFabdetMefTable
    {
        internal static class col
        {
            public const string TYPE = "TYPE";
        }
    }
}

namespace NormeLin.Plm.Fabdet
{
    /// <summary>
    /// Table and column names the Fabdet_Factory.GetFabDetInfoForDalsanixMefExport queries (another version) read the detail table by: the table is the one
    /// Fabdet_Table names (its hidden name), and the MEF link column is fabsok_fabmef (the join in the same queries).
    /// </summary>
    internal static class Fabdet
    {
        public static string TABLE_NAME => global::lm.iwe(319171);

        internal static class Cols
        {
            public const string FABSOK_FABMEF = "FABSOK_FABMEF";
        }
    }
}

namespace NormeLin.Plm.StePlan
{
    // The MEF table the Fabdet queries join as lmfmef ("stsftype as lmfmef" in the same queries).
    internal static class StsfType
    {
        internal static class Cols
        {
            public const string TABLE_NAME = "stsftype";
        }
    }
}

namespace NormeLin.Plm.Enums
{
    // Document types the Fabdet quantity query filters Pdocument on; the query writes the member's name (d.Type='Part').
    public enum PlmDocumentSubTypes
    {
        Part
    }
}
