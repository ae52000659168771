// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): the error of a failed RMS call.
using System;

namespace SentinelRMSCore.RMSException
{
    public class RMSLicenseCoreException : Exception
    {
        private readonly uint errorCode;
        private readonly string errorMessage;

        public RMSLicenseCoreException(uint errorCode, string errorMessage) : base(errorMessage)
        {
            this.errorCode = errorCode;
            this.errorMessage = errorMessage;
        }

        public uint getErrorCode() { return errorCode; }

        public string getErrorMessage() { return errorMessage; }
    }
}
