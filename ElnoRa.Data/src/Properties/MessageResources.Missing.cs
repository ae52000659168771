using System.Globalization;
using System.Resources;

namespace ElnoRa.Data.Properties
{
    /// <summary>
    /// The texts of the plate business-length editor (PlateBizLenEditor): a strongly typed resource class whose file
    /// did not come with the commit; written from that caller, over MessageResources.resx.
    /// </summary>
    internal class MessageResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("ElnoRa.Data.Properties.MessageResources", typeof(MessageResources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string AllThicknesses => ResourceManager.GetString("AllThicknesses", Culture);

        internal static string BizLen => ResourceManager.GetString("BizLen", Culture);

        internal static string Exclusion => ResourceManager.GetString("Exclusion", Culture);

        internal static string ExclusionZoneModeThicknesses => ResourceManager.GetString("ExclusionZoneModeThicknesses", Culture);

        internal static string Length => ResourceManager.GetString("Length", Culture);

        internal static string LengthWidthSummaryFormat => ResourceManager.GetString("LengthWidthSummaryFormat", Culture);

        internal static string SegoeUI => ResourceManager.GetString("SegoeUI", Culture);

        internal static string Thickness2 => ResourceManager.GetString("Thickness2", Culture);

        internal static string Thicknesses => ResourceManager.GetString("Thicknesses", Culture);

        internal static string Width => ResourceManager.GetString("Width", Culture);
    }
}
