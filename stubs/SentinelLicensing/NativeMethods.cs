// Stand-in for SentinelLicensing (Sentinel RMS Unified API for .NET): the entry points of the native
// client library lsapiw32.dll / lsapiw64.dll, which is not on this machine, so each call fails as it
// does on a machine without it (DllNotFoundException).
using System;
using System.Runtime.InteropServices;

namespace com.fenrotia.licensing
{
    internal static class NativeMethods
    {
#if _WIN64
        private const string LibraryName = "lsapiw64.dll";
#else
        private const string LibraryName = "lsapiw32.dll";
#endif

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_app_context_new(string reserved, IntPtr attribute, out IntPtr appContext);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_attr_new(out IntPtr attribute);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_attr_set_param_str(IntPtr attribute, string key, string value);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_get_info(IntPtr appContext, string scope, string query, out IntPtr info);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_install(IntPtr appContext, string input, out IntPtr result);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_uninstall(IntPtr appContext, string input, out IntPtr result);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_login(IntPtr appContext, string featureName, out IntPtr loginSession);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_logout(IntPtr loginSession);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int sntl_licensing_get_session_info(IntPtr loginSession, string query, out IntPtr info);

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void sntl_licensing_free(IntPtr data);

        /// <summary>Reads the text the library returned and frees it; a nonzero status throws.</summary>
        internal static string Result(int status, IntPtr text)
        {
            if (status != 0) throw new LicensingException(status);
            if (text == IntPtr.Zero) return string.Empty;
            try { return Marshal.PtrToStringAnsi(text); }
            finally { sntl_licensing_free(text); }
        }
    }
}
