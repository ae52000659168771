using System;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    // Pieces of another version that the Zalmeto export reads its name and its log text through; no part holds them.

    /// <summary>
    /// The export's texts by their resource id, read from the Global resource, whose .resx did not come with the commit: a
    /// read fails until it is there.
    /// </summary>
    internal static class Global
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Zalmeto.Export.Global", typeof(Global).Assembly);
                return resourceMan;
            }
        }

        internal static string GetResString(int id) => ResourceManager.GetString(id.ToString());
    }

    /// <summary>
    /// The resource id of the export's name; nothing in the tree shows its value: it throws when reached.
    /// </summary>
    internal static class Constants
    {
        internal static int ExportZalmetoSymaCutStringId => throw new NotSupportedException("Constants.ExportZalmetoSymaCutStringId: its value did not come with the commit");
    }

    /// <summary>
    /// The resource id of the per-part log text; nothing in the tree shows its value: it throws when reached.
    /// </summary>
    internal static class LogMessageIds
    {
        internal static int ExportPartReportText => throw new NotSupportedException("LogMessageIds.ExportPartReportText: its value did not come with the commit");
    }
}
