using com.fenrotia.licensing;

namespace VelviLor
{
    public static class LicensingExceptionExtensions
    {
        /// <summary>
        /// The licensing error as a server exception: the code and message of the status document
        /// the error carries; when its message is no status document, the library's status code and
        /// the message as they are.
        /// </summary>
        public static ProtectServerException ToProtectServerException(this LicensingException ex)
        {
            try
            {
                var status = VelviLor.RMS.Responses.StatusInfo.sentinelInfo.Deserialize(ex.Message).status;
                return new ProtectServerException(status.statusCode, status.statusMessage, ex);
            }
            catch (System.InvalidOperationException)
            {
                return new ProtectServerException((int)ex.getStatusCode(), ex.Message, ex);
            }
        }
    }
}
