/*
 * Builds a WsPathViewTable from three tables (workstation paths, path groups and the company's
 * GrpFab rows), loaded either for a whole company or for one start and end workstation pair.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.WsPathGrp;

namespace NormeLin.Plm.WsPathViewView
{
    public static class WsPathRowViewFactory
    {
        public static WsPathViewTable GetByCpyId(int cpyId)
        {
            WsPath_Table wspathTable = WsPath_Factory.GetByCpyId(cpyId, false);
            WsPathGrp_Table wspathGrpTable = WsPathGrp_Factory.GetByCpyId(cpyId, false);
            GrpFab.GrpFab_Table grpFabTable = GrpFab.GrpFab_Factory.GetForCompany(cpyId);

            // Unlike the workstation-pair overload, this passes true as the fourth constructor
            // argument.
            return new WsPathViewTable(wspathTable, wspathGrpTable, grpFabTable, true);

        }

        public static WsPathViewTable GetByCpyIdAndWsId(int cpyId, int startWorkstationId, int endWorkstationId)
        {
            // The paths and groups are filtered only by the two workstation ids; cpyId only
            // selects the GrpFab table.
            WsPath_Table wspathTable = WsPath_Factory.GetByWsId(startWorkstationId, endWorkstationId);
            WsPathGrp_Table wspathGrpTable = WsPathGrp_Factory.GetByWsId(startWorkstationId, endWorkstationId);
            GrpFab.GrpFab_Table grpFabTable = GrpFab.GrpFab_Factory.GetForCompany(cpyId);

            return new WsPathViewTable(wspathTable, wspathGrpTable, grpFabTable);
        }


    }
}
