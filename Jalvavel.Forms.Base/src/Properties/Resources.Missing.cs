// Missing piece of Resources: the texts of the compare-import screen's copy buttons (FormCompareImportManager) and the AD
// import's progress text (FormImportAdUsersManager), the treatment screen's names (FormTreatmentManager), which
// Resources.Designer.cs does not list; they are read from Resources.resx like the others, where their values did not come
// (empty, as the designers' texts).
namespace Jalvavel.Forms.Base.Properties
{
    internal partial class Resources
    {
        internal static string FormCompareImport_CopyCellMidle => ResourceManager.GetString("FormCompareImport_CopyCellMidle", resourceCulture);

        internal static string FormCompareImport_CopyMidleTooltip => ResourceManager.GetString("FormCompareImport_CopyMidleTooltip", resourceCulture);

        internal static string FormCompareImport_CopyCellCopy => ResourceManager.GetString("FormCompareImport_CopyCellCopy", resourceCulture);

        internal static string FormCompareImport_CopyRightTooltip => ResourceManager.GetString("FormCompareImport_CopyRightTooltip", resourceCulture);

        // The AD import's progress text, a format given the percentage done (FormImportAdUsersManager).
        internal static string ItemsTreated => ResourceManager.GetString("ItemsTreated", resourceCulture);

        // The storage screen's lock name (FormStorageManager); its value did not come: chosen, its own name.
        internal static string StorageLock => ResourceManager.GetString("StorageLock", resourceCulture);

        // The treatment screen's lock name, list members, query fields and texts (FormTreatmentManager), read from the
        // resource under their own names like the others; their values did not come.
        internal static string A541 => ResourceManager.GetString("A541", resourceCulture);
        internal static string A1206 => ResourceManager.GetString("A1206", resourceCulture);
        internal static string A1563 => ResourceManager.GetString("A1563", resourceCulture);
        internal static string A2406 => ResourceManager.GetString("A2406", resourceCulture);
        internal static string A2407 => ResourceManager.GetString("A2407", resourceCulture);
        internal static string A2537 => ResourceManager.GetString("A2537", resourceCulture);
        internal static string A2727 => ResourceManager.GetString("A2727", resourceCulture);
        internal static string A2735 => ResourceManager.GetString("A2735", resourceCulture);

        // The licence-info screen's fetch log lines (FormInfoDatabaseManager), posted with the fetch result; read from the
        // resource under their own names like the others; their values did not come.
        internal static string KB2476_NO_HELPER_OBJECT => ResourceManager.GetString("KB2476_NO_HELPER_OBJECT", resourceCulture);
        internal static string KB2476_NO_VALID_LDK => ResourceManager.GetString("KB2476_NO_VALID_LDK", resourceCulture);
        internal static string KB2476_NO_PERFORM_FETCH => ResourceManager.GetString("KB2476_NO_PERFORM_FETCH", resourceCulture);
    }
}
