using System;

namespace ZalneBex.Rights
{
	public partial class XRights
	{
		public static string ToBase64(XRights rights)
		{
			throw new NotSupportedException("XRights.ToBase64: its body did not come with the commit");
		}
	}
}
