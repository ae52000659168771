/*
 * Describes a server pool for VLSrlfModifyPreferenceOrder and VLSrlfGetPoolInfo as two ints
 * followed by VLSrlfServerDetail entries of 512 + 64 + 4 = 580 bytes each. The array always
 * marshals as 11 slots, so serverDetail should be allocated with that length whatever numElement
 * holds.
 */
using System.Runtime.InteropServices;

using SentinelRMSRlf.Constants;

namespace SentinelRMSRlf.Structs
{
	/* Structure 'VLSrlfServerAndPrefOrder' details */

	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct VLSrlfServerAndPrefOrder{

		public int structSz;

		public int numElement;

		[MarshalAs( UnmanagedType.ByValArray, SizeConst = (int)Constants.Constants.VLS_MAX_SERVER_NUM_IN_POOL )]
		public VLSrlfServerDetail[] serverDetail;

	}   


	/* sub structure for 'VLSrlfServerAndPrefOrder'  */
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct VLSrlfServerDetail{

		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)Constants.Constants.VLS_MAX_SERVER_NAME_LEN)]
		public string serverName;

		[MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)Constants.Constants.VLS_MAX_SERVER_IP_LEN)]
		public string serverIP;

		public int serverPrefOrder;
		
	}
}
