// Missing piece of Resources: the texts of the compare-import screen's copy buttons (FormCompareImportManager) and the AD
// import's progress text (FormImportAdUsersManager), which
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
    }
}
