namespace Jalvavel.Solrozo.Base.Remoting
{
    public delegate void DynamicDllActcutEventHandler<T>(object sender, DynamicDllActcutEventArgs<T> e);
}
