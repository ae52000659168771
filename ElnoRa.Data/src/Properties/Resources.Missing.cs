namespace ElnoRa.Data.Properties
{
    /// <summary>
    /// Entries that DstvBarNestingExportOptionsControl reads and Resources.Designer.cs does not name:
    /// the texts of its symmetry and rotation drop-down items.
    /// </summary>
    internal partial class Resources
    {
        internal static string DstvBarNestingExportOption_NoSymmetry_ItemText
        {
            get
            {
                return ResourceManager.GetString("DstvBarNestingExportOption_NoSymmetry_ItemText", resourceCulture);
            }
        }

        internal static string DstvBarNestingExportOption_Symmetry_ItemText
        {
            get
            {
                return ResourceManager.GetString("DstvBarNestingExportOption_Symmetry_ItemText", resourceCulture);
            }
        }

        internal static string DstvBarNestingExportOption_Rotation_ItemText
        {
            get
            {
                return ResourceManager.GetString("DstvBarNestingExportOption_Rotation_ItemText", resourceCulture);
            }
        }
    }
}
