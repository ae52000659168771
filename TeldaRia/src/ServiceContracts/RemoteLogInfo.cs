using System;
using System.IO;
using System.ServiceModel;
using ValvoNia.Base.Enums;

namespace TeldaRia.ServiceContracts
{
    /// <summary>
    /// WCF message Class .. remote log info
    /// </summary>
    [MessageContract]
    public class RemoteLogInfo : IDisposable
    {
        /// <summary>
        /// Stream message carrying a log file; the byte count goes in a header because the body
        /// holds only the stream.
        /// </summary>
        [MessageHeader(MustUnderstand = true)] public long Length;

        [MessageBodyMember(Order = 1)] public Stream LogByteStream;

        /// <summary>
        /// Implementation of IDisposable pattern
        /// </summary>
        public void Dispose()
        {
            // Safe to call twice, since the stream is cleared after closing.
            if (LogByteStream != null)
            {
                LogByteStream.Close();
                LogByteStream = null;
            }
        }
    }
}
