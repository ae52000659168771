namespace ValvoNia.Base.Remoting
{
    public delegate void OnPlateNestingParamSettedEventHandler(object sender, RemotingPlateNestingParams plateNestingParams);
}
