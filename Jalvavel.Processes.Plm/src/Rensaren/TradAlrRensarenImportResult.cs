/*
 * Import outcome; RecordsImported stays -1 unless rows were committed.
 */
namespace Jalvavel.Processes.Plm.Rensaren
{
    public class TradAlrRensarenImportResult
    {
        public bool Success { get; set; }
        public int RecordsImported { get; set; } = -1;
    }
}
