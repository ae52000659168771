using System.Globalization;
using System.Resources;

namespace Jalvavel.Interfaces.Tornetor
{
    /// <summary>
    /// The project export's message titles that the part's ObjectResources held. They did not come with the commit:
    /// ObjectResources.resx holds them empty. The texts the export compares with are in ObjectResources.Missing.cs.
    /// </summary>
    internal static partial class ObjectResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Interfaces.Tornetor.ObjectResources", typeof(ObjectResources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string LocDwgImpErrTitle => ResourceManager.GetString("LocDwgImpErrTitle", Culture);

        internal static string LocTool7 => ResourceManager.GetString("LocTool7", Culture);

        internal static string LocDwgImpRowsErrTitle => ResourceManager.GetString("LocDwgImpRowsErrTitle", Culture);

        internal static string LocDwgImpRowsErrContent => ResourceManager.GetString("LocDwgImpRowsErrContent", Culture);

        internal static string LocExportOdbc_2 => ResourceManager.GetString("LocExportOdbc_2", Culture);

        internal static string LocExportPid => ResourceManager.GetString("LocExportPid", Culture);
    }
}
