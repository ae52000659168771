/*
 * Wraps the Windows Fusion API (fusion.dll) to query and list assemblies in the Global Assembly
 * Cache, and reads a file's PE header to tell its machine type. IsAssemblyInGAC creates an
 * IAssemblyCache and asks it about one assembly through QueryAssemblyInfo. ListAssemblyInGac turns
 * a display name into an IAssemblyName filter, enumerates matching GAC entries through
 * IAssemblyEnum and collects each full display name. UnmanagedDllIs64Bit maps the PE Machine field
 * read by MachineTypeL to true, false or null. The COM interfaces are bound by method position, so
 * their declaration order must match the native vtables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

// ReSharper disable InconsistentNaming
namespace ValvoNia.Base.Gac
{
    public static class GacUtil
    {
        /// <summary>
        /// Selects which assembly cache CreateAssemblyEnum walks; ListAssemblyInGac passes only
        /// ASM_CACHE_GAC.
        /// </summary>
        public enum ASM_CACHE_FLAGS : int
        {
            ASM_CACHE_ZAP = 0x1,
            ASM_CACHE_GAC = 0x2,
            ASM_CACHE_DOWNLOAD = 0x4,
            ASM_CACHE_ROOT = 0x8,
            ASM_CACHE_ROOT_EX = 0x80,
        }

        public enum ASM_DISPLAY_FLAGS : int
        {
            ASM_DISPLAYF_VERSION = 0x1,
            ASM_DISPLAYF_CULTURE = 0x2,
            ASM_DISPLAYF_PUBLIC_KEY_TOKEN = 0x4,
            ASM_DISPLAYF_PUBLIC_KEY = 0x8,
            ASM_DISPLAYF_CUSTOM = 0x10,
            ASM_DISPLAYF_PROCESSORARCHITECTURE = 0x20,
            ASM_DISPLAYF_LANGUAGEID = 0x40,
            ASM_DISPLAYF_RETARGET = 0x80,
            ASM_DISPLAYF_CONFIG_MASK = 0x100,
            ASM_DISPLAYF_MVID = 0x200,
            ASM_DISPLAYF_CONTENT_TYPE = 0x400,
            /// <summary>
            /// Combination passed to GetDisplayName so listed names include version, culture,
            /// public key token, retarget, processor architecture and content type.
            /// </summary>
            ASM_DISPLAYF_FULL =
                ASM_DISPLAYF_VERSION |
                ASM_DISPLAYF_CULTURE |
                ASM_DISPLAYF_PUBLIC_KEY_TOKEN |
                ASM_DISPLAYF_RETARGET |
                ASM_DISPLAYF_PROCESSORARCHITECTURE |
                ASM_DISPLAYF_CONTENT_TYPE,
        }

        public enum CREATE_ASM_NAME_OBJ_FLAGS : int
        {
            CANOF_PARSE_DISPLAY_NAME = 0x1,
            CANOF_SET_DEFAULT_VALUES = 0x2,
            CANOF_VERIFY_FRIEND_ASSEMBLYNAME = 0x4,
            CANOF_PARSE_FRIEND_DISPLAY_NAME = CANOF_PARSE_DISPLAY_NAME | CANOF_VERIFY_FRIEND_ASSEMBLYNAME,
        }

        public enum HRESULT : int
        {
            S_OK = 0,
            S_FALSE = 1,
            E_NOINTERFACE = -2147467262,
            E_NOTIMPL = -2147467263,
            /// <summary>
            /// Written with unchecked because 0x80004005 exceeds int's positive range and must wrap
            /// to its negative HRESULT value.
            /// </summary>
            E_FAIL = unchecked((int)0x80004005),
        }

        /// <summary>
        /// Returns the HRESULT as an IntPtr; IsAssemblyInGAC treats any nonzero value as not
        /// success.
        /// </summary>
        [DllImport("fusion.dll")]
        static extern IntPtr CreateAssemblyCache(out IAssemblyCache ppAsmCache, int reserved);

        [DllImport("Fusion.dll", SetLastError = true)]
        public static extern HRESULT CreateAssemblyEnum(out IAssemblyEnum pEnum, IntPtr pUnkReserved,
            IAssemblyName pName, ASM_CACHE_FLAGS dwFlags, IntPtr pvReserved);

        [DllImport("Fusion.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern HRESULT CreateAssemblyNameObject(out IAssemblyName ppAssemblyNameObj,
            [MarshalAs(UnmanagedType.LPWStr)] String szAssemblyName,
            CREATE_ASM_NAME_OBJ_FLAGS flags, IntPtr pvReserved);

        /// <summary>
        /// Indicates whether an assembly is in the GAC synchronously.
        /// </summary>
        /// <param name="assemblyName">The assembly name</param>
        /// <returns>TRUE if success else FALSE</returns>
		public static bool IsAssemblyInGAC(string assemblyName, out AssemblyInfo assembyInfo)
		{
			// The out parameter assembyInfo is assigned before the first return, as C# requires on
			// every path.
			IAssemblyCache ac;
			IntPtr retVal;
            Boolean gaceAssemblyIsNotNull;

            Log.WriteLog(Enums.LogEventType.Trace, $"Start :: AssemblyManager Check for GAC assembly '{assemblyName}'.");

            // The 512-character size is stored in cchBuf before currentAssemblyPath is preset to a
            // string of that many null characters, so both agree.
            assembyInfo = new AssemblyInfo { cchBuf = 512 };

            retVal = CreateAssemblyCache(out ac, 0);

            assembyInfo.currentAssemblyPath = new string('\0', assembyInfo.cchBuf);

            // True here means CreateAssemblyCache returned a nonzero HRESULT, that is, the cache
            // could not be obtained normally.
            gaceAssemblyIsNotNull = (retVal != IntPtr.Zero);

			if (gaceAssemblyIsNotNull)
			{
                Log.WriteLog(Enums.LogEventType.Trace, $"AssemblyManager has false for GAC assembly '{assemblyName}'.");

                // Throws for failure HRESULTs (negative values); only nonzero success codes such
                // as S_FALSE fall through to return false.
                Marshal.ThrowExceptionForHR(retVal.ToInt32());

                return false;
			}

            Log.WriteLog(Enums.LogEventType.Trace, $"Start :: Execute QueryAssemblyInfo.");

            // The struct is passed by ref so the native call can fill it; any nonzero result
            // returns false without throwing, unlike the cache creation step.
            retVal = ac.QueryAssemblyInfo(1, assemblyName, ref assembyInfo);

            gaceAssemblyIsNotNull = retVal != IntPtr.Zero;

			if (gaceAssemblyIsNotNull)
			{
				Log.WriteLog(Enums.LogEventType.Trace, $"End :: AssemblyManager QueryAssemblyInfo is null.");

                return false;
            }

            Log.WriteLog(Enums.LogEventType.Trace, $"End :: AssemblyManager has Check for GAC assembly '{assemblyName}'.");

            return true;
        }

        /// <summary>
        /// Returns an empty array, without throwing, when the name cannot be parsed, when the
        /// enumerator cannot be created or when nothing matches.
        /// </summary>
        public static string[] ListAssemblyInGac(string assemblyName)
        {
            IAssemblyName name = null;
            IAssemblyEnum ae = null;
            StringBuilder displayName;
            List<string> strList = new List<string>();

            // The name is parsed as a display name, and this name object then serves as
            // the filter for the enumeration.
            if (GacUtil.CreateAssemblyNameObject(out name, assemblyName, CREATE_ASM_NAME_OBJ_FLAGS.CANOF_PARSE_DISPLAY_NAME, IntPtr.Zero) == HRESULT.S_OK)
            {
                if (GacUtil.CreateAssemblyEnum(out ae, IntPtr.Zero, name, ASM_CACHE_FLAGS.ASM_CACHE_GAC, IntPtr.Zero) == HRESULT.S_OK)
                {
                    // Stops at the first result other than S_OK or at a null name; the variable
                    // that held the filter is reused for each enumerated name.
                    while ((ae.GetNextAssembly(IntPtr.Zero, out name, 0) == HRESULT.S_OK) && (name != null))
                    {
                        // Capacity of 260 characters is passed by ref as the buffer size. The
                        // HRESULT of GetDisplayName is not checked, and the builder's content is
                        // added either way.
                        int maxLength = 260;

                        displayName = new StringBuilder(maxLength);

                        name.GetDisplayName(displayName, ref maxLength, ASM_DISPLAY_FLAGS.ASM_DISPLAYF_FULL);

                        strList.Add(displayName.ToString());
                    }

                    // Runs only when the enumerator was created, releasing the runtime wrapper for
                    // it once the loop ends.
                    Marshal.ReleaseComObject(ae);
                }
            }

            return strList.ToArray();
        }

        /// <summary>
        /// Values of the Machine field in the PE file header; the cast in MachineTypeL accepts
        /// values missing from this list as well.
        /// </summary>
        private enum MachineType : ushort
        {
            IMAGE_FILE_MACHINE_UNKNOWN = 0x0,
            IMAGE_FILE_MACHINE_AM33 = 0x1d3,
            IMAGE_FILE_MACHINE_AMD64 = 0x8664,
            IMAGE_FILE_MACHINE_ARM = 0x1c0,
            IMAGE_FILE_MACHINE_EBC = 0xebc,
            IMAGE_FILE_MACHINE_I386 = 0x14c,
            IMAGE_FILE_MACHINE_IA64 = 0x200,
            IMAGE_FILE_MACHINE_M32R = 0x9041,
            IMAGE_FILE_MACHINE_MIPS16 = 0x266,
            IMAGE_FILE_MACHINE_MIPSFPU = 0x366,
            IMAGE_FILE_MACHINE_MIPSFPU16 = 0x466,
            IMAGE_FILE_MACHINE_POWERPC = 0x1f0,
            IMAGE_FILE_MACHINE_POWERPCFP = 0x1f1,
            IMAGE_FILE_MACHINE_R4000 = 0x166,
            IMAGE_FILE_MACHINE_SH3 = 0x1a2,
            IMAGE_FILE_MACHINE_SH3DSP = 0x1a3,
            IMAGE_FILE_MACHINE_SH4 = 0x1a6,
            IMAGE_FILE_MACHINE_SH5 = 0x1a8,
            IMAGE_FILE_MACHINE_THUMB = 0x1c2,
            IMAGE_FILE_MACHINE_WCEMIPSV2 = 0x169
        }

        /// <summary>
        /// ComImport interface over IUnknown: methods bind to native vtable slots in declaration
        /// order, after the IUnknown methods.
        /// </summary>
        [Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae")]
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IAssemblyCache
        {
            /// <summary>
            /// Fills the first slot so QueryAssemblyInfo lands on the second; removing or
            /// reordering the placeholders would call a different native method.
            /// </summary>
            int Dummy1();

            /// <summary>
            /// PreserveSig hands back the raw HRESULT as an IntPtr instead of turning failures into
            /// exceptions.
            /// </summary>
            [PreserveSig]
            IntPtr QueryAssemblyInfo(
                int flags,
                [MarshalAs(UnmanagedType.LPWStr)]String assemblyName,
                ref AssemblyInfo assemblyInfo);

            int Dummy2();
            int Dummy3();
            int Dummy4();
        }

        [Guid("21b8916c-f28e-11d2-a473-00c04f8ef448")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IAssemblyEnum
        {
            /// <summary>
            /// Called repeatedly by ListAssemblyInGac; each S_OK supplies the next matching name
            /// object.
            /// </summary>
            HRESULT GetNextAssembly(IntPtr pvReserved, out IAssemblyName ppName, Int32 dwFlags);

            HRESULT Reset();

            HRESULT Clone(out IAssemblyEnum ppEnum);
        }

        [Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IAssemblyName
        {
            HRESULT SetProperty(Int32 PropertyId, IntPtr pvProperty, Int32 cbProperty);

            HRESULT GetProperty(Int32 PropertyId, out IntPtr pvProperty, ref Int32 pcbProperty);

            HRESULT Finalize();

            HRESULT GetDisplayName(System.Text.StringBuilder szDisplayName, ref Int32 pccDisplayName, ASM_DISPLAY_FLAGS dwDisplayFlags);

            /// <summary>
            /// Holds its position in the method order so the methods after it stay aligned with the
            /// native interface.
            /// </summary>
            HRESULT Reserved([In][MarshalAs(UnmanagedType.LPStruct)] Guid refIID, IntPtr pUnkReserved1, IntPtr pUnkReserved2, String szReserved, UInt64 llReserved, IntPtr pvReserved, Int32 cbReserved, out IntPtr ppReserved);

            HRESULT GetName(
                ref Int32 lpcwBuffer,
                StringBuilder pwzName);

            HRESULT GetVersion(
                out Int32 pdwVersionHi,
                out Int32 pdwVersionLow);

            HRESULT IsEqual(
                IAssemblyName pName,
                Int32 dwCmpFlags);

            HRESULT Clone(out IAssemblyName pName);

        }

        /// <summary>
        /// Returns null for every machine type except I386 (false), AMD64 and IA64 (true);
        /// exceptions from MachineTypeL, such as a missing file or absent PE signature, reach the
        /// caller.
        /// </summary>
        public static Boolean? UnmanagedDllIs64Bit(string dllPath)
        {
            Boolean? result = null;

            switch (GacUtil.MachineTypeL(dllPath))
            {
                case MachineType.IMAGE_FILE_MACHINE_I386:
                    result = false;
                    break;
                case MachineType.IMAGE_FILE_MACHINE_AMD64:
                    result = true;
                    break;
                case MachineType.IMAGE_FILE_MACHINE_IA64:
                    result = true;
                    break;

            }

            return result;
        }

        /// <summary>
        /// Per the PE format, offset 60 holds the 32-bit file offset of the "PE\0\0" signature, and
        /// the 16-bit Machine field follows that signature directly.
        /// </summary>
        private static MachineType MachineTypeL(string filePath)
        {
            const int PE_POINTER_OFFSET = 60;

            using (Stream s = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(s))
            {
                s.Seek(PE_POINTER_OFFSET, SeekOrigin.Begin);
                int peOffset = br.ReadInt32();
                // Seeks to wherever the stored offset points; a non-PE file can yield any offset
                // here, so the signature check that follows is what rejects it.
                s.Seek(peOffset, SeekOrigin.Begin);

                uint peHead = br.ReadUInt32();
                if (peHead != 0x00004550) // "PE\0\0", little-endian
                    throw new Exception("Can't find PE header");
                UInt16 machineUint = br.ReadUInt16();
                br.Close();
                s.Close();
                return (MachineType)machineUint;

            }
        }
    }

}
