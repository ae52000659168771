namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Value 1 is skipped, so American is 2. A stored 1 matches no member.
    /// </summary>
    public enum RepresentationMode
    {
        European = 0,
        American = 2
    }
}
