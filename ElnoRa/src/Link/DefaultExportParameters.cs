/*
 * Carries a selection id and a list of nesting ids for a link export; the list stays null until it
 * is assigned.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.Link;

namespace ElnoRa.Link
{
    public class DefaultExportParameters : ILinkExportParameters
    {
        public int SelectionId { get; set; }
        public List<int> NestingIdList { get; set; }
    }
}
