namespace Jalvavel.Forms.Update
{
	// Token: 0x02000017 RID: 23
	public enum UpdateMode : int
	{
		// Token: 0x04000038 RID: 56
		Null = 0,
		// Token: 0x04000039 RID: 57
		LocalFolder = 1,
		// Token: 0x0400003A RID: 58
		BaseFolder = 2,
		// Token: 0x0400003B RID: 59
		Net = 3
	}
}
