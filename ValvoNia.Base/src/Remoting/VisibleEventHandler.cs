namespace ValvoNia.Base.Remoting
{
    public delegate void VisibleEventHandler(object sender, VisibleEventArgs e);
}
