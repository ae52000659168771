namespace Jalvavel.Forms.Plm.Properties {

    /// <summary>
    /// The column names of the manual MEF check tree (FormMefManualCheckingManager). Their entries did not come
    /// with the commit: each is read by its name from the table, as the generated members are.
    /// </summary>
    internal partial class Resources {

        /// <summary>The name of the method column.</summary>
        internal static string METHOD_COL1 {
            get {
                return ResourceManager.GetString("METHOD_COL1", trf);
            }
        }

        /// <summary>The name of the mark column.</summary>
        internal static string MARK_COL2 {
            get {
                return ResourceManager.GetString("MARK_COL2", trf);
            }
        }

        /// <summary>The name of the quantity column.</summary>
        internal static string QUANTITY_COL3 {
            get {
                return ResourceManager.GetString("QUANTITY_COL3", trf);
            }
        }

        /// <summary>The name of the profile column.</summary>
        internal static string PROFILE_COL4 {
            get {
                return ResourceManager.GetString("PROFILE_COL4", trf);
            }
        }

        /// <summary>The name of the quality (material grade) column.</summary>
        internal static string QUALITY_COL5 {
            get {
                return ResourceManager.GetString("QUALITY_COL5", trf);
            }
        }

        /// <summary>The name of the dimensions column.</summary>
        internal static string DIMENSIONS_COL7 {
            get {
                return ResourceManager.GetString("DIMENSIONS_COL7", trf);
            }
        }

        /// <summary>The name of the activity column.</summary>
        internal static string ACTIVITY_COL10 {
            get {
                return ResourceManager.GetString("ACTIVITY_COL10", trf);
            }
        }

        /// <summary>The name of the activity code column.</summary>
        internal static string ACTIVITY_CODE_COL10 {
            get {
                return ResourceManager.GetString("ACTIVITY_CODE_COL10", trf);
            }
        }
    }
}
