/*
 * Empty result type for the barcode report, holding no data.
 */
namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportBarcodeResult
    {
    }
}
