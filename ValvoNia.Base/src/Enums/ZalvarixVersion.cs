namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The version found by a detection step and carried in a RemotingContext; no caller names a
    /// member of it.
    /// </summary>
    public enum ZalvarixVersion
    {
    }
}
