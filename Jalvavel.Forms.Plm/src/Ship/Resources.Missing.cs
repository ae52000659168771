namespace Jalvavel.Forms.Plm {

    /// <summary>
    /// The texts of the part's resource table that the MEF association loader reads (MefAssociationDataLoader). Their
    /// entries did not come with the commit: the texts each their own name in words (chosen); the icons are read by their
    /// names from the table, as the generated members are.
    /// </summary>
    internal partial class Resources {

        /// <summary>The progress text shown while the carriage parts for MEF association load.</summary>
        internal static string CarriagePartsForMefAssociationLoading {
            get {
                return "Loading the carriage parts for MEF association";
            }
        }

        /// <summary>The title of the message shown when the load fails.</summary>
        internal static string MessageBoxSystemError {
            get {
                return "System error";
            }
        }

        /// <summary>The calendar icons of the shipping-planning manager (FormShpPlanningManager): outgoing and incoming carriage, package, shipment.</summary>
        internal static System.Drawing.Icon Carriage_Outgoing {
            get {
                return (System.Drawing.Icon)ResourceManager.GetObject("Carriage_Outgoing", resourceCulture);
            }
        }

        internal static System.Drawing.Icon Carriage_Incoming {
            get {
                return (System.Drawing.Icon)ResourceManager.GetObject("Carriage_Incoming", resourceCulture);
            }
        }

        internal static System.Drawing.Icon Package_opened {
            get {
                return (System.Drawing.Icon)ResourceManager.GetObject("Package_opened", resourceCulture);
            }
        }

        internal static System.Drawing.Icon SHIPPING_Package {
            get {
                return (System.Drawing.Icon)ResourceManager.GetObject("SHIPPING_Package", resourceCulture);
            }
        }

        /// <summary>The explorer node names the main packaging manager (FormMainPackagingManager) compares a filter node's name with (their entries did not come: their names in words, chosen).</summary>
        internal static class Language {
            internal static string ALL_PROJECTS => "All projects";
            internal static string ALL_PREPARATION_DRAWINGS => "All preparation drawings";
        }

        /// <summary>The title-extension format the main packaging manager gives the package editor (its entry did not come: in words, chosen; {0} the package id).</summary>
        internal static class AppPlm {
            internal static string FormPackaging_TitreExtensionTech => "Package {0}";
        }
    }
}
