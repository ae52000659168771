namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// How NameDuplicator builds a new name: from its root mask, as a translated copy mask, or with an index.
    /// </summary>
    public enum DuplicateMode
    {
        Free,
        CopyPaste,
        Index
    }
}
