namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Texts of another version (in no part; written from the OdP mapper's profile filters, its only caller).
    /// </summary>
    internal static class Externals
    {
        internal static class Sap
        {
            /// <summary>Separator between a filter's code and value.</summary>
            internal const string E_ProfilAssFilterSepatartorL = "="; // chosen (the separator Filters4MSTRProfile writes)
        }
    }
}
