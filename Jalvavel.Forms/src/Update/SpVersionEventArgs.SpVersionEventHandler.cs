namespace Jalvavel.Forms.Update
{
	// Token: 0x0200000B RID: 11
	// (Invoke) Token: 0x0600001E RID: 30
	public delegate void SpVersionEventHandler(object sender, SpVersionEventArgs e);

}
