namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Why an imported part could not be built as it came (Part.PartErrorTypeValue).
    /// </summary>
    public enum PartErrorTypeValue
    {
        MissingProfile,
        ProfileNotFound,
        MissingCampering,
        LengthLessThanZero,
        WidthLessThanZero,
        FoldingIllegal,
        OpenShell,
        ReplacedByDstv,
    }
}
