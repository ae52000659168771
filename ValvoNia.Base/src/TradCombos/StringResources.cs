namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// The key words of the package status list (PackageStatusCollection); TradComboListItem.DoTrad
    /// looks each up in the dictionary, and a key word missing there is shown as is.
    /// </summary>
    internal static class StringResources
    {
        internal const string Annule = "Annule";
        internal const string CheminOptimise = "CheminOptimise";
        internal const string EnvoyeAuCentre = "EnvoyeAuCentre";
        internal const string Localise = "Localise";
        internal const string NonMefGenere = "NonMefGenere";
        internal const string Normal = "Normal";
        internal const string Prepare = "Prepare";
        internal const string RecuParLeCentre = "RecuParLeCentre";
        internal const string ReferencesSupprimees = "ReferencesSupprimees";
        internal const string ThrJournalModifies = "ThrJournalModifies";
        internal const string VerifieOk = "VerifieOk";
        internal const string VerrouilleManuel = "VerrouilleManuel";
    }
}
