namespace Jalvavel.Forms.Plm.Import
{
    /// <summary>
    /// The names FormCompareImportManager reads that no piece of it holds: the cell names of its
    /// compare nodes (the title cell, the apply-button cell) and the columns of the PLM project
    /// reader its CreeTreePLM walks. Nothing shows their texts: each is named after itself (chosen);
    /// the cells are created and read under the same names.
    /// </summary>
    public sealed partial class FormCompareImportManager
    {
        private const string PART_TITLE = "PART_TITLE";
        private const string _ADD = "_ADD";
        private const string PROJECT_NUMBER = "PROJECT_NUMBER";
        private const string PROJECT_NAME = "PROJECT_NAME";
        private const string DRAWING_NUMBER = "DRAWING_NUMBER";
        private const string DRAWING_NAME = "DRAWING_NAME";
        private const string QUANTITY = "QUANTITY";
        private const string ASSEMBLY_NUMBER = "ASSEMBLY_NUMBER";
        private const string ASSEMBLY_NAME = "ASSEMBLY_NAME";
        private const string ASSEMBLY_TITLE = "ASSEMBLY_TITLE";
        private const string PAINT_NUMBER = "PAINT_NUMBER";
        private const string PAINT_NAME = "PAINT_NAME";
        private const string QUANTITY_UNITE = "QUANTITY_UNITE";
        private const string TITLE_NAME = "TITLE_NAME";
        private const string QUANTITY_PLAN = "QUANTITY_PLAN";
    }
}
