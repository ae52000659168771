namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Names the Eyeshot viewport gives to the data it keeps (ViewportEyeshot.ProceedAddCurrentRadialDimensioningPoint reads them). No part holds this class;
    /// nothing shows its values, so each name is chosen after itself.
    /// </summary>
    internal static class GraphicConstants
    {
        /// <summary>The names of the folders of the application's data.</summary>
        internal static class AppDatasNames
        {
            internal const string EmbeddedFonts = "EmbeddedFonts"; // chosen
        }

        /// <summary>The names the dimensions are registered under.</summary>
        internal static class KnownDatasName
        {
            internal const string RadialDimensioning = "RadialDimensioning"; // chosen
        }
    }
}
