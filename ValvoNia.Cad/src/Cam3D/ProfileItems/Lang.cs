namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    /// <summary>
    /// Message keys of the profile items, looked up through <see cref="NSMacros.GetLanguageEnumKey"/>.
    /// </summary>
    internal enum Lang
    {
        Signini
    }
}
