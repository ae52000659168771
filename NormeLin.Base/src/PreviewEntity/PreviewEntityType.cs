namespace NormeLin.Base.PreviewEntity
{
    /// <summary>
    /// Part is zero and is the default type.
    /// </summary>
    public enum PreviewEntityType
    {
        Part = 0,
        Bar = 1,
        // Other-version members the PLM main window (184's SelbeRelPlm) sets for a drawing-selection and a nesting capture;
        // own values (chosen).
        SelectionSql = 2,
        Nesting = 3,
        // Other-version members 082's GenerateReportPreviewPlate reads from the preview-plate report rows: an assembly image
        // (in the job's parts folder) and a weighing image (in the results folder); own values.
        Assemblage = 4, // chosen
        Pesage = 5 // chosen
    }
}
