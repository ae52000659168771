/*
 * Seven consecutive ints, 28 bytes with Pack=1, passed by reference to VLSrlfChangeTimeStamp
 * without managed range checks.
 */
using System.Runtime.InteropServices;

namespace SentinelRMSRlf.Structs
{
/* Structure 'VLSrlfTimeStampInfo' details */

	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct VLSrlfTimeStampInfo{
		
		public int structSz;
		public int hour;
		public int minute;
		public int second;
		public int day;
		public int month;
		public int year;

	}
}
