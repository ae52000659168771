using System.Globalization;
using System.Resources;

namespace Jalvavel.Interfaces.Tornetor
{
    /// <summary>
    /// The project export's message texts that the part's Translations held. They did not come with the commit:
    /// Translations.resx holds them empty. The texts the export reads as values are in Translations.Missing.cs.
    /// </summary>
    internal static partial class Translations
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Jalvavel.Interfaces.Tornetor.Translations", typeof(Translations).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string TlsCnvNoProtoToList => ResourceManager.GetString("TlsCnvNoProtoToList", Culture);

        internal static string TlsCnvNoMatchingData => ResourceManager.GetString("TlsCnvNoMatchingData", Culture);

        internal static string TlsCnvRowMisMatch => ResourceManager.GetString("TlsCnvRowMisMatch", Culture);

        internal static string TlsCnvGroupErrorContent => ResourceManager.GetString("TlsCnvGroupErrorContent", Culture);

        internal static string NoExportDataMissing => ResourceManager.GetString("NoExportDataMissing", Culture);

        internal static string Err => ResourceManager.GetString("Err", Culture);

        internal static string TlsCnvNoMatchingPartData => ResourceManager.GetString("TlsCnvNoMatchingPartData", Culture);

        internal static string FileNameInvalid => ResourceManager.GetString("FileNameInvalid", Culture);

        internal static string TlsCnvGenRowMissPart => ResourceManager.GetString("TlsCnvGenRowMissPart", Culture);
    }
}
