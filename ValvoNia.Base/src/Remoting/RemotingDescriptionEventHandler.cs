namespace ValvoNia.Base.Remoting
{
    public delegate void RemotingDescriptionEventHandler(RemotingDescriptionEventArgs e);
}
