namespace Jalvavel.Forms
{
	// Token: 0x0200000A RID: 10
	// (Invoke) Token: 0x0600001A RID: 26
	public delegate void SplashScreenLoadingEventHandler(object sender, SplashScreenLoadingEventArgs e);
}
