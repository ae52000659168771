// Written for the message resources that CurveHelper reads (Res.resx beside it).
using System.Globalization;
using System.Resources;

namespace Jalvavel.Cad.Geometry
{
    /// <summary>
    /// Message texts of the geometry library.
    /// </summary>
    internal static class Res
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("Jalvavel.Cad.Geometry.Res", typeof(Res).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string UNVALID_VALUE => ResourceManager.GetString("UNVALID_VALUE", Culture);
    }
}
