namespace Jalvavel.Forms.Plm {

    /// <summary>
    /// The texts of the part's resource table that the MEF association loader reads (MefAssociationDataLoader). Their
    /// entries did not come with the commit: each is read by its name from the table, as the generated members are.
    /// </summary>
    internal partial class Resources {

        /// <summary>The progress text shown while the carriage parts for MEF association load.</summary>
        internal static string CarriagePartsForMefAssociationLoading {
            get {
                return ResourceManager.GetString("CarriagePartsForMefAssociationLoading", resourceCulture);
            }
        }

        /// <summary>The title of the message shown when the load fails.</summary>
        internal static string MessageBoxSystemError {
            get {
                return ResourceManager.GetString("MessageBoxSystemError", resourceCulture);
            }
        }
    }
}
