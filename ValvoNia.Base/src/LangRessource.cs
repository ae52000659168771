// Written for the string resources that ValvoNia.Cad names (LangRessource.resx beside it; the texts did not come with the commit).
using System.Globalization;
using System.Resources;

namespace ValvoNia.Base
{
    /// <summary>
    /// Message texts of the CAM helpers, by key.
    /// </summary>
    public static class LangRessource
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ValvoNia.Base.LangRessource", typeof(LangRessource).Assembly);

        public static CultureInfo Culture { get; set; }

        public static string T4611 => ResourceManager.GetString("T4611", Culture);

        public static string T4615 => ResourceManager.GetString("T4615", Culture);

        public static string T4627 => ResourceManager.GetString("T4627", Culture);

        public static string T4631 => ResourceManager.GetString("T4631", Culture);

        public static string T4635 => ResourceManager.GetString("T4635", Culture);

        public static string T4639 => ResourceManager.GetString("T4639", Culture);

        public static string T4657 => ResourceManager.GetString("T4657", Culture);

        public static string T4661 => ResourceManager.GetString("T4661", Culture);

        public static string T4669 => ResourceManager.GetString("T4669", Culture);

        public static string T4681 => ResourceManager.GetString("T4681", Culture);

        public static string T4686 => ResourceManager.GetString("T4686", Culture);

        public static string T4699 => ResourceManager.GetString("T4699", Culture);

        public static string T4771 => ResourceManager.GetString("T4771", Culture);

        public static string T4794 => ResourceManager.GetString("T4794", Culture);

        public static string T4798 => ResourceManager.GetString("T4798", Culture);

        public static string T4804 => ResourceManager.GetString("T4804", Culture);
    }
}
