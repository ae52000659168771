/*
 * Export parameters: a read-only selection id and a settable list of nesting ids.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkExportParameters
    {
        int SelectionId { get; }        
        List<int> NestingIdList { get; set; }
    }
}
