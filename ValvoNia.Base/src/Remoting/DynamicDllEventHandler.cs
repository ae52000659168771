namespace ValvoNia.Base.Remoting
{
    public delegate void DynamicDllEventHandler<T>(object sender, DynamicDllEventArgs<T> e);
}
