namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Unknow is -1, so the zero default is Normal.
    /// </summary>
    public enum planningProjectState
    {
        Unknow = -1,
        Normal = 0,
        Warning = 1,
        Late = 2,
        // Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
        Plan = 3,
        Error = 4
    }
}
