// Stand-in for SentinelLicensing (Sentinel RMS Unified API for .NET): a login session on a feature;
// every call goes to the native library, so without it each one fails.
using System;

namespace com.fenrotia.licensing
{
    public class LoginSession
    {
        private IntPtr handle;

        public void login(ApplicationContext appContext, string featureName)
        {
            int status = NativeMethods.sntl_licensing_login(appContext.Handle, featureName, out handle);
            if (status != 0) throw new LicensingException(status);
        }

        public void logout()
        {
            int status = NativeMethods.sntl_licensing_logout(handle);
            if (status != 0) throw new LicensingException(status);
            handle = IntPtr.Zero;
        }

        public string getSessionInfo(string query)
        {
            IntPtr info;
            int status = NativeMethods.sntl_licensing_get_session_info(handle, query, out info);
            return NativeMethods.Result(status, info);
        }
    }
}
