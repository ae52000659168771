namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// How the views of a part are laid out; Adaptive (the viewports' default) takes the value
    /// between the two conventions.
    /// </summary>
    public enum RepresentationMode
    {
        European = 0,
        Adaptive = 1,
        American = 2
    }
}
