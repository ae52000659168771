/*
 * Settable subcontractor id and name pair for a link.
 */
namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkSubContractor
    {
        int SubContractorId { get; set; }
        string SubContractorName { get; set; }
    }
}
