namespace Jalvavel.Stock.StorageThresholds
{
    public partial class StorageThresholdLink
    {
        /// <summary>
        /// A storage threshold has no link to expand.
        /// </summary>
        [Flags]
        public enum ExpandLinks
        {
            None = 0,
        }
    }
}
