// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): the calls go to the native
// library lsapiw32.dll / lsapiw64.dll, which is not on this machine, so each one fails as it does
// on a machine without it (DllNotFoundException).
using System;
using System.Runtime.InteropServices;
using System.Text;
using SentinelRMSCore.Structs;

namespace SentinelRMSCore.Interface
{
    public class LSAPI
    {
#if _WIN64
        private const string LibraryName = "lsapiw64.dll";
#else
        private const string LibraryName = "lsapiw32.dll";
#endif

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int VLSsetErrorHandlerDelegate(int errorNumber, string featureName);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSinitialize();

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSsetTimeoutInterval(int interval);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSerrorHandle(int flag);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSsetErrorHandler(VLSsetErrorHandlerDelegate handler, int errorCode);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSdisableLocalRenewal();

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSdiscover(string featureName, string version, int bufferSize, StringBuilder serverList, int flag, string reserved);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSsetContactServer(string serverName);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int VLSgetServInfo(string serverName, ref VLSservInfo servInfo);

        [DllImport(LibraryName, CharSet = CharSet.Ansi)]
        public static extern int LSGetMessage(uint licenseHandle, int errorCode, StringBuilder buffer, uint bufferSize);
    }
}
