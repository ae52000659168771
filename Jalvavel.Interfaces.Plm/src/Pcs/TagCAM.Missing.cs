namespace Jalvavel.Interfaces.Plm.Pcs
{
    /// <summary>
    /// The CAM header tags of another version (in no part) that PcsFile writes its header under: each tag is written by its
    /// name (ToString()), so the names are the keys; the values are their order here (chosen).
    /// </summary>
    public enum TagCAM
    {
        TagPage,
        TagDrawing,
        TagAssemblage,
        TagMaterial,
        TagLength,
        TagTreatment,
        TagAssemblageDescription,
        TagNomPiece,
        TagAssemblageQuantity,
        TagQuantity,
        TagAssemblageType,
        TagProfileName,
        TagProfile,
        TagWidth,
        TagWebWidth,
    }
}
