namespace Jalvavel.Forms.Metro
{
	// Token: 0x02000027 RID: 39
	// (Invoke) Token: 0x060000C0 RID: 192
	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}
