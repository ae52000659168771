/*
 * Carries a selection id, a list of nesting ids and an assembly table as plain settable export
 * parameters.
 */
using NormeLin.Plm.Assembly;
using Jalvavel.Processes.Api.Model.Link;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Link
{
    public class AssemblyExportParameters : ILinkExportParameters
    {
        public int SelectionId { get; set; }
        public List<int> NestingIdList { get; set; }
        public Assembly_Table AssTable { get; set; }
    }
}
