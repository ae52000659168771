namespace Jalvavel.Solrozo.Base.Remoting
{
    public delegate void DynamicDllPalletizingEventHandler(object sender, DynamicDllPalletizingEventArgs e);
}
