namespace ValvoNia.Base.Remoting
{
    public delegate void OnDicoTradSetEventHandler(object sender, DicoTradSetEventArgs e);
}
