namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
    // The column names by which XlsPartTimeCalc (another version) reads the assembly row and the assembly's part rows;
    // its data layer's classes did not come with the commit: each constant is the column name it is called by.

    internal static class Assbly_Base
    {
        internal const string PRF_ID = "PRF_ID";
        internal const string ASS_NAM = "ASS_NAM";
        internal const string PCE_NAM = "PCE_NAM";
        internal const string ASS_QTN = "ASS_QTN";
        internal const string ASS_SUR = "ASS_SUR";
        internal const string ASS_PDS = "ASS_PDS";
        internal const string ASS_PCE_QTR = "ASS_PCE_QTR";
        internal const string ASS_PDS_TTL = "ASS_PDS_TTL";
    }

    internal static class Basemnt
    {
        internal const string ASS_ID = "ASS_ID";
    }

    internal static class AssPce
    {
        internal const string PCE_PDS = "PCE_PDS";
    }

    internal static class AssPceIfo
    {
        internal const string PCE_QTY = "PCE_QTY";
        internal const string PCE_NAM = "PCE_NAM";
    }
}
