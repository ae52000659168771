namespace ValvoNia.Services.Cad.Modeler
{
    /// <summary>
    /// Preview style used for picture and animation
    /// </summary>
    public enum PreviewStyle
    {
        /// <summary>
        /// Leading underscores are needed because identifiers cannot start with a digit.
        /// </summary>
        _2D,
        _3D,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Shaded,
        // Other-version member: the preview style of 116's Rensaren ISO writer's bar previews; own value (chosen).
        Image,
    }
}
