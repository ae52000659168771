/*
 * Holds one workstation's company, site and department ids, which the employee reader matches
 * against authorisation links.
 */
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Employee
{
    [DebuggerDisplay(@"CpyId={CpyId}, SiteId={SiteId}, DeptId={DeptId}, WsId={WsId}")]
    internal class SiteDepWs
    {
        public int CpyId { get; set; }
        public int SiteId { get; set; }
        public int DeptId { get; set; }
        public int WsId { get; set; }
    }
}
