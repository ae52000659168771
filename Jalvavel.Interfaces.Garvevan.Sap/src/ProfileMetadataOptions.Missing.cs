namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Options of another version's profile metadata (in no part; written from the OdP mapper's MSPS and MSRO
    /// filters, its only caller).
    /// </summary>
    internal static class ProfileMetadataOptions
    {
        /// <summary>The parameter id of profile metadata rows.</summary>
        internal const string ProfileMetaDataId = "ProfileMetaData"; // chosen (no part gives the value)
    }
}
