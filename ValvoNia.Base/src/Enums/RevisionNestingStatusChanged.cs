namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// No is the zero default; the other two tell who changed the nesting status.
    /// </summary>
    public enum RevisionNestingStatusChanged
    {
        No = 0,
        User = 1,
        Auto = 2,
        // Other-version members that NormeLin.Plm's Drawing_Table switches on (revise the drawing, or its nestings); own values (chosen).
        Drawing = 3,
        Nest = 4
    }
}
