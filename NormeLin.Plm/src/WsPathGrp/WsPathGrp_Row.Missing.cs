// Other-version column statics of WsPathGrp_Row that 053's workflow base manager (FormWorkflowBaseManager.LoadAndCreateDependency)
// names in its table dependencies, written from that caller: no query of this tree gives these columns, so each throws.
using System;
using System.Data;

namespace NormeLin.Plm.WsPathGrp
{
    public partial class WsPathGrp_Row
    {
        public static DataColumn WS_PATH_GRP_IDColumn => throw new NotImplementedException("WsPathGrp_Row.WS_PATH_GRP_IDColumn: another version's column; no query of this tree gives it");
    }
}
