// Other-version column statics of GrpWstoolRemoved_Row that 053's workflow base manager (FormWorkflowBaseManager.LoadAndCreateDependency)
// names in its table dependencies, written from that caller: no query of this tree gives these columns, so each throws.
using System;
using System.Data;

namespace NormeLin.Plm.GrpWstoolRemoved
{
    public partial class GrpWstoolRemoved_Row
    {
        public static DataColumn NAME_WS_TL_RColumn => throw new NotImplementedException("GrpWstoolRemoved_Row.NAME_WS_TL_RColumn: another version's column; no query of this tree gives it");
    }
}
