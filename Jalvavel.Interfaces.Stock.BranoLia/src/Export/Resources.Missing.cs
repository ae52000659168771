namespace Jalvavel.Interfaces.Stock.BranoLia
{
    /// <summary>
    /// The stock export's texts (Export.cs reads them as Resources.*, the name its own resource table's designer gives). Their
    /// entries did not come with the commit: the texts each their own name in words (chosen); the scrap code and the
    /// parameter's name are read by their names from the part's resource table (Properties.Resources), as the generated
    /// members are; no table is embedded, so those reads fail with MissingManifestResourceException until they come.
    /// </summary>
    internal static class Resources
    {
        /// <summary>The export's name (the link's Name).</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_export => "Stock export";

        /// <summary>The PLM parameter read as a switch (1: offcuts are exported with their product key).</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_param_export_cle_produit_chute => Properties.Resources.ResourceManager.GetString(nameof(Sp_Interfaces_Stock_BranoLia_Export_Export_param_export_cle_produit_chute), Properties.Resources.Culture);

        /// <summary>The marker looked for in a feedback row's other-information column (Fbk_Csl_.Oth_).</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_RPA => Properties.Resources.ResourceManager.GetString(nameof(Sp_Interfaces_Stock_BranoLia_Export_Export_RPA), Properties.Resources.Culture);

        /// <summary>The error text of a feedback row without a project code (the row id follows).</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_no_ECA_number_in_fbkcsl => "No project code (ECA) in the feedback row ";

        /// <summary>The log text after the bar records are written.</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_new_records_written => "New records written";

        /// <summary>The log text after the export is accepted.</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_records_accepted => "Records accepted";

        /// <summary>The log text of an export that failed.</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_Run_Export => "The export failed";

        /// <summary>The separator put between the parts of a correspondence key.</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_space => " ";

        /// <summary>The text of a part without a project (nothing exported).</summary>
        internal static string Sp_Interfaces_Stock_BranoLia_Export_Export_no_affaire_no_data_export => "No project: no data exported for ";
    }
}
