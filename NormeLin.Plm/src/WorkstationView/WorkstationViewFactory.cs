/*
 * Builds a workstation view by loading a workstation's record, tooling, parameters and removed
 * group tooling, plus the company's tooling, and passing all five to WorkstationViewTable.
 */
namespace NormeLin.Plm.WorkstationView
{
    public static class WorkstationViewFactory
    {
        public static WorkstationViewTable GetByCpyIdAndWsId(int cpyId, int wsId)
        {
            var ws = NormeLin.Plm.Ws.Ws_Factory.GetById(wsId, null);
            var wsTooling = NormeLin.Plm.WsTool.WsTool_Factory.GetByWsId(wsId);
            // The only lookup keyed by company rather than workstation.
            var toolingPerCompany = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCompany(cpyId);
            var wsParam = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByWsId(wsId, null);
            var removed = NormeLin.Plm.GrpWstoolRemoved.GrpWstoolRemoved_Factory.GetByWsId(wsId);

            return new WorkstationViewTable(cpyId, ws, wsTooling, toolingPerCompany, wsParam, removed, true);
        }
    }
}
