namespace ValvoNia.Base.Remoting
{
    public delegate void OnLogSessionSettedEventHandler(object sender, LogSessionSettedEventArgs e);
}
