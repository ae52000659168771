/*
 * Holds library version text as a 4-byte structSz and a 32-byte ANSI szVersion, 36 bytes with
 * Pack=1.
 */
using System.Runtime.InteropServices;

using SentinelRMSRlf.Constants;


namespace SentinelRMSRlf.Structs
{
/* Structure 'VLSrlfLibInfo' details */

	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct VLSrlfLibInfo{

		public int structSz;

		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)Constants.Constants.VLS_RLF_LIBINFO_LEN)]
		public string szVersion;
		
	}
}
