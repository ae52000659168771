namespace Jalvavel.Forms.Metro
{
	// Token: 0x02000019 RID: 25
	public interface IFormContext
	{
		// Token: 0x17000039 RID: 57
		// (get) Token: 0x06000062 RID: 98
		IFormMainManager FormMainManager { get; }
	}
}
