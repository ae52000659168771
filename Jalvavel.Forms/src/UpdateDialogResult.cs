using System;

namespace Jalvavel.Forms
{
	// Token: 0x02000010 RID: 16
	[Serializable]
	public enum UpdateDialogResult : int
	{
		// Token: 0x04000021 RID: 33
		Any = 0,
		// Token: 0x04000022 RID: 34
		Download = 1,
		// Token: 0x04000023 RID: 35
		Postpon = 2
	}
}
