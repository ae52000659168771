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
        // Other-version members (ValvoNia.Base.TradCombos.PartErrorTypeValue) that Jalvavel.Processes.Plm's part error fixes and import (082) name; own values (chosen).
        Empty,
        HoleError,
        Macro,
        Part,
        PartMacroProblem,
        PartMajorError,
    }
}
