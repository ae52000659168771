// Written for the string resources that the welding symbol drafters read (MeasurementResource.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// String resources of the welding symbol drafters.
    /// </summary>
    internal static class MeasurementResource
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Cad.Cam3D.WeldingSymbol.MeasurementResource", typeof(MeasurementResource).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string SymbolWelding_LenghValue => ResourceManager.GetString("SymbolWelding_LenghValue", Culture);

        internal static string MeasureUnavailableValue => ResourceManager.GetString("MeasureUnavailableValue", Culture);
    }
}
