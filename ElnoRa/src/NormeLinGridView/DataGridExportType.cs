/*
 * Grid export formats by default numbering: CsvTab 0, CsvPV 1, Excel 2.
 */
namespace ElnoRa.NormeLinGridView {

    public enum DataGridExportType {
        CsvTab,
        CsvPV,
        Excel
    }
}
