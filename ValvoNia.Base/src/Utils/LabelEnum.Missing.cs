namespace ValvoNia.Base.Utils
{
    /// <summary>Another version's label ids (in no part) that 116's DXF import link names; no piece gives their values.</summary>
    public enum LabelEnum
    {
        LabelAutocadDxf = 1, // chosen
        FileTypeDxf = 2, // chosen
    }
}
