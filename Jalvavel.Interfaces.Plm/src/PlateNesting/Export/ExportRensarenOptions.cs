using System;

namespace Jalvavel.Interfaces.Plm.PlateNesting.Export
{
    [Serializable()]
    public class ExportRensarenOptions
    {

        public string AutoMarkingHeatnumberPlaceholder { get; set; }
        public string AutoMarkingSupplierPlaceholder { get; set; }

        public bool StockManagement { get; set; }

        /// <summary>
        /// 0 = Übertragungsverzeichnis
        /// 1 = Auftrag-Verzeichnis
        /// 2 = Beides
        /// </summary>
        public int ExportRensarenType { get; set; }

        public ExportRensarenOptions()
        {
        }

        /// <summary>
        /// Kept in the same order as ExportRensarenType so casting stays valid; reordering breaks
        /// stored values.
        /// </summary>
        public enum ExportType
        {
            Tranmission,
            Folder,
            Both,
        }
    }
}
