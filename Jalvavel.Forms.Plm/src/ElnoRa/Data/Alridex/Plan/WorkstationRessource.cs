/*
 * Wraps a workstation row as a plan resource: Id converts WS_ID to an integer, and Name and
 * Description trim WS_NAM and WS_DES on every read.
 */
using ElnoRa.Data.Alridex.Plan.ResourceData;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkResource.Resource;
using System.Diagnostics;

namespace ElnoRa.Data.Alridex.Plan
{
    /// <summary>
    /// Shows the trimmed workstation name in the debugger's variable views.
    /// </summary>
    [DebuggerDisplay("Name={this.Name}")]
    public class WorkstationRessource : Resource<Ws_Row>
    {
        public override int Id { get { return Row.WS_ID.ToInt32(); } }

        public override string Name { get { return Row.WS_NAM.ToTrim(); } }

        public override string Description { get { return Row.WS_DES.ToTrim(); } }

        //-------------------------------------------------------------------------------
        // CONSTRUCTOR
        //-------------------------------------------------------------------------------
        public WorkstationRessource(Resource_Row resourceRow, Ws_Row wsRow) : base(resourceRow, wsRow) { }
    }
}
