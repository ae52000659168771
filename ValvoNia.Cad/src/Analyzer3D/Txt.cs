namespace ValvoNia.Cad.Analyzer3D
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts of Txt.resx (messages the profile validators log).
    /// </summary>
    internal static class Txt
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("ValvoNia.Cad.Analyzer3D.Txt", typeof(Txt).Assembly);
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ProfileValidatorException_XY2 => ResourceManager.GetString("ProfileValidatorException_XY2", Culture);

        internal static string ProfileValidatorException_AXEZ => ResourceManager.GetString("ProfileValidatorException_AXEZ", Culture);

        internal static string ProfileValidatorException_AXE => ResourceManager.GetString("ProfileValidatorException_AXE", Culture);

        internal static string ProfileValidatorException_3B => ResourceManager.GetString("ProfileValidatorException_3B", Culture);
    }
}
