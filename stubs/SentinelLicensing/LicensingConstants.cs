// Stand-in for SentinelLicensing (Sentinel RMS Unified API for .NET): the query names passed to
// getInfo / getSessionInfo, and the status code type.
namespace com.fenrotia.licensing
{
    public static class LicensingConstants
    {
        public const string SNTL_QUERY_FEATURE_INFO_LATEST = "SNTL_QUERY_FEATURE_INFO_LATEST";
        public const string SNTL_QUERY_LICENSE_INFO_LATEST = "SNTL_QUERY_LICENSE_INFO_LATEST";
        public const string SNTL_QUERY_LOCK_CODE_INFO_LATEST = "SNTL_QUERY_LOCK_CODE_INFO_LATEST";
        public const string SNTL_QUERY_SERVER_INFO_LATEST = "SNTL_QUERY_SERVER_INFO_LATEST";
        public const string SNTL_SESSIONINFO_LATEST = "SNTL_SESSIONINFO_LATEST";

        /// <summary>The library's status codes (0 is success).</summary>
        public enum StatusCodes
        {
            SNTL_SUCCESS = 0
        }
    }
}
