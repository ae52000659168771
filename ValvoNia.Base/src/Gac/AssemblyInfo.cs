using System.Runtime.InteropServices;

namespace ValvoNia.Base.Gac
{
    /// <summary>
    /// The ASSEMBLY_INFO structure that IAssemblyCache.QueryAssemblyInfo fills in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AssemblyInfo
    {
        public int cbAssemblyInfo;

        public int assemblyFlags;

        public long assemblySizeInKB;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;

        public int cchBuf;
    }
}
