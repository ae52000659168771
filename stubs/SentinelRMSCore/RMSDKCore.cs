// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): each method hands its call to
// the native library through LSAPI; a nonzero status becomes an RMSLicenseCoreException. Without the
// native library the call itself fails (DllNotFoundException).
using System.Text;
using SentinelRMSCore.Interface;
using SentinelRMSCore.RMSException;
using SentinelRMSCore.Structs;

namespace SentinelRMSCore
{
    public class RMSDKCore
    {
        private static int Check(int status, string call)
        {
            if (status != 0)
                throw new RMSLicenseCoreException((uint)status, " Error! :" + call);
            return status;
        }

        public int VLSinitialize() { return Check(LSAPI.VLSinitialize(), "VLSinitialize"); }

        public int VLSsetTimeoutInterval(int interval) { return Check(LSAPI.VLSsetTimeoutInterval(interval), "VLSsetTimeoutInterval"); }

        public int VLSerrorHandle(int flag) { return Check(LSAPI.VLSerrorHandle(flag), "VLSerrorHandle"); }

        public int VLSsetErrorHandler(LSAPI.VLSsetErrorHandlerDelegate handler, int errorCode) { return Check(LSAPI.VLSsetErrorHandler(handler, errorCode), "VLSsetErrorHandler"); }

        public int VLSdisableLocalRenewal() { return Check(LSAPI.VLSdisableLocalRenewal(), "VLSdisableLocalRenewal"); }

        /// <summary>Returns the native status: 0 when servers were found.</summary>
        public int VLSdiscover(string featureName, string version, int bufferSize, StringBuilder serverList, int flag, string reserved)
        {
            return LSAPI.VLSdiscover(featureName, version, bufferSize, serverList, flag, reserved);
        }

        public int VLSsetContactServer(string serverName) { return Check(LSAPI.VLSsetContactServer(serverName), "VLSsetContactServer"); }

        public int VLSgetServInfo(string serverName, ref VLSservInfo servInfo) { return Check(LSAPI.VLSgetServInfo(serverName, ref servInfo), "VLSgetServInfo"); }
    }
}
