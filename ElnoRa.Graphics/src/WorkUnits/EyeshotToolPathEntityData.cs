namespace ElnoRa.Graphics.WorkUnits
{
    // The data that PartPreviewWorkUnitSolid3D (.AddScribings) keeps beside each tool-path entity; the type did not come with
    // the commit and no part holds it. Its callers only create it.
    internal class EyeshotToolPathEntityData
    {
    }
}
