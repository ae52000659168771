// Stand-in for SentinelLicgenParser (Sentinel RMS licence decoding API for .NET): parse goes to the
// native decoder lsdcod32.dll / lsdcod64.dll, which is not on this machine, so it fails as it does on
// a machine without it (DllNotFoundException); a nonzero status is a LicensingException.
using System;
using System.Runtime.InteropServices;
using com.fenrotia.licensing;

namespace com.fenrotia.licgen.parser
{
    public class LicgenContext
    {
#if _WIN64
        private const string LibraryName = "lsdcod64.dll";
#else
        private const string LibraryName = "lsdcod32.dll";
#endif

        [DllImport(LibraryName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int sntl_licgen_parse(string license, out IntPtr parsed);

        public string parse(string license)
        {
            IntPtr parsed;
            int status = sntl_licgen_parse(license, out parsed);
            if (status != 0) throw new LicensingException(status);
            return parsed == IntPtr.Zero ? string.Empty : Marshal.PtrToStringAnsi(parsed);
        }
    }
}
