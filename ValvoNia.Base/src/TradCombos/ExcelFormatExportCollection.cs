using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de format du fichier excel exporté.
    /// </summary>
    public class ExcelFormatExportCollection : TradComboList<ExcelFormatExport>
    {
        /// <summary>
        /// Récupérer la liste complète des Type de format du fichier excel exporté.
        /// </summary>
        /// <returns>Retourne une liste complete des Type de format du fichier excel exporté .</returns>
        public static ExcelFormatExportCollection GetAll()
        {
            // The stored number picks the export format, so these values must stay fixed.
            ExcelFormatExportCollection newExcelFormatExportCollection = new ExcelFormatExportCollection();

            // The texts are used as keys, and a format name may show as it stands if no
            // translation exists.
            newExcelFormatExportCollection.AddNewItem(0, "XLSX"); 
            newExcelFormatExportCollection.AddNewItem(1, "CSV"); 
            newExcelFormatExportCollection.AddNewItem(2, "XLS (Excel 2003)"); 
            newExcelFormatExportCollection.AddNewItem(3, "XLS+RTF");

            return newExcelFormatExportCollection;
        }
    }
}
