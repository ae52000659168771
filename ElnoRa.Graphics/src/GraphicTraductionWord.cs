namespace ElnoRa.Graphics
{
    /// <summary>
    /// Names this part compares against (written from its callers): the property name the measure
    /// inputs (ElnoRa.SpMeasureInput) raise PropertyChanged with when their value changes.
    /// </summary>
    public static class GraphicTraductionWord
    {
        public const string Property_Value = "Value";
    }
}
