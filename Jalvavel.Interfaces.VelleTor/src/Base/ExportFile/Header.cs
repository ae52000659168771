namespace Jalvavel.Interfaces.VelleTor.Base.ExportFile
{
    /// <summary>
    /// Source of the first line of the file and of the file name.
    /// </summary>
    class Header
    {
        public string HeaderTag { get; private set; } = "*Header";
        public string ProjectName { get; set; }
        public string CustomerCode { get; set; }
        public int CuttingSheetNumber { get; set; }

    }
}
