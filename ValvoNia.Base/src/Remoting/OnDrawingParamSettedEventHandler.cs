namespace ValvoNia.Base.Remoting
{
    public delegate void OnDrawingParamSettedEventHandler(object sender, RemotingDrawingParams drawingParams);
}
