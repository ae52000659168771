/*
 * Pairs a subcontractor's id and name with an export id, as public fields with no logic.
 */
namespace Jalvavel.Processes.Plm.Production
{
    public class SubContractorExport
    {
        public int SubcontractorID;
        public string SubcontractorName;
        public int ExportID;
    }
}
