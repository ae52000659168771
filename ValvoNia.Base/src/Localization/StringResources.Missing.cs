// The unit texts that 053's project screen (FormProjectManager, its length and weight summaries) reads from ValvoNia.Base's
// localized string resources; written from that caller. The resource table did not come with the commit, so each read throws.
namespace ValvoNia.Base.Localization
{
    public static class StringResources
    {
        /// <summary>The suffix of a length in linear metres.</summary>
        public static string Ml => throw new System.NotImplementedException("ValvoNia.Base's localized string resources did not come with the commit");

        /// <summary>The suffix of a weight in kilograms.</summary>
        public static string Kg => throw new System.NotImplementedException("ValvoNia.Base's localized string resources did not come with the commit");
    }
}
