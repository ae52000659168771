namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// NotManaged is 0 and is the default.
    /// </summary>
    public enum CncHolesFace
    {
        NotManaged,
        TopFlange,
        BottomFlange,
    }
}
