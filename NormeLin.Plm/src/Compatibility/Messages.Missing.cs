// Another version's message keys, written from their one caller (053's main shipping manager, which reads the text of its
// "loading configuration file" log line by this key); the key is its own name (chosen).
namespace NormeLin.Plm.Compatibility
{
    public static class Messages
    {
        public const string LoadingConfigurationFile = nameof(LoadingConfigurationFile);
    }
}
