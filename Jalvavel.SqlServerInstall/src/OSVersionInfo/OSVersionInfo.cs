using System;
using System.Runtime.InteropServices;

namespace Jalvavel.SqlServerInstall.OSVersionInfo
{
    /// <summary>
    /// Reads the running operating system.
    /// </summary>
    public static class OSVersionInfo
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        // RtlGetVersion reports the real version, where GetVersionEx stops at 6.2 for programs
        // without a compatibility manifest.
        [DllImport("ntdll.dll", CharSet = CharSet.Unicode)]
        private static extern int RtlGetVersion(ref OSVERSIONINFOEX versionInfo);

        /// <summary>
        /// Returns the running system; anything that is not Windows NT is Unknown.
        /// </summary>
        public static OSVersion GetOSVersion()
        {
            SoftwareArchitecture architecture = Environment.Is64BitOperatingSystem ? SoftwareArchitecture.X64 : SoftwareArchitecture.X86;

            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return new OSVersion(WindowsName.Unknown, architecture, new ServicePackVersion(), OSProductType.Unknown);

            OSVERSIONINFOEX info = new OSVERSIONINFOEX();
            info.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            RtlGetVersion(ref info);

            OSProductType productType = (OSProductType)info.wProductType;
            bool workstation = productType == OSProductType.Workstation;
            WindowsName name = WindowsName.Unknown;

            switch (info.dwMajorVersion * 10 + info.dwMinorVersion)
            {
                case 50: name = WindowsName.Windows2000; break;
                case 51: name = WindowsName.WindowsXP; break;
                case 52: name = workstation ? WindowsName.WindowsXP : WindowsName.WindowsServer2003; break;
                case 60: name = workstation ? WindowsName.WindowsVista : WindowsName.WindowsServer2008; break;
                case 61: name = workstation ? WindowsName.Windows7 : WindowsName.WindowsServer2008R2; break;
                case 62: name = workstation ? WindowsName.Windows8 : WindowsName.WindowsServer2012; break;
                case 63: name = workstation ? WindowsName.Windows81 : WindowsName.WindowsServer2012R2; break;
                case 100: name = workstation ? WindowsName.Windows10 : WindowsName.WindowsServer10; break;
            }

            return new OSVersion(name, architecture, new ServicePackVersion(info.wServicePackMajor, info.wServicePackMinor), productType);
        }
    }
}
