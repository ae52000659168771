// Stand-in for SentinelLicensing (Sentinel RMS Unified API for .NET): the application context; every
// call goes to the native library, so without it each one fails.
using System;

namespace com.fenrotia.licensing
{
    public class ApplicationContext
    {
        internal readonly IntPtr Handle;

        public ApplicationContext(Attribute attribute)
        {
            IntPtr attr;
            int status = NativeMethods.sntl_licensing_attr_new(out attr);
            if (status != 0) throw new LicensingException(status);
            foreach (var pair in attribute.Values)
            {
                status = NativeMethods.sntl_licensing_attr_set_param_str(attr, pair.Key, pair.Value);
                if (status != 0) throw new LicensingException(status);
            }
            status = NativeMethods.sntl_licensing_app_context_new(null, attr, out Handle);
            if (status != 0) throw new LicensingException(status);
        }

        public string getInfo(string scope, string query)
        {
            IntPtr info;
            int status = NativeMethods.sntl_licensing_get_info(Handle, scope, query, out info);
            return NativeMethods.Result(status, info);
        }

        public string install(string input)
        {
            IntPtr result;
            int status = NativeMethods.sntl_licensing_install(Handle, input, out result);
            return NativeMethods.Result(status, result);
        }

        public string uninstall(string input)
        {
            IntPtr result;
            int status = NativeMethods.sntl_licensing_uninstall(Handle, input, out result);
            return NativeMethods.Result(status, result);
        }
    }
}
