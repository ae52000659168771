namespace Res.com.cam.macro.cambat
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Texts of CAnalyse, read from CAnalyseText.resx (the trace line of a recognised cope).
    /// </summary>
    internal static class CAnalyse
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager(typeof(CAnalyse));
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string _101 => ResourceManager.GetString("_101", Culture);
    }
}
