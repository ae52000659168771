/*
 * Receives one feature's name and version by reference. With Pack=1 and ANSI ByValTStr fields, it
 * marshals as 4 + 64 + 64 = 132 bytes, and each string holds up to 63 characters.
 */
using System.Runtime.InteropServices;

using SentinelRMSRlf.Constants;

namespace SentinelRMSRlf.Structs
{
/* Strcture 'VLSrlfFeatureInfo' details */

	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct VLSrlfFeatureInfo{

		 public int structSz;
		
		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)Constants.Constants.VLS_RLF_MAX_FEATURE_LEN)]
		public string feature_name;

		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)Constants.Constants.VLS_RLF_MAX_FEATURE_LEN)]
		public string version;

	}
}
