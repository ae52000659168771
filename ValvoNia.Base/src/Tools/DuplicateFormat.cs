namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Where the index goes in a name that NameDuplicator builds in Index mode.
    /// </summary>
    public enum DuplicateFormat
    {
        Raw,
        SpaceBeforeIndex,
        WithParenthesis
    }
}
