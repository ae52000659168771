namespace Jalvavel.Forms.Metro
{
	// Token: 0x02000026 RID: 38
	// (Invoke) Token: 0x060000BD RID: 189
	public delegate void ClosingEventHandler(object sender, ClosingEventArgs e);
}
