using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic
{
    /// <summary>
    /// Names of configuration properties to load together (no piece holds it; ProfileRepository
    /// hands them to CompanyConfiguration.LoadParameters, which takes property names).
    /// </summary>
    internal static class SpParamConst
    {
        public const string SCRAP_TYPE = nameof(CompanyConfiguration.ScrapType);
        public const string SCRAP_LENGTH = nameof(CompanyConfiguration.ScrapLength);
        public const string SCRAP_PERCENTAGE = nameof(CompanyConfiguration.ScrapPercentage);
    }
}
