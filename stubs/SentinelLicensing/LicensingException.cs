// Stand-in for SentinelLicensing (Sentinel RMS Unified API for .NET): the error of a failed licensing call.
using System;

namespace com.fenrotia.licensing
{
    public class LicensingException : Exception
    {
        private readonly LicensingConstants.StatusCodes statusCode;

        public LicensingException(int statusCode) : this(statusCode, "Licensing call failed with status " + statusCode + ".")
        {
        }

        public LicensingException(int statusCode, string message) : base(message)
        {
            this.statusCode = (LicensingConstants.StatusCodes)statusCode;
        }

        public LicensingConstants.StatusCodes getStatusCode()
        {
            return statusCode;
        }
    }
}
