namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Unknow is 0; the rest follow as 1 to 3.
    /// </summary>
    public enum WsItemStatus
    {
        Unknow=0,
        Connected,
        Alarm,
        Error,
    }
}
