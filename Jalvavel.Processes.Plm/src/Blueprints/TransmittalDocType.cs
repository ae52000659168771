/*
 * Document format choice: report, Excel or PDF, valued 0 to 2.
 */
namespace Jalvavel.Processes.Plm.Blueprints
{
    public enum TransmittalDocType
    {
        Report,
        Excel,
        PDF
    }
}
