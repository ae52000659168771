namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// None comes last, not at zero, so an unset value reads as MidSteel.
    /// </summary>
    public enum MaterialCodeValue
    {
        MidSteel = 0,
        Inox,
        Aluminum,
        None,
        Other = 4, // chosen (119's MaterialType defaults to it)
    }
}
